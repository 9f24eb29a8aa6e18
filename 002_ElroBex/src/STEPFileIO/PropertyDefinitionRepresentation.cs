using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PROPERTY_DEFINITION_REPRESENTATION")]
    public class PropertyDefinitionRepresentation : StepEntity
    {
        public EntityRef<StepEntity> Definition { get; set; }
        public EntityRef<Representation> UsedRepresentation { get; set; }

        public PropertyDefinitionRepresentation()
            : base()
        {
        }

        public PropertyDefinitionRepresentation(string definition, string used_representation)
            : base()
        {
            Definition = new EntityRef<StepEntity>(definition);
            UsedRepresentation = new EntityRef<Representation>(used_representation);
        }
    }
}
