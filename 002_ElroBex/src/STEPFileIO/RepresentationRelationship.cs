/*
 * Models a REPRESENTATION_RELATIONSHIP linking two representations with a name and description.
 * The four-argument constructor turns the two raw strings into typed references, and ToString
 * prints everything starting from TypeName.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("REPRESENTATION_RELATIONSHIP")]
    public class RepresentationRelationship : StepEntity
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public EntityRef<Representation> Rep1 { get; set; }
        public EntityRef<Representation> Rep2 { get; set; }

        public RepresentationRelationship()
            : base()
        {
        }

        /// <summary>
        /// Chains to the parameterless constructor first; rep_1 and rep_2 keep their order as Rep1
        /// and Rep2.
        /// </summary>
        public RepresentationRelationship(string name, string description, 
            string rep_1, string rep_2) : this()
        {
            this.Name = name;
            this.Description = description;
            this.Rep1 = new EntityRef<Representation>(rep_1);
            this.Rep2 = new EntityRef<Representation>(rep_2);
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            // Only the name is wrapped in single quotes.
            return string.Format("{0}: name='{1}' description={2} rep_1={3} rep_2={4}",
                this.TypeName, this.Name, this.Description, this.Rep1, this.Rep2);

        }
    }
}
