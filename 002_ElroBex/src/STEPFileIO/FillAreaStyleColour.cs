using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("FILL_AREA_STYLE_COLOUR")]
    public class FillAreaStyleColour : StepEntity
    {
        public string Name { get; set; }
        public EntityRef<ColourSpecification> FillColour { get; set; }
    }
}
