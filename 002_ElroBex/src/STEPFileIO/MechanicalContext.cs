/*
 * Marks MECHANICAL_CONTEXT as a ProductContext that adds nothing; its one constructor runs the
 * base default constructor.
 */
using System.ComponentModel;

namespace STEPFileIO
{
	[DisplayName("MECHANICAL_CONTEXT")]
	public class MechanicalContext : ProductContext
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public MechanicalContext() : base() { }
	}
}
