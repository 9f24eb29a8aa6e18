/*
 * Declares STEP entity classes as subclasses with no bodies of their own, each tagged by a
 * DisplayName holding the uppercase entity keyword. ShapeDefinitionRepresentation is the only one
 * that defines constructors, and they just forward to its base.
 */
namespace STEPFileIO
{
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Windows;

	// 4.4.4
	[DisplayName("PRODUCT_DEFINITION_USAGE")]
	public class ProductDefinitionUsage : ProductDefinitionRelationship
	{
	}

	// 4.5.4
	[DisplayName("DESIGN_CONTEXT")]
	public class DesignContext : ProductDefinitionContext
	{
	}

	// 4.8.5
	[DisplayName("NEXT_ASSEMBLY_USAGE_OCCURRENCE")]
	public class NextAssemblyUsageOccurrence : AssemblyComponentUsage
	{
	}

	/// <summary>
	/// Differs from PropertyDefinition only by type and DisplayName.
	/// </summary>
	[DisplayName("PRODUCT_DEFINITION_SHAPE")]
	public class ProductDefinitionShape : PropertyDefinition
	{
	}

	[DisplayName("SHAPE_DEFINITION_REPRESENTATION")]
	public class ShapeDefinitionRepresentation : PropertyDefinitionRepresentation
	{
		public ShapeDefinitionRepresentation() : base()
		{
		}

		/// <summary>
		/// Both strings go unchanged to the base constructor, with no checks here.
		/// </summary>
		public ShapeDefinitionRepresentation( string definition, string used_representation ) : 
			base( definition, used_representation )
		{
		}
	}

	// 4.10.3
	[DisplayName("CONTEXT_DEPENDENT_UNIT")]
	public class ContextDependentUnit : UnitBase
	{
	}

	// 4.10.7
	public class UnitBase : StepEntity
	{
	}
}
