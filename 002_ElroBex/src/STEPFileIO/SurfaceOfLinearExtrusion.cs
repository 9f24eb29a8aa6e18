using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SURFACE_OF_LINEAR_EXTRUSION")]
    public class SurfaceOfLinearExtrusion : SweptSurface
    {
        public EntityRef<Vector> ExtrusionAxis { get; set; }

        public SurfaceOfLinearExtrusion()
            : base()
        {
        }

        public SurfaceOfLinearExtrusion(string name, string swept_curve, string extrusion_axis)
            : base(name, swept_curve)
        {
            ExtrusionAxis = new EntityRef<Vector>(extrusion_axis);
        }
    }
}
