/*
 * Declares member-less STEP entity classes for units, measures and a face outer bound, each tagged
 * through DisplayName with its uppercase STEP entity keyword, so all their behaviour comes from
 * their base classes.
 */
using ElroBex.Geom;

namespace STEPFileIO
{
	public class StepUnit : StepEntity
	{
	}

	[System.ComponentModel.DisplayName("LENGTH_UNIT")]
	public class LengthUnit : NamedUnit
	{
	}

	[System.ComponentModel.DisplayName("LENGTH_MEASURE_WITH_UNIT")]
	public class LengthMeasureWithUnit : MeasureWithUnit
	{
	}

	[System.ComponentModel.DisplayName("PLANE_ANGLE_UNIT")]
	public class PlaneAngleUnit : NamedUnit
	{
	}

	[System.ComponentModel.DisplayName("SOLID_ANGLE_UNIT")]
	public class SolidAngleUnit : NamedUnit
	{
	}

	[System.ComponentModel.DisplayName("PLANE_ANGLE_MEASURE_WITH_UNIT")]
	public class PlaneAngleMeasureWithUnit : MeasureWithUnit
	{
	}

	[System.ComponentModel.DisplayName("FACE_OUTER_BOUND")]
	public class FaceOuterBound : FaceBound
	{
		public FaceOuterBound()
			: base()
		{
		}

		public FaceOuterBound(string name)
			: base(name)
		{
		}

		/// <summary>
		/// Like the two constructors above, this only passes its arguments to FaceBound, so
		/// FaceOuterBound keeps no state of its own.
		/// </summary>
		public FaceOuterBound(string name, string bound, string orientation)
			: base(name, bound, orientation)
		{
		}
	}
}
