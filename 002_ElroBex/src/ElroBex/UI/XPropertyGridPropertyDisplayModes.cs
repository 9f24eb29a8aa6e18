namespace ElroBex.UI
{
	using System;
	using System.Windows.Forms;

	using ElroBex.CAD;
	using ElroBex.Geom;
	using ElroBex.Util;

	/// <summary>
	/// Enum to define how the control is to be layed out
	/// </summary>
	public enum XPropertyGridPropertyDisplayModes
	{
		/// <summary>
		/// Show the properties grouped by category
		/// </summary>
		ByGroup,

		/// <summary>
		/// Show the properties alphabetically
		/// </summary>
		Alphabetical,
	}
}
