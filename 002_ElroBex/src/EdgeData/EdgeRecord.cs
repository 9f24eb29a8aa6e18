/*
 * Plain holder pairing an edge with its index, endpoints and source entity; callers fill every
 * field.
 */
using ElroBex.CAD;
using ElroBex.Geom;
using STEPFileIO;
using System;
using System.Runtime.CompilerServices;

namespace EdgeData
{
	internal class EdgeRecord
	{
		public int Index;

		public Edge Edge;

		public Point3F StartPoint;

		public Point3F EndPoint;

		public Entity SourceEntity;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public EdgeRecord()
		{
		}
	}
}
