namespace ElroBex.UI
{
	using System;
	using System.Windows.Forms;

	using ElroBex.Util;

	/// <summary>
	/// The property grid of the main window. It lists the properties of the selected objects
	/// as XPropertyGridItem rows; for a CBValue row it shows the view context menus'
	/// CBValueContextMenu with the row as its Tag.
	/// </summary>
	public class XPropertyGrid : UserControl
	{
		private object[] _SelectedObjects = new object[0];

		public object SelectedObject
		{
			get { return _SelectedObjects.Length > 0 ? _SelectedObjects[0] : null; }
			set { SelectedObjects = value == null ? new object[0] : new object[] { value }; }
		}

		public object[] SelectedObjects
		{
			get { return _SelectedObjects; }
			set { _SelectedObjects = value ?? new object[0]; }
		}

		/// <summary>
		/// Writes the value to the property of every selected object the row stands for.
		/// </summary>
		public void SetItemValue(XPropertyGridItem item, object value)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// The grid's layout (column widths) for the saved settings.
		/// </summary>
		public FormMetrics GetMetrics()
		{
			throw new NotImplementedException();
		}
	}
}
