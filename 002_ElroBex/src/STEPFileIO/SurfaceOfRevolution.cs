using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SURFACE_OF_REVOLUTION")]
    public class SurfaceOfRevolution : SweptSurface
    {
        public EntityRef<Axis1Placement> AxisPosition { get; set; }

        public SurfaceOfRevolution()
            : base()
        {
        }

        public SurfaceOfRevolution(string name, string swept_curve, string axis_position)
            : base(name, swept_curve)
        {
            AxisPosition = new EntityRef<Axis1Placement>(axis_position);
        }
    }
}
