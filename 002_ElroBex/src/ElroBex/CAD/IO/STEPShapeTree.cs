/*
 * Builds a graph of STEP shape representations keyed by entity number. Populate names nodes from
 * ShapeRepresentation entities and links nodes from RepresentationRelationship entities in both
 * directions, creating missing nodes through AddOrGetNode. It then sets UseRep1 according to which
 * side of the links branches.
 */
using System.Collections.Generic;

namespace ElroBex.CAD.IO
{
    public class STEPShapeTree
    {
        public Dictionary<int, STEPShapeTreeNode> Nodes;

        public bool UseRep1;

        public STEPShapeTree()
        {
            this.Nodes = new Dictionary<int, STEPShapeTreeNode>();
        }

        public void Populate(Dictionary<int, object> Entities)
        {
            foreach (int num in Entities.Keys)
            {
                object item = Entities[num];
                if (item is STEPFileIO.ShapeRepresentation)
                {
                    this.AddOrGetNode(num).Name = ((STEPFileIO.ShapeRepresentation)item).Name;
                }
                else if (item is STEPFileIO.RepresentationRelationship)
                {
                    STEPFileIO.RepresentationRelationship representationRelationship = item as STEPFileIO.RepresentationRelationship;
                    STEPShapeTreeNode node = this.AddOrGetNode(representationRelationship.Rep1.Ref);
                    STEPShapeTreeNode rep2Node = this.AddOrGetNode(representationRelationship.Rep2.Ref);
                    // Zero marks a relationship without a transformation operator.
                    int transformRef = 0;
                    if (item is STEPFileIO.RepresentationRelationshipWithTransformation)
                    {
                        transformRef = ((STEPFileIO.RepresentationRelationshipWithTransformation)item).TransformationOperator.Ref;
                    }
                    // Each link is stored on both nodes with the same transform reference; Parent1
                    // and Parent2 keep only the last link seen.
                    node.Rep2.Add(new KeyValuePair<int, int>(representationRelationship.Rep2.Ref, transformRef));
                    node.Parent2 = representationRelationship.Rep2.Ref;
                    rep2Node.Rep1.Add(new KeyValuePair<int, int>(representationRelationship.Rep1.Ref, transformRef));
                    rep2Node.Parent1 = representationRelationship.Rep1.Ref;
                }
            }
            // The scan stops at the first node, in dictionary order, with more than one entry on
            // either side: Rep1 keeps true and Rep2 sets false. For example, links A to B and A to
            // C give A two Rep2 entries.
            this.UseRep1 = true;
            foreach (int key in this.Nodes.Keys)
            {
                STEPShapeTreeNode treeNode = this.Nodes[key];
                if (treeNode.Rep1.Count > 1)
                {
                    return;
                }
                if (treeNode.Rep2.Count > 1)
                {
                    this.UseRep1 = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns the node for entref, first creating it with empty lists and zero parents (no
        /// link yet) if it is absent.
        /// </summary>
        protected STEPShapeTreeNode AddOrGetNode(int entref)
        {
            if (this.Nodes.ContainsKey(entref))
            {
                return this.Nodes[entref];
            }
            STEPShapeTreeNode newNode = new STEPShapeTreeNode();
            newNode.Parent1 = 0;
            newNode.Parent2 = 0;
            newNode.Node = entref;
            newNode.Rep1 = new List<KeyValuePair<int, int>>();
            newNode.Rep2 = new List<KeyValuePair<int, int>>();
            this.Nodes.Add(entref, newNode);
            return newNode;
        }
    }
}
