using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SURFACE_STYLE_FILL_AREA")]
    public class SurfaceStyleFillArea : StepEntity
    {
        public EntityRef<FillAreaStyle> FillArea { get; set; }
    }
}
