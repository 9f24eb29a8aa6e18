/*
 * Names the two STL encodings, text and binary, with Unknown for a file not yet classified.
 */
using System.Text;
using ElroBex.Geom;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Windows.Forms.Design;
using ElroBex.CAD;
using ElroBex.Util;

namespace ElroBex.CAD
{
	public enum STLTypes
	{
		Unknown,Ascii,Binary
	}
}
