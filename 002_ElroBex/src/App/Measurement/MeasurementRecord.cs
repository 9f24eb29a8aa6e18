/*
 * Groups a named measurement's value and tolerance with two 3D points, Position and Target, as
 * plain public fields.
 */
using ElroBex.Geom;
using System.Windows.Forms;

namespace App.Measurement
{
    class MeasurementRecord
    {
		public string Name;

		public float Tolerance;

		public float Value;

		public Point3F Position = default(Point3F);

		public Point3F Target = default(Point3F);
	}
}
