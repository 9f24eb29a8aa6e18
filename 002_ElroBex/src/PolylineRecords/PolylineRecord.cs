/*
 * Holds a polyline with its transform already applied, plus an identifier, preserved flag,
 * payload, 2D points and fragment polylines.
 */
using System.Collections.Generic;
using ElroBex.CAD;
using ElroBex;
using ElroBex.CAM;
using System.Runtime.CompilerServices;
using OpenTK;
using ElroBex.Geom;

namespace PolylineRecords
{
	class PolylineRecord
	{
		public EntityIdentifier Identifier;

		public bool IsPreserved;

		public Polyline Polyline;

		public List<Point2F> Points2D;

		public List<Polyline> Fragments;

		public object Payload;

		public bool IsDirty;

		public Dictionary<int, object> CachedValues;

		public Dictionary<int, object> PendingValues;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PolylineRecord(Polyline polyline, int index, object payload, Matrix4x4F transform, bool preserved, EntityIdentifier identifier)
		{
			Polyline = polyline;
			// When the transform is not identity, it is applied to a new Polyline built from the
			// argument rather than to the argument itself. Transform is then set to identity so it
			// is not applied twice; an identity transform keeps the given polyline as is.
			if (!transform.IsIdentity())
			{
				Polyline = new Polyline(Polyline);
				Polyline.ApplyTransformation(transform);
				Polyline.Transform = Matrix4x4F.Identity;
			}
			Payload = payload;
			// Only these two lists are created; both dictionaries stay null.
			Points2D = new List<Point2F>();
			Fragments = new List<Polyline>();
			IsPreserved = preserved;
			Identifier = identifier;
		}
	}
}
