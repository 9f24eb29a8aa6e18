/*
 * Holds a step-down, a step-over, a 3D offset point and an enabled flag as public fields on a
 * subclass of HJ7DnwhpLgSTG8RSbV.
 */
using ElroBex.Geom;

namespace AiRBeMqgIOP07IFF6P
{
	internal class MachiningOptions : dq3eMlQe9e9y6uIOyu.HJ7DnwhpLgSTG8RSbV
	{
		public float StepDown;

		public float StepOver;

		public Point3F Offset = default(Point3F);

		public bool IsEnabled;
	}
}
