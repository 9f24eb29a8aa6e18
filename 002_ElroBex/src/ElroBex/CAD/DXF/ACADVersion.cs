/*
 * Lists AutoCAD releases for DXF output, each valued by the number in its $ACADVER header code,
 * for example AC1009 for R12.
 */
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Text;
using System.Resources;
using System.Runtime.Serialization.Formatters.Soap;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Util;

namespace ElroBex.CAD.DXF
{
	public enum ACADVersion
	{
		/// <summary>
		/// A release is written by casting the member to int and adding the AC prefix.
		/// </summary>
		R10=1006,
		R12=1009,
		R13=1012,
		R14=1014,
		ACAD2000=1015
	}
}
