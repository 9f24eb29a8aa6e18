/*
 * Declares the contracts used across the CAD model: reading and writing one property as a named
 * XML element, and converting an object to polylines or surfaces, each with a flag to test first.
 * An enum picks the polyline end that matching starts from.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using ElroBex.Geom;
using ElroBex.Util;
using ElroBex.Values;

namespace ElroBex.CAD
{
	public interface ICBXmlSerializer
	{
		PropertyDescriptor PropertyDescriptor { get; }
		object Deserialize(XmlReader reader);
		void WriteXml(XmlWriter writer, object o);
		string ElementName { get; set; }
	}

	public interface IToPolylines
	{
		/// <summary>
		/// Lets a caller ask whether ConvertToPolylines applies before calling it; IToSurfaces
		/// pairs its members the same way.
		/// </summary>
		bool CanConvertToPolylines { get; }
		Polyline[] ConvertToPolylines(bool apply_transformations);
	}

	public interface IToSurfaces
	{
		bool CanConvertToSurfaces { get; }
		Surface[] ConvertToSurfaces(bool apply_transformations);
	}

	public enum XPolylineMatchEnds
	{
		FromStart,FromEnd
	}
}
