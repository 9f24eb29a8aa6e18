using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// Control points are held row by row, one row per u index. RationalBSpline is set only when a
    /// RATIONAL_B_SPLINE_SURFACE part of the same complex instance is merged in.
    /// </summary>
    [DisplayName("B_SPLINE_SURFACE")]
    public class BSplineSurface : BoundedSurface
    {
        public int UDegree { get; set; }
        public int VDegree { get; set; }
        public List<List<EntityRef<CartesianPoint>>> ControlPointsList { get; set; }
        public BSplineSurfaceForm SurfaceForm { get; set; }
        public bool? UClosed { get; set; }
        public bool? VClosed { get; set; }
        public bool? SelfIntersect { get; set; }
        public RationalBSplineSurface RationalBSpline { get; set; }

        public BSplineSurface()
            : base()
        {
        }

        public BSplineSurface(string u_degree, string v_degree, string[][] control_points,
            string surface_form, string u_closed, string v_closed, string self_intersect)
            : base()
        {
            UDegree = int.Parse(u_degree);
            VDegree = int.Parse(v_degree);
            ControlPointsList = new List<List<EntityRef<CartesianPoint>>>(control_points.Length);
            foreach (string[] row in control_points)
            {
                List<EntityRef<CartesianPoint>> points = new List<EntityRef<CartesianPoint>>(row.Length);
                foreach (string s in row)
                {
                    points.Add(new EntityRef<CartesianPoint>(s));
                }
                ControlPointsList.Add(points);
            }
            SurfaceForm = (BSplineSurfaceForm)Enum.Parse(typeof(BSplineSurfaceForm), surface_form);
            UClosed = StepBoolean.ParseLogical(u_closed);
            VClosed = StepBoolean.ParseLogical(v_closed);
            SelfIntersect = StepBoolean.ParseLogical(self_intersect);
        }

        public override bool CanMerge(StepEntity src)
        {
            if (src is RationalBSplineSurface)
                return true;
            return base.CanMerge(src);
        }

        public override void Merge(StepEntity src)
        {
            if (src is RationalBSplineSurface)
            {
                RationalBSpline = src as RationalBSplineSurface;
                return;
            }
            base.Merge(src);
        }
    }
}
