using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRODUCT_DEFINITION_FORMATION_WITH_SPECIFIED_SOURCE")]
    public class ProductDefinitionFormationWithSpecifiedSource : ProductDefinitionFormation
    {
        public string Source { get; set; }
    }
}
