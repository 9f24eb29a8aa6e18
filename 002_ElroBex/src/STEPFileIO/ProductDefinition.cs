using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRODUCT_DEFINITION")]
    public class ProductDefinition : StepEntity
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public EntityRef<ProductDefinitionFormation> Formation { get; set; }
        public EntityRef<ProductDefinitionContext> FrameOfReference { get; set; }
    }
}
