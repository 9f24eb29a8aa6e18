using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("COLOUR_SPECIFICATION")]
    public class ColourSpecification : StepEntity
    {
        public string Name { get; set; }
    }
}
