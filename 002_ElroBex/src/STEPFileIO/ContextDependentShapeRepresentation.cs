/*
 * Holds a CONTEXT_DEPENDENT_SHAPE_REPRESENTATION as two typed references, one to a representation
 * relationship and one to a product definition shape, and prints them after the base entity text.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("CONTEXT_DEPENDENT_SHAPE_REPRESENTATION")]
    public class ContextDependentShapeRepresentation : StepEntity
    {
        public EntityRef<RepresentationRelationship> RepresentationRelation { get; set; }
        public EntityRef<ProductDefinitionShape> RepresentedProductRelation { get; set; }

        public ContextDependentShapeRepresentation()
            : base()
        {
        }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            // Appends both references in attribute order to whatever the base entity prints.
            return base.ToString() + string.Format(" representation_relation={0} represented_product_relation={1}",
                this.RepresentationRelation,
                this.RepresentedProductRelation);
        }
    }
}
