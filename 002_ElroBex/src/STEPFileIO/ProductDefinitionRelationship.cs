using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRODUCT_DEFINITION_RELATIONSHIP")]
    public class ProductDefinitionRelationship : StepEntity
    {
        public string ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public EntityRef<StepEntity> RelatingProductDefinition { get; set; }
        public EntityRef<StepEntity> RelatedProductDefinition { get; set; }
    }
}
