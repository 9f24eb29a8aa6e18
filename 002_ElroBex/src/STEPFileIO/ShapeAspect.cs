using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SHAPE_ASPECT")]
    public class ShapeAspect : StepEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public EntityRef<ProductDefinitionShape> OfShape { get; set; }
        public bool? ProductDefinitional { get; set; }
    }
}
