/*
 * Named pattern geometry with current and previous transforms, an origin, direction, and enabled
 * and visible flags.
 */
using ElroBex.CAD;
using ElroBex;
using ElroBex.CAM;
using System.Runtime.CompilerServices;
using OpenTK;
using ElroBex.Geom;

namespace PatternData
{
	class PatternSettings
	{
		public string Name;

		public Point3F[] Points;

		public PatternSegment[] Segments;

		public PatternCurve[] Curves;

		public Matrix4x4F Transform;

		public Matrix4x4F PreviousTransform;

		public Vector3F Origin;

		public Vector3F Direction;

		public bool IsEnabled;

		public bool IsVisible;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PatternSettings()
			: this(string.Empty)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PatternSettings(string name)
		{
			Name = name;
			// Both transforms start as identity, so an unmoved pattern has no offset; point,
			// segment and curve arrays stay null.
			Transform = Matrix4x4F.Identity;
			PreviousTransform = Matrix4x4F.Identity;
			Origin = default(Vector3F);
			Direction = default(Vector3F);
		}
	}
}
