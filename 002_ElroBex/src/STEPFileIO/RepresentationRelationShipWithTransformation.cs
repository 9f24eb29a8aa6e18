/*
 * Adds a transformation operator reference to a representation relationship and widens the merge
 * rule so that a ShapeRepresentationRelationship source counts as mergeable.
 */
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("REPRESENTATION_RELATIONSHIP_WITH_TRANSFORMATION")]
    public class RepresentationRelationshipWithTransformation : RepresentationRelationship
    {

        public EntityRef<StepEntity> TransformationOperator { get; set; }

        /// <summary>
        /// Returns a string descriping this instance
        /// </summary>
        public override string ToString()
        {
            return base.ToString() + string.Format(" transformation_operator={0}",
                this.TransformationOperator);
        }

        /// <summary>
        /// Any ShapeRepresentationRelationship source returns true at once; every other source is
        /// judged by the base class rule.
        /// </summary>
        public override bool CanMerge(StepEntity src)
        {
            if (src is ShapeRepresentationRelationship)
                return true;
            return base.CanMerge(src);
        }
    }
}
