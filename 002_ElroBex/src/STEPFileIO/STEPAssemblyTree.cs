/*
 * Builds two linked trees from a map of parsed STEP entities keyed by entity id. One is a product
 * assembly tree of STEPProductDefinition nodes joined by next-assembly-usage occurrences. The
 * other is a tree of shape representation nodes joined by representation relationships and their
 * placement transforms. Populate does all the work in fixed passes: first it sorts every entity
 * into the public collections, then it attaches representations to products, adds relationship and
 * transform data to assembly usages, links parents to children, and finally orients the
 * representation links. Dump prints both trees from their roots and must follow Populate, which
 * creates every collection and keeps the entity map for transform lookups.
 */
using ElroBex.CAD;
using System;
using System.Collections.Generic;

namespace STEPFileIO
{
    /// <summary>
    /// Holds the results of Populate in public collections. Every collection is null until Populate
    /// runs, and each call replaces them with new ones.
    /// </summary>
    public class STEPAssemblyTree
    {
        /// <summary>
        /// Entity map given to Populate, kept so TransformString can look up placement and point
        /// ids while dumping.
        /// </summary>
        protected Dictionary<int, object> _Entities;
        /// <summary>
        /// Keyed by the ProductDefinition entity id. It also gets placeholder entries for ids that
        /// assembly usages name but that the first pass did not build.
        /// </summary>
        public Dictionary<int, STEPProductDefinition> ProductDefinitions;
        /// <summary>
        /// Keyed by the NextAssemblyUsageOccurrence entity id, so the context-dependent pass can
        /// find the usage that a product definition shape points at.
        /// </summary>
        public Dictionary<int, STEPAssemblyUsage> AssemblyUseages;
        public List<ContextDependentShapeRepresentation> ContextDependentShapeRepresentations;
        /// <summary>
        /// Holds each PropertyDefinition found directly and also the one named by each ShapeAspect,
        /// so the same object can appear more than once.
        /// </summary>
        public List<PropertyDefinition> ProductDefinitionShapes;
        public List<ShapeDefinitionRepresentation> ShapeDefinitionRepresentations;
        /// <summary>
        /// Keyed by shape representation entity id. Each node records the product it represents,
        /// its parent representation and links to its children.
        /// </summary>
        public Dictionary<int, RepresentationRelationshipNode> ShapeRepresentations;
        public List<RepresentationRelationship> RepresentationRelationships;
        /// <summary>
        /// Keyed by the id of the item being styled, not by the StyledItem's own id.
        /// </summary>
        public Dictionary<int, StyledItem> StyledItems;

        /// <summary>
        /// Runs fixed passes over the entity map. Each later pass looks entities up in collections
        /// that the first pass must have finished, which is why sorting happens in its own loop
        /// before any linking. When a reference has an unexpected type, a message is written to the
        /// console and that entity is skipped.
        /// </summary>
        public void Populate(Dictionary<int, object> Entities)
        {
            _Entities = Entities;

            // Each call starts from fresh collections, so the results of an earlier call are
            // dropped.
            ProductDefinitions = new Dictionary<int, STEPProductDefinition>();
            AssemblyUseages = new Dictionary<int, STEPAssemblyUsage>();
            ContextDependentShapeRepresentations = new List<ContextDependentShapeRepresentation>();
            ProductDefinitionShapes = new List<PropertyDefinition>();
            ShapeDefinitionRepresentations = new List<ShapeDefinitionRepresentation>();
            RepresentationRelationships = new List<RepresentationRelationship>();
            StyledItems = new Dictionary<int, StyledItem>();
            ShapeRepresentations = new Dictionary<int, RepresentationRelationshipNode>();

            foreach (int key in Entities.Keys)
            {
                object entity = Entities[key];
                // A product definition gets its name through two hops: its formation, then the
                // formation's product, whose Name is copied. Parent 0 marks it as a root until an
                // assembly usage sets it.
                if (entity is ProductDefinition)
                {
                    ProductDefinition prodDef = entity as ProductDefinition;
                    object def = Entities[prodDef.Formation.Ref];
                    if (def == null || (def is ProductDefinitionFormation) == false)
                    {
                        Console.WriteLine("{0} expected ProductDefinitionFormation", prodDef.Formation);
                        continue;
                    }
                    ProductDefinitionFormation formation = def as ProductDefinitionFormation;

                    object prodConn = Entities[formation.Product.Ref];
                    if (prodConn == null || (prodConn is Product) == false)
                    {
                        Console.WriteLine("{0} expected Product", formation.Product);
                        continue;
                    }
                    Product product = prodConn as Product;

                    ProductDefinitions.Add(key, new STEPProductDefinition
                    {
                        Parent = 0,
                        EntityRef = key,
                        ID = prodDef.ID,
                        Name = product.Name,
                        Description = prodDef.Description
                    });
                }
                else if (entity is ContextDependentShapeRepresentation)
                {
                    ContextDependentShapeRepresentations.Add(entity as ContextDependentShapeRepresentation);
                }
                else if (entity is NextAssemblyUsageOccurrence)
                {
                    AssemblyUseages.Add(key, new STEPAssemblyUsage { Entity = entity as NextAssemblyUsageOccurrence });
                }
                else if (entity is PropertyDefinition)
                {
                    ProductDefinitionShapes.Add(entity as PropertyDefinition);
                }
                else if (entity is ShapeAspect)
                {
                    // A shape aspect adds the property definition of the shape it belongs to, not
                    // the aspect itself.
                    ShapeAspect aspect = entity as ShapeAspect;
                    object shape = Entities[aspect.OfShape.Ref];
                    if (shape == null || (shape is PropertyDefinition) == false)
                    {
                        Console.WriteLine("{0} expected PropertyDefinition", aspect.OfShape);
                        continue;
                    }
                    ProductDefinitionShapes.Add(shape as PropertyDefinition);
                }
                else if (entity is ShapeDefinitionRepresentation)
                {
                    ShapeDefinitionRepresentations.Add(entity as ShapeDefinitionRepresentation);
                }
                else if (entity is ShapeRepresentation)
                {
                    // The node's RepresentationRef equals its key, which later links use to find
                    // nodes again.
                    ShapeRepresentations.Add(key, new RepresentationRelationshipNode { RepresentationRef = key, Representation = entity as ShapeRepresentation });
                }
                else if (entity is RepresentationRelationship)
                {
                    RepresentationRelationships.Add(entity as RepresentationRelationship);
                }
                else if (entity is StyledItem)
                {
                    StyledItem style = entity as StyledItem;
                    // A second StyledItem naming the same item replaces the first.
                    StyledItems[style.Item.Ref] = style;
                }
            }

            // Second pass: ties each shape representation to the product definition it describes.
            // It adds the representation id to the product's list and points the representation
            // node back at the product. The product is reached either directly through a property
            // definition, or through a shape aspect whose OfShape property definition names the
            // product.
            foreach (ShapeDefinitionRepresentation representation in ShapeDefinitionRepresentations)
            {
                object def = Entities[representation.Definition.Ref];
                if (def == null)
                {
                    Console.WriteLine("{0} definition not found", representation.Definition);
                    continue;
                }
                if (def is PropertyDefinition)
                {
                    PropertyDefinition defShape = def as PropertyDefinition;
                    object shape = Entities[defShape.Definition.Ref];
                    if (shape == null)
                    {
                        Console.WriteLine("{0} definition not found", defShape.Definition);
                        continue;
                    }
                    if (shape is ProductDefinition)
                    {
                        STEPProductDefinition stepProdDef = ProductDefinitions[defShape.Definition.Ref];
                        stepProdDef.ShapeRepresentations.Add(representation.UsedRepresentation.Ref);

                        // If the node is missing, a message is printed but the product still keeps
                        // the representation id.
                        if (ShapeRepresentations.ContainsKey(representation.UsedRepresentation.Ref) == true)
                        {
                            ShapeRepresentations[representation.UsedRepresentation.Ref].ProductDef = stepProdDef;
                        }
                        else
                        {
                            Console.WriteLine("{0} used representation not found", representation.UsedRepresentation.Ref);
                        }
                    }
                    else if (shape is ShapeAspect)
                    {
                        // The property definition names a shape aspect, so the code goes one more
                        // hop, through the aspect's owning property definition, to the product.
                        ShapeAspect aspect = shape as ShapeAspect;
                        object ofShape = Entities[aspect.OfShape.Ref];
                        if (ofShape == null)
                        {
                            Console.WriteLine("{0} definition not found", aspect.OfShape);
                            continue;
                        }
                        if ((ofShape is PropertyDefinition) == false)
                        {
                            Console.WriteLine("WARNING! {0} definition type {1} not handled", aspect.OfShape, ofShape.GetType().Name);
                            continue;
                        }
                        PropertyDefinition propDef = ofShape as PropertyDefinition;
                        STEPProductDefinition stepProdDef = ProductDefinitions[propDef.Definition.Ref];
                        stepProdDef.ShapeRepresentations.Add(representation.UsedRepresentation.Ref);
                        if (ShapeRepresentations.ContainsKey(representation.UsedRepresentation.Ref) == true)
                        {
                            ShapeRepresentations[representation.UsedRepresentation.Ref].ProductDef = stepProdDef;
                        }
                        else
                        {
                            Console.WriteLine("{0} used representation not found", representation.UsedRepresentation.Ref);
                        }
                    }
                    else
                    {
                        Console.WriteLine("WARNING! {0} definition type {1} not handled", defShape.Definition.Ref, shape.GetType().Name);
                    }
                }
                else if (def is ShapeAspect)
                {
                    // The definition is a shape aspect itself. The representation id is added to
                    // the product's list, but unlike the other paths the node's ProductDef is left
                    // unset.
                    ShapeAspect aspect = def as ShapeAspect;
                    object ofShape = Entities[aspect.OfShape.Ref];
                    if (ofShape == null)
                    {
                        Console.WriteLine("{0} definition not found", aspect.OfShape);
                        continue;
                    }
                    if ((ofShape is PropertyDefinition) == false)
                    {
                        Console.WriteLine("WARNING! {0} definition type {1} not handled", aspect.OfShape, ofShape.GetType().Name);
                        continue;
                    }
                    PropertyDefinition propDef = ofShape as PropertyDefinition;
                    object productDef = Entities[propDef.Definition.Ref];
                    if (productDef == null)
                    {
                        Console.WriteLine("{0} definition not found", propDef.Definition);
                        continue;
                    }
                    if (productDef is ProductDefinition)
                    {
                        STEPProductDefinition stepProdDef = ProductDefinitions[propDef.Definition.Ref];
                        stepProdDef.ShapeRepresentations.Add(representation.UsedRepresentation.Ref);
                    }
                    else
                    {
                        Console.WriteLine("WARNING! {0} definition type {1} not handled", propDef.Definition.Ref, productDef.GetType().Name);
                    }
                }
                else
                {
                    Console.WriteLine("WARNING! {0} definition type {1} not handled", representation.Definition, def.GetType().Name);
                }
            }

            // Third pass: for each context-dependent shape representation, finds the relationship
            // it carries and the product definition shape it applies to. Data is stored only when
            // that shape defines an assembly usage: the relationship and, if there is one, its
            // item-defined transformation.
            foreach (ContextDependentShapeRepresentation representationRelation in ContextDependentShapeRepresentations)
            {
                object relation = Entities[representationRelation.RepresentationRelation.Ref];
                if (relation == null || (relation is RepresentationRelationship) == false)
                {
                    Console.WriteLine("{0} expected RepresentationRelationship", representationRelation.RepresentationRelation);
                    continue;
                }
                RepresentationRelationship representationRelationship = relation as RepresentationRelationship;

                object def = Entities[representationRelation.RepresentedProductRelation.Ref];
                if (def == null || (def is PropertyDefinition) == false)
                {
                    Console.WriteLine("{0} expected ProductDefinitionShape", representationRelation.RepresentedProductRelation);
                    continue;
                }
                PropertyDefinition productDefShape = def as PropertyDefinition;

                object productDef = Entities[productDefShape.Definition.Ref];
                if (productDef == null || ((productDef is ProductDefinition) == false && (productDef is NextAssemblyUsageOccurrence) == false))
                {
                    Console.WriteLine("{0} expected ProductDefinition or NextAssemblyUsageOccurrence", productDefShape.Definition);
                    continue;
                }

                // A ProductDefinition target passes the check above but stores nothing here.
                if (productDef is NextAssemblyUsageOccurrence)
                {
                    AssemblyUseages[productDefShape.Definition.Ref].RelationshipRef = representationRelation.RepresentationRelation.Ref;
                    AssemblyUseages[productDefShape.Definition.Ref].Relationship = representationRelationship;

                    // Relationships without a transformation leave Transformation null, and the
                    // later passes and DumpProductDef then skip that usage's placement.
                    if (representationRelationship is RepresentationRelationshipWithTransformation)
                    {
                        RepresentationRelationshipWithTransformation repRelWithTransform = representationRelationship as RepresentationRelationshipWithTransformation;
                        object transform = Entities[repRelWithTransform.TransformationOperator.Ref];
                        if (transform == null || (transform is ItemDefinedTransformation) == false)
                        {
                            Console.WriteLine("{0} expected ItemDefinedTransformation", repRelWithTransform.TransformationOperator.Ref);
                            continue;
                        }
                        AssemblyUseages[productDefShape.Definition.Ref].Transformation = transform as ItemDefinedTransformation;
                    }
                }
            }

            // Fourth pass: builds the product tree from assembly usages, with the relating
            // definition as parent and the related one as child. Ids missing from
            // ProductDefinitions get placeholder entries holding only EntityRef, so the links can
            // still be made.
            foreach (STEPAssemblyUsage usage in AssemblyUseages.Values)
            {
                if (ProductDefinitions.ContainsKey(usage.Entity.RelatingProductDefinition.Ref) == false)
                {
                    Console.WriteLine(string.Format("Product definition {0} not found", usage.Entity.RelatingProductDefinition.Ref));
                    ProductDefinitions.Add(usage.Entity.RelatingProductDefinition.Ref, new STEPProductDefinition { EntityRef = usage.Entity.RelatingProductDefinition.Ref });
                }
                if (ProductDefinitions.ContainsKey(usage.Entity.RelatedProductDefinition.Ref) == false)
                {
                    Console.WriteLine(string.Format("Product definition {0} not found", usage.Entity.RelatedProductDefinition.Ref));
                    ProductDefinitions.Add(usage.Entity.RelatedProductDefinition.Ref, new STEPProductDefinition { EntityRef = usage.Entity.RelatedProductDefinition.Ref });
                }

                STEPProductDefinition parent = ProductDefinitions[usage.Entity.RelatingProductDefinition.Ref];
                STEPProductDefinition child = ProductDefinitions[usage.Entity.RelatedProductDefinition.Ref];
                parent.Children.Add(child);
                // The usage keeps its child so DumpProductDef can recurse through ChildAssembly.
                usage.Definition = child;
                parent.ChildAssembly.Add(usage);

                // A product used under several parents keeps only the last parent id written here.
                child.Parent = usage.Entity.RelatingProductDefinition.Ref;
            }

            // Fifth pass: orients representation links from assembly usages so that a product's
            // own representation becomes the parent of the representation at the other end of each
            // child usage. Example: product P has representation 10 and a child usage whose
            // relationship has Rep1=20 and Rep2=10. Rep2 matches, so node 10 gets a link to 20
            // with TransformItem2, and node 20's ParentRef becomes 10.
            foreach (STEPProductDefinition product in ProductDefinitions.Values)
            {
                foreach (int ShapeRepresentationRef in product.ShapeRepresentations)
                {
                    foreach (STEPAssemblyUsage usage in product.ChildAssembly)
                    {
                        // Only usages that got a transformation in the third pass take part.
                        if (usage.Transformation != null)
                        {
                            if (usage.Relationship.Rep1.Ref == ShapeRepresentationRef)
                            {
                                RepresentationRelationshipNode parentShape = ShapeRepresentations[usage.Relationship.Rep1.Ref];
                                RepresentationRelationshipNode childShape = ShapeRepresentations[usage.Relationship.Rep2.Ref];
                                parentShape.Children.Add(new RepresentationRelationshipLink(childShape.RepresentationRef, usage.Transformation.TransformItem1.Ref));
                                childShape.ParentRef = usage.Relationship.Rep1.Ref;
                            }
                            else if (usage.Relationship.Rep2.Ref == ShapeRepresentationRef)
                            {
                                RepresentationRelationshipNode parentShape = ShapeRepresentations[usage.Relationship.Rep1.Ref];
                                ShapeRepresentations[usage.Relationship.Rep2.Ref].Children.Add(new RepresentationRelationshipLink(parentShape.RepresentationRef, usage.Transformation.TransformItem2.Ref));
                                parentShape.ParentRef = usage.Relationship.Rep2.Ref;
                            }
                        }
                    }
                }
            }            
            // Sixth pass: links every collected representation relationship, including ones
            // already placed by assembly usages. A link is added only when neither node reports
            // the other end with the matching transform item through Contains. A transform item id
            // of 0 is used when the relationship carries no transformation.
            foreach (RepresentationRelationship relationship in RepresentationRelationships)
            {
                RepresentationRelationshipNode parentShape = ShapeRepresentations[relationship.Rep1.Ref];
                RepresentationRelationshipNode childShape = ShapeRepresentations[relationship.Rep2.Ref];
                int xformItem1 = 0;
                int xformItem2 = 0;
                if (relationship is RepresentationRelationshipWithTransformation)
                {
                    RepresentationRelationshipWithTransformation repRelWithTransform = relationship as RepresentationRelationshipWithTransformation;
                    object transform = Entities[repRelWithTransform.TransformationOperator.Ref];
                    if (transform == null || (transform is ItemDefinedTransformation) == false)
                    {
                        Console.WriteLine("{0} expected ItemDefinedTransformation", repRelWithTransform.TransformationOperator.Ref);
                        continue;
                    }
                    ItemDefinedTransformation itemTransform = transform as ItemDefinedTransformation;
                    xformItem1 = itemTransform.TransformItem1.Ref;
                    xformItem2 = itemTransform.TransformItem2.Ref;
                }
                if (parentShape.Contains(relationship.Rep2.Ref, xformItem1) == false && childShape.Contains(relationship.Rep1.Ref, xformItem2) == false)
                {
                    // A link is made only when at least one of the two nodes has no parent yet; if
                    // both already have parents, nothing is linked. Direction favours a node tied
                    // to a product as parent, then a node that already has a parent, and otherwise
                    // Rep1. Example: Rep1's node has ParentRef 0 and no product, and Rep2's node
                    // has ParentRef 5 and no product. The third test fails and the fourth gives
                    // dir 2, so Rep2's node gets a link to Rep1 with TransformItem2 and Rep1's
                    // ParentRef becomes Rep2's id.
                    int dir = 0;
                    if (parentShape.ParentRef == 0 || childShape.ParentRef == 0)
                    {
                        if (parentShape.ProductDef != null && childShape.ProductDef == null)
                        {
                            dir = 1;
                        }
                        else if (parentShape.ProductDef == null && childShape.ProductDef != null)
                        {
                            dir = 2;
                        }
                        else if (parentShape.ParentRef != 0)
                        {
                            dir = 1;
                        }
                        else if (childShape.ParentRef != 0)
                        {
                            dir = 2;
                        }
                        else
                        {
                            dir = 1;
                        }
                        if (dir == 1)
                        {
                            parentShape.Children.Add(new RepresentationRelationshipLink(childShape.RepresentationRef, xformItem1));
                            childShape.ParentRef = relationship.Rep1.Ref;
                        }
                        else if (dir == 2)
                        {
                            childShape.Children.Add(new RepresentationRelationshipLink(parentShape.RepresentationRef, xformItem2));
                            parentShape.ParentRef = relationship.Rep2.Ref;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prints root products (Parent 0) with their usage trees, then root representation nodes
        /// (ParentRef 0) with theirs. Populate must have run first.
        /// </summary>
        public void Dump()
        {
            foreach (STEPProductDefinition prod in ProductDefinitions.Values)
            {
                if (prod.Parent == 0)
                {
                    Console.WriteLine(prod.ToString());
                    DumpProductDef(prod, 1);
                }
            }
            Console.WriteLine("REPRESENTATIONS >>>");
            foreach (RepresentationRelationshipNode node in ShapeRepresentations.Values)
            {
                if (node.ParentRef == 0)
                {
                    Console.WriteLine(node.ToString());
                    DumpRepresentations(node, 1);
                }
            }
        }

        /// <summary>
        /// Indents four spaces per level and adds the placement's location when the link has a
        /// transform item. It then recurses into the child node found by the link's
        /// RepresentationRef.
        /// </summary>
        protected void DumpRepresentations(RepresentationRelationshipNode node, int indent)
        {
            foreach (RepresentationRelationshipLink link in node.Children)
            {
                for (int i = 0; i < indent * 4; ++i)
                {
                    Console.Write(" ");
                }
                string xform = string.Empty;
                if (link.TransformationRef != 0)
                {
                    xform = " -> " + TransformString(link.TransformationRef);
                }
                Console.WriteLine(link.ToString() + xform);
                DumpRepresentations(ShapeRepresentations[link.RepresentationRef], indent + 1);
            }
        }

        /// <summary>
        /// Reads the transform item as an Axis2Placement3d and returns the text of its location
        /// point, or null when the stored entity is null.
        /// </summary>
        protected string TransformString(int tref)
        {
            Axis2Placement3d axis = (Axis2Placement3d)_Entities[tref];
            if (axis == null)
            {
                return null;
            }
            CartesianPoint p = (CartesianPoint)_Entities[axis.Location.Ref];
            return p.ToString();
        }

        /// <summary>
        /// Only the node's first shape representation is compared with each usage's relationship
        /// ends, to choose which transform item belongs to this side: Rep1 gives TransformItem1 and
        /// Rep2 gives TransformItem2. A node with no representations is compared as 0.
        /// </summary>
        protected void DumpProductDef(STEPProductDefinition node, int indent)
        {
            int nodeRep = 0;
            if (node.ShapeRepresentations.Count > 0)
            {
                nodeRep = node.ShapeRepresentations[0];
            }
            foreach (STEPAssemblyUsage childUsage in node.ChildAssembly)
            {
                for (int i = 0; i < indent * 4; ++i)
                {
                    Console.Write(" ");
                }
                string transform = string.Empty;
                if (childUsage.Transformation != null)
                {
                    if(childUsage.Relationship.Rep1.Ref == nodeRep)
                    {
                        transform = string.Format(" transform={0}", childUsage.Transformation.TransformItem1.Ref);
                    }
                    else if (childUsage.Relationship.Rep2.Ref == nodeRep)
                    {
                        transform = string.Format(" transform={0}", childUsage.Transformation.TransformItem2.Ref);
                    }
                    else
                    {
                        // Neither end matches the first representation, so the usage line is
                        // printed with no transform.
                        Console.WriteLine("Unexpected relationship parent {0} : {1}, {2}", nodeRep, childUsage.Relationship.Rep1, childUsage.Relationship.Rep2);
                    }
                }
                Console.WriteLine(childUsage.ToString() + transform);
                // Recurses through the child stored on the usage in the fourth pass.
                DumpProductDef(childUsage.Definition, indent + 1);
            }
        }
    }
}
