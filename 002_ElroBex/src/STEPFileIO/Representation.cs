/*
 * Models a REPRESENTATION: a name, an ordered list of item references and a reference to the
 * context they belong to. Three constructors fill progressively more of these, and each chains to
 * the parameterless one first. ToString builds its own text from TypeName rather than extending
 * the base description.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace STEPFileIO
{
    [DisplayName("REPRESENTATION")]
    public class Representation : StepEntity
    {
        public string Name { get; set; }
        public List<EntityRef<RepresentationItem>> Items { get; set; }
        public EntityRef<RepresentationContext> ContextOfItems { get; set; }

        public Representation()
            : base()
        {
        }

        public Representation(string name) 
            : this()
        {
            this.Name = name;
        }

        public Representation(string name, string[] items, string context_of_items)
            : this()
        {
            this.Name = name;
            // Each item string becomes one typed reference in input order; for example, three
            // strings give three items.
            this.Items = new List<EntityRef<RepresentationItem>>(items.Length);
            foreach (string s in items)
                this.Items.Add(new EntityRef<RepresentationItem>(s));
            this.ContextOfItems = new EntityRef<RepresentationContext>(context_of_items);
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            string itms = string.Join(",", this.Items);            
            return string.Format("{0}: name='{1}' items=({2}) context_of_items={3}",
                this.TypeName, this.Name, itms, this.ContextOfItems);
        }
    }
}
