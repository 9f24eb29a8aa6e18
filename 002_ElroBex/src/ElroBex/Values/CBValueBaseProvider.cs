/*
 * Delegate for events that a CBValuePropertyEditor raises, with CBValue2PropertyEventArgs.
 */
namespace ElroBex.Values
{
	using System.Drawing.Drawing2D;
	using System.Drawing.Design;
	using ElroBex.Util;
	using System.Windows.Forms;
	using ElroBex.Geom;

	public delegate void CBValue2PropertyEventHandler(
		CBValuePropertyEditor sender,
		CBValue2PropertyEventArgs eventArgs);

}
