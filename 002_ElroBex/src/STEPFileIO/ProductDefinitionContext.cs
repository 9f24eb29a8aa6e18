using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRODUCT_DEFINITION_CONTEXT")]
    public class ProductDefinitionContext : StepEntity
    {
        public string Name { get; set; }
        public EntityRef<ApplicationContext> FrameOfReference { get; set; }
        public string LifeCycleStage { get; set; }
    }
}
