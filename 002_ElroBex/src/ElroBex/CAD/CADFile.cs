using System.ComponentModel;
using System.Runtime.Serialization.Formatters.Soap;
using ElroBex.Geom;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.Serialization.Formatters.Binary;

namespace ElroBex.CAD
{
	public enum Polyhedrons
	{
		Tetrahedron,
		Cube,
		Dodecahedron,
		Octahedron,
		Icosahedron
	}

	public interface IHasRootFolder
	{
		string RootFolder { get; }
	}

	[TypeConverter(typeof(ElroBex.Util.EnumWithAttributeTranslateTypeConverter))]
	public enum Units : int
	{
		/// <summary>
		/// Unknown is set to -1, so default(Units) is Millimeters, not Unknown.
		/// </summary>
		Unknown = -1,
		Millimeters = 0,
		Inches = 1,
		Centimeters = 2,
		Meters = 3,
		Thousandths = 4
	}
}
