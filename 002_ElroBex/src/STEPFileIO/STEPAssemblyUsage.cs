namespace STEPFileIO
{
    /// <summary>
    /// One NEXT_ASSEMBLY_USAGE_OCCURRENCE with the representation relationship, placement and child
    /// product definition that STEPAssemblyTree.Populate finds for it.
    /// </summary>
    public class STEPAssemblyUsage
    {
        public NextAssemblyUsageOccurrence Entity;
        public int RelationshipRef;
        public RepresentationRelationship Relationship;
        public ItemDefinedTransformation Transformation;
        public STEPProductDefinition Definition;

        public override string ToString()
        {
            return string.Format("{0} relationship=#{1} child={2}", Entity, RelationshipRef, Definition);
        }
    }
}
