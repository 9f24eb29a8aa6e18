using System;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("B_SPLINE_SURFACE_WITH_KNOTS")]
    public class BSplineSurfaceWithKnots : BSplineSurface
    {
        public int[] UMultiplicities { get; set; }
        public int[] VMultiplicities { get; set; }
        public double[] UKnots { get; set; }
        public double[] VKnots { get; set; }
        public KnotType KnotSpec { get; set; }

        public BSplineSurfaceWithKnots()
            : base()
        {
        }

        public BSplineSurfaceWithKnots(string name, string u_degree, string v_degree, string[][] control_points,
            string surface_form, string u_closed, string v_closed, string self_intersect,
            string[] u_multiplicities, string[] v_multiplicities, string[] u_knots, string[] v_knots,
            string knot_spec)
            : base(u_degree, v_degree, control_points, surface_form, u_closed, v_closed, self_intersect)
        {
            Name = name;
            SetKnots(u_multiplicities, v_multiplicities, u_knots, v_knots, knot_spec);
        }

        /// <summary>
        /// The knot part of a complex instance: degrees, control points and form stay at their
        /// defaults until the B_SPLINE_SURFACE part is merged in.
        /// </summary>
        public BSplineSurfaceWithKnots(string[] u_multiplicities, string[] v_multiplicities,
            string[] u_knots, string[] v_knots, string knot_spec)
            : base()
        {
            SetKnots(u_multiplicities, v_multiplicities, u_knots, v_knots, knot_spec);
        }

        private void SetKnots(string[] u_multiplicities, string[] v_multiplicities,
            string[] u_knots, string[] v_knots, string knot_spec)
        {
            UMultiplicities = Array.ConvertAll(u_multiplicities, int.Parse);
            VMultiplicities = Array.ConvertAll(v_multiplicities, int.Parse);
            UKnots = Array.ConvertAll(u_knots, double.Parse);
            VKnots = Array.ConvertAll(v_knots, double.Parse);
            KnotSpec = (KnotType)Enum.Parse(typeof(KnotType), knot_spec);
        }
    }
}
