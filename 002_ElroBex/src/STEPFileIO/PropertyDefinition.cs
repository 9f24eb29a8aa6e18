/*
 * Holds a PROPERTY_DEFINITION's name, description and a reference to the defined entity, typed as
 * the base StepEntity so it can point at any entity kind; ToString appends all three to the base
 * text.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("PROPERTY_DEFINITION")]
    public class PropertyDefinition : StepEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public EntityRef<StepEntity> Definition { get; set; }


        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" name={0} description={1} definition={2}",
                this.Name,
                this.Description,
                this.Definition);
        }
    }
}
