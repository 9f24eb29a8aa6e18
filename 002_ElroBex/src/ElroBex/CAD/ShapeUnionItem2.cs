/*
 * Stores one polyline in a shape union with its entity id, tag and immutability flag, plus lists
 * for its intersection points and split segments; the constructor keeps the shape in world
 * coordinates.
 */
using ElroBex.Geom;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
namespace ElroBex.CAD
{
	internal class ShapeUnionItem2
	{
		public EntityIdentifier EntID;
		public bool Immutable;
		public Polyline Shape;
		public List<Point2F> Intersections;
		public List<Polyline> Segments;
		public object Tag;
		public bool Suppress;
		public Dictionary<int, object> IntersectsItems;
		public Dictionary<int, object> InsideItems;
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ShapeUnionItem2(Polyline shape, int parent, object tag, Matrix4x4F transform, bool immutable, EntityIdentifier eID)
		{
			Shape = shape;
			// A non-identity transform is applied to the points of a new Polyline built from the
			// shape, and its Transform is then reset to identity.
			if (!transform.IsIdentity())
			{
				Shape = new Polyline(Shape);
				Shape.ApplyTransformation(transform);
				Shape.Transform = Matrix4x4F.Identity;
			}
			Tag = tag;
			Intersections = new List<Point2F>();
			Segments = new List<Polyline>();
			Immutable = immutable;
			EntID = eID;
		}
	}
}
