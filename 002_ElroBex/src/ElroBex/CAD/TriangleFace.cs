using System;

namespace ElroBex.CAD
{
	/// <summary>
	/// The indexes of a mesh triangle's three corners in Surface.Points.
	/// </summary>
	[Serializable]
	public struct TriangleFace
	{
		public int A;
		public int B;
		public int C;

		public TriangleFace(int a, int b, int c)
		{
			A = a;
			B = b;
			C = c;
		}
	}
}
