using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("FILL_AREA_STYLE")]
    public class FillAreaStyle : StepEntity
    {
        public string Name { get; set; }
        public List<EntityRef<StepEntity>> FillStyles { get; set; }
    }
}
