/*
 * Holds one node in a tree of representation relationships: its own and its parent's entity
 * numbers, the linked product definition and shape, and child links that each pair a
 * representation with a transformation.
 */
using System.Collections.Generic;

namespace STEPFileIO
{
    public class RepresentationRelationshipNode
    {
        public int ParentRef;
        public int RepresentationRef;
        public STEPProductDefinition ProductDef;
        public ShapeRepresentation Representation;
        public List<RepresentationRelationshipLink> Children;

        public RepresentationRelationshipNode()
        {
            this.Children = new List<RepresentationRelationshipLink>();
        }

        /// <summary>
        /// A child matches only when both numbers are equal, so the same representation under a
        /// different transformation counts as a separate child.
        /// </summary>
        public bool Contains(int repref, int transref)
        {
            foreach (RepresentationRelationshipLink link in this.Children)
            {
                if (link.RepresentationRef == repref && link.TransformationRef == transref) return true;
            }
            return false;
        }

        public override string ToString()
        {
            return string.Format("#{0}", this.RepresentationRef);
        }
    }
}
