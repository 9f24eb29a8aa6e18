/*
 * Holds one polyline within a set of shapes linked by parent index, together with a tag, selection
 * and immutability flags, and initially empty lists of 2D points and child polylines.
 */
using ElroBex.CAD;
using ElroBex.Geom;
using System.Collections.Generic;

namespace App.Shapes
{
	internal class ShapeNode
	{
		public bool IsImmutable;

		public Polyline Shape;

		public int ParentIndex = -1;

		public List<Point2F> Points2D;

		public List<Polyline> Children;

		public object Tag;

		public bool IsSelected;

		public ShapeNode(Polyline shape, int parent, object tag, Matrix4x4F transform, bool immutable)
		{
			Shape = shape;
            // A non-identity transform is applied to a new Polyline built from the input, and its
            // Transform is then reset to identity, so the stored shape reports no pending
            // transform. With an identity transform, the passed instance itself is stored.
            if (!transform.IsIdentity())
            {
                Shape = new Polyline(Shape);
                Shape.ApplyTransformation(transform);
                Shape.Transform = Matrix4x4F.Identity;
            }
			ParentIndex = parent;
			Tag = tag;
			Points2D = new List<Point2F>();
			Children = new List<Polyline>();
			IsImmutable = immutable;
		}
	}
}
