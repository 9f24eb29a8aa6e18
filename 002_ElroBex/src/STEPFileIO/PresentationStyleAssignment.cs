using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRESENTATION_STYLE_ASSIGNMENT")]
    public class PresentationStyleAssignment : StepEntity
    {
        public List<EntityRef<StepEntity>> Styles { get; set; }
    }
}
