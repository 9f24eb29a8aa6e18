using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PRESENTATION_LAYER_ASSIGNMENT")]
    public class PresentationLayerAssignment : StepEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public List<EntityRef<StepEntity>> AssignedItems { get; set; }

        public PresentationLayerAssignment()
        {
        }

        public PresentationLayerAssignment(string name, string description, string[] assigned_items)
        {
            Name = name;
            Description = description;
            AssignedItems = new List<EntityRef<StepEntity>>(assigned_items.Length);
            foreach (string s in assigned_items)
            {
                AssignedItems.Add(new EntityRef<StepEntity>(s));
            }
        }
    }
}
