/*
 * Describes a STEP product definition by entity number, ID, name and description, with its
 * parent's number, its child definitions, its assembly usages and the entity numbers of its shape
 * representations.
 */
using System.Collections.Generic;

namespace STEPFileIO
{
    public class STEPProductDefinition
    {
        public int EntityRef;
        public string ID;
        public int Parent;
        public string Name;
        public string Description;
        public List<STEPProductDefinition> Children;
        public List<STEPAssemblyUsage> ChildAssembly;
        public List<int> ShapeRepresentations;

        public STEPProductDefinition()
        {
            // The three lists start empty here, so callers can add to them without null checks.
            this.Children = new List<STEPProductDefinition>();
            this.ChildAssembly = new List<STEPAssemblyUsage>();
            this.ShapeRepresentations = new List<int>();
        }

        public override string ToString()
        {
            // For example, EntityRef 5, Name "Bolt" and representations 8 and 9 give "#5 Bolt :
            // representations=[8,9]".
            return string.Format("#{0} {1} : representations=[{2}]", this.EntityRef, this.Name,
                string.Join(",", this.ShapeRepresentations));
        }
    }
}
