using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SURFACE_STYLE_USAGE")]
    public class SurfaceStyleUsage : StepEntity
    {
        public SurfaceSide Side { get; set; }
        public EntityRef<StepEntity> Style { get; set; }
    }
}
