/*
 * Plain data record linking a STEP file edge to its index, its 3D start and end points, and the
 * entity built from it.
 */
using System;
using ElroBex.CAD;
using ElroBex;
using ElroBex.CAM;
using System.Runtime.CompilerServices;
using OpenTK;
using ElroBex.Geom;

namespace EdgeArcData
{
	class EdgeRecord
	{
		public int Index;

		public STEPFileIO.Edge Edge;

		public Point3F StartPoint;

		public Point3F EndPoint;

		public Entity Entity;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EdgeRecord()
		{
		}
	}
}
