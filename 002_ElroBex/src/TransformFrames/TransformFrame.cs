using ElroBex;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using OpenTK;
using System.Runtime.CompilerServices;

namespace TransformFrames
{
	/// <summary>
	/// Coordinate frame holding three axes, an origin, and the 4x4 matrix built from them.
	/// </summary>
	class TransformFrame
	{
		public Matrix4x4F Matrix;

		public Point3F Origin;

		public Vector3F XAxis;

		public Vector3F YAxis;

		public Vector3F ZAxis;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TransformFrame(Vector3F xAxis, Vector3F yAxis, Vector3F zAxis, Point3F origin)
		{
			Origin = origin;
			XAxis = xAxis;
			YAxis = yAxis;
			ZAxis = zAxis;
			// Each axis fills a row, with the origin in the last row and 1 in its corner; the axes
			// are not normalized or checked for orthogonality.
			Matrix = new Matrix4x4F(xAxis.X, xAxis.Y, xAxis.Z, 0.0, yAxis.X, yAxis.Y, yAxis.Z, 0.0, zAxis.X, zAxis.Y, zAxis.Z, 0.0, origin.X, origin.Y, origin.Z, 1.0);
		}
	}
}
