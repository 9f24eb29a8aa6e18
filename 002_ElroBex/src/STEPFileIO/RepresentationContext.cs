/*
 * Base for representation contexts, holding the context identifier and type strings; the
 * geometric, unit and uncertainty contexts extend it and append their own fields to this ToString
 * output.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("REPRESENTATION_CONTEXT")]
    public class RepresentationContext: StepEntity
    {
        public string ContextIdentifier { get; set; }
        public string ContextType { get; set; }

        public RepresentationContext()
            : base()
        {
        }

        /// <summary>
        /// Stores both strings as given, with no parsing or checks.
        /// </summary>
        public RepresentationContext(string context_identifier, string context_type)
            : this()
        {
            this.ContextIdentifier = context_identifier;
            this.ContextType = context_type;
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" context_identifier={0} context_type={1}",
                this.ContextIdentifier,
                this.ContextType); 
        }
    }
}
