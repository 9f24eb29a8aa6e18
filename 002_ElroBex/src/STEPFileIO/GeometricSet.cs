/*
 * Models a GEOMETRIC_SET, a named geometric item whose elements are references to other geometric
 * items. The references are built from raw strings and printed as a comma-separated group.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace STEPFileIO
{
    [DisplayName("GEOMETRIC_SET")]
    public class GeometricSet : GeometricRepresentationItem
    {
        public List<EntityRef<GeometricRepresentationItem>> Elements { get; set; }
        
        public GeometricSet()
            : base()
        {
        }

        public GeometricSet(string name, string[] elements)
            : base(name)
        {
            // The list capacity matches the input, and each string becomes one reference in the
            // same order, so two strings yield two references.
            this.Elements = new List<EntityRef<GeometricRepresentationItem>>(elements.Length);
            foreach (string v in elements)
                this.Elements.Add(new EntityRef<GeometricRepresentationItem>(v));
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            // Relies on Elements having been set, as the element constructor does; each
            // reference's text is joined with commas inside the parentheses.
            string el = string.Join(",", this.Elements);
            return base.ToString() + string.Format(" elements=({0})",
                el);

        }
    }
}
