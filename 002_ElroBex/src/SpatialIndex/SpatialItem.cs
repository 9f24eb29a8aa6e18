namespace SpatialIndex {
    /// <summary>
    /// An item stored in a QuadTreeNode; Tag carries the caller's own object.
    /// </summary>
    internal abstract class SpatialItem {
        public object Tag;

        protected SpatialItem(object tag) {
            this.Tag = tag;
        }

        public abstract bool IntersectsRegion(QuadTreeNode node);
    }
}
