/*
 * Declares SHAPE_REPRESENTATION and three subtypes, each tagged with its STEP entity name, none of
 * which adds fields. Every constructor only forwards its arguments unchanged up the chain, so
 * name, items and context_of_items end up stored however Representation stores them. The subtypes
 * derive from ShapeRepresentation rather than Representation, so code that tests for
 * ShapeRepresentation also matches them.
 */
using System.ComponentModel;

namespace STEPFileIO
{
	[DisplayName("SHAPE_REPRESENTATION")]
	public class ShapeRepresentation : Representation
	{
		/// <summary>
		/// NoInlining keeps the JIT from inlining these constructors, so each one runs as its own
		/// call frame.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShapeRepresentation() : base()
		{
		}
		
		/// <summary>
		/// Only ShapeRepresentation takes a name alone; the subtypes have no such overload, so
		/// building one needs either the full item and context arguments or none.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShapeRepresentation(string name) : base(name)
		{
		}

		/// <summary>
		/// No checks happen here, so null or empty items or context_of_items reach Representation
		/// exactly as given.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ShapeRepresentation(string name, string[] items, string context_of_items) :
			base(name, items, context_of_items)
		{
		}
	}

	[DisplayName("GEOMETRICALLY_BOUNDED_SURFACE_SHAPE_REPRESENTATION")]
	public class GeometricallyBoundedSurfaceShapeRepresentation : ShapeRepresentation
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GeometricallyBoundedSurfaceShapeRepresentation() : base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public GeometricallyBoundedSurfaceShapeRepresentation(string name, string[] items, string context_of_items) :
			base(name, items, context_of_items)
		{
		}
	}

	[DisplayName("ADVANCED_BREP_SHAPE_REPRESENTATION")]
	public class AdvancedBrepShapeRepresentation : ShapeRepresentation
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AdvancedBrepShapeRepresentation() : base()
		{
		}
		
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public AdvancedBrepShapeRepresentation(string name, string[] items, string context_of_items) :
			base(name, items, context_of_items)
		{
		}
	}

	[DisplayName("MANIFOLD_SURFACE_SHAPE_REPRESENTATION")]
	public class ManifoldSurfaceShapeRepresentation : ShapeRepresentation
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ManifoldSurfaceShapeRepresentation() : base()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public ManifoldSurfaceShapeRepresentation(string name, string[] items, string context_of_items) :
			base(name, items, context_of_items)
		{
		}
	}
}
