/*
 * Gives the GEOMETRIC_CURVE_SET entity a class of its own that adds no state, handing the name and
 * element strings straight to GeometricSet.
 */
using System.ComponentModel;

namespace STEPFileIO
{
	[DisplayName("GEOMETRIC_CURVE_SET")]
	public class GeometricCurveSet : GeometricSet
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GeometricCurveSet() 
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GeometricCurveSet(string name, string[] elements) : base(name, elements)
		{
		}
	}
}
