/*
 * Declares the SHAPE_REPRESENTATION_RELATIONSHIP entity as a RepresentationRelationship with no
 * added state, passing name, description and the two representation strings to the base in the
 * order rep_1 then rep_2.
 */
using System.ComponentModel;

namespace STEPFileIO
{
	[DisplayName("SHAPE_REPRESENTATION_RELATIONSHIP")]
	public class ShapeRepresentationRelationship : RepresentationRelationship
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShapeRepresentationRelationship() : base()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShapeRepresentationRelationship(string name, string description, string rep_1, string rep_2) :
			base(name, description, rep_1, rep_2)
		{
		}
	}
}
