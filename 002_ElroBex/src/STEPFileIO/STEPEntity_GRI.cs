/*
 * Defines the geometric and topological representation item entity classes, which add only
 * constructors to RepresentationItem.
 */
using System.ComponentModel;

namespace STEPFileIO
{
	/// <summary>
	/// The DisplayName holds the uppercase STEP entity name for this class.
	/// </summary>
	[DisplayName("GEOMETRIC_REPRESENTATION_ITEM")]
	public class GeometricRepresentationItem : RepresentationItem
	{
		public GeometricRepresentationItem()
			: base()
		{

		}
		public GeometricRepresentationItem(string name)
			: base(name)
		{

		}
	}

	[DisplayName("TOPOLOGICAL_REPRESENTATION_ITEM")]
	public class TopologicalRepresentationItem : RepresentationItem
	{
		public TopologicalRepresentationItem()
			: base()
		{

		}
		public TopologicalRepresentationItem(string name)
			: base(name)
		{

		}
	}
}
