using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("ASSEMBLY_COMPONENT_USAGE")]
    public class AssemblyComponentUsage : ProductDefinitionUsage
    {
        public string ReferenceDesignator { get; set; }
    }
}
