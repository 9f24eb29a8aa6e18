using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.UI;
using ElroBex.Geom;
using System.Collections.Generic;

namespace PolylineTransforms
{
    /// <summary>
    /// Holds a transformed copy of a polyline together with related data.
    /// </summary>
    internal class TransformedPolylineEntry
    {
        /// <summary>
        /// Reference to original Polyline.
        /// </summary>
        public EntityIdentifier Identifier;

        /// <summary>
        /// Records whether the source outline is filled, as passed in by the caller.
        /// </summary>
        public bool IsFilled;

        /// <summary>
        /// Transformed copy of original polyline.
        /// Copy is equal to original if no transformation is needed.
        /// </summary>
        public Polyline TransformedPolyline;

        public List<Point2F> Points;

        public List<Polyline> SplitPolylines;

        public object Owner;

        public bool IsDirty;

        public Dictionary<int, object> ItemsByIndex;

        public Dictionary<int, object> ItemsByKey;

        public TransformedPolylineEntry(Polyline p, int layerindex, object owner, Matrix4x4F matrix, bool filled, EntityIdentifier identifier)
        {
            TransformedPolyline = p;
            // With an identity matrix the original polyline object is kept and shared, not copied.
            if (!matrix.IsIdentity())
            {
                // Copies before transforming so the caller's polyline is left unchanged.
                TransformedPolyline = new Polyline(TransformedPolyline);
                TransformedPolyline.ApplyTransformation(matrix);
                // The geometry now carries the transform, so resetting it avoids applying the
                // matrix twice.
                TransformedPolyline.Transform = Matrix4x4F.Identity;
            }
            Owner = owner;
            // Tab points start empty and are filled in later.
            Points = new List<Point2F>();
            SplitPolylines = new List<Polyline>();
            IsFilled = filled;
            Identifier = identifier;
        }
    }
}
