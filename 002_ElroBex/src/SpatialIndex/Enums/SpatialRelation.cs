/*
 * Names three outcomes of a spatial comparison, with disjoint stored as -1.
 */
namespace SpatialIndex.Enums {
    internal enum SpatialRelation {
        Contained = 0, Partial = 1, Disjoint = -1
    }
}
