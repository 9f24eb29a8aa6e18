using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("STYLED_ITEM")]
    public class StyledItem : StepEntity
    {
        public string Name { get; set; }
        public List<EntityRef<StepEntity>> Styles { get; set; }
        public EntityRef<StepEntity> Item { get; set; }
    }
}
