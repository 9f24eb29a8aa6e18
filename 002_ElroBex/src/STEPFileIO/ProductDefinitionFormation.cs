using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRODUCT_DEFINITION_FORMATION")]
    public class ProductDefinitionFormation : StepEntity
    {
        public string ID { get; set; }
        public string Description { get; set; }
        public EntityRef<Product> Product { get; set; }
    }
}
