using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRODUCT_CONTEXT")]
    public class ProductContext : StepEntity
    {
        public string Name { get; set; }
        public EntityRef<ApplicationContext> FrameOfReference { get; set; }
        public string DisciplineType { get; set; }

        public ProductContext()
            : base()
        {
        }
    }
}
