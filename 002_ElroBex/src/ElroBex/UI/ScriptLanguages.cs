/*
 * Names script languages; Unspecified is 0 and the default, and the others take implicit values 1
 * to 6 in order.
 */
namespace ElroBex.UI
{
	using System.Drawing.Design;
	using System.Windows.Forms;

	using ElroBex.CAM;
	using ElroBex.Geom;
	using ElroBex.Library;
	using ElroBex.Util;
	using ElroBex.Values;


	using System.Security.Cryptography;

	public enum ScriptLanguages
	{
		Unspecified = 0,
		Javascript,
		VBScript,
		GCode,
		Geometry,
		Excellon,
		Python
	}
}
