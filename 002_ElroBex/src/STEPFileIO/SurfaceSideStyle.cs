using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SURFACE_SIDE_STYLE")]
    public class SurfaceSideStyle : StepEntity
    {
        public string Name { get; set; }
        public List<EntityRef<StepEntity>> Styles { get; set; }
    }
}
