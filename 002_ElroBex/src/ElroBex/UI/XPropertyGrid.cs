namespace ElroBex.UI
{
	using System;
	using System.ComponentModel;
	using System.Windows.Forms;

	using ElroBex.Util;
	using ElroBex.Values;

	/// <summary>
	/// The property grid of the main window. It lists the properties of the selected objects
	/// as XPropertyGridItem rows; for a CBValue row it shows the view context menus'
	/// CBValueContextMenu with the row as its Tag.
	/// </summary>
	public class XPropertyGrid : UserControl
	{
		private object[] _SelectedObjects = new object[0];
		private readonly PropertyGrid _Grid = new PropertyGrid();

		public XPropertyGrid()
		{
			_Grid.Dock = DockStyle.Fill;
			_Grid.ToolbarVisible = false;
			_Grid.PropertyValueChanged += _Grid_PropertyValueChanged;
			_Grid.SelectedGridItemChanged += _Grid_SelectedGridItemChanged;
			_GridMenu = _Grid.ContextMenu;
			Controls.Add(_Grid);
		}

		public object SelectedObject
		{
			get { return _SelectedObjects.Length > 0 ? _SelectedObjects[0] : null; }
			set { SelectedObjects = value == null ? new object[0] : new object[] { value }; }
		}

		public object[] SelectedObjects
		{
			get { return _SelectedObjects; }
			set
			{
				_SelectedObjects = value ?? new object[0];
				_Grid.SelectedObjects = _SelectedObjects;
				_KeepOldValues(_Grid.SelectedGridItem);
			}
		}

		public override void Refresh()
		{
			_Grid.Refresh();
			base.Refresh();
		}

		/// <summary>
		/// Writes the value to the property of every selected object the row stands for.
		/// </summary>
		public void SetItemValue(XPropertyGridItem item, object value)
		{
			PropertyDescriptor pd = item.PropertyDescriptor;
			if (pd == null || pd.IsReadOnly)
			{
				return;
			}
			object[] values = value as object[];
			ElroBexUI ui = ElroBexUI.MainUI;
			if (ui != null)
			{
				ui.UndoBuffer.AddUndoPoint(string.Format(TextTranslation.Translate("Change {0}"), pd.DisplayName));
			}
			for (int i = 0; i < _SelectedObjects.Length; i++)
			{
				object o = _SelectedObjects[i];
				PropertyDescriptor own = TypeDescriptor.GetProperties(o)[pd.Name];
				if (own == null || own.IsReadOnly)
				{
					continue;
				}
				if (ui != null)
				{
					ui.UndoBuffer.Add(o, pd.Name, true);
				}
				own.SetValue(o, values != null ? values[Math.Min(i, values.Length - 1)] : value);
			}
			_Changed();
		}

		/// <summary>
		/// An edit in the grid: the old value is put back for a moment so that the undo step
		/// records it, then the new one is set again.
		/// </summary>
		private void _Grid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
		{
			ElroBexUI ui = ElroBexUI.MainUI;
			PropertyDescriptor pd = e.ChangedItem.PropertyDescriptor;
			if (ui != null && pd != null && e.ChangedItem.Parent != null && e.ChangedItem.Parent.GridItemType != GridItemType.Property)
			{
				ui.UndoBuffer.AddUndoPoint(string.Format(TextTranslation.Translate("Change {0}"), pd.DisplayName));
				for (int i = 0; i < _SelectedObjects.Length; i++)
				{
					object o = _SelectedObjects[i];
					PropertyDescriptor own = TypeDescriptor.GetProperties(o)[pd.Name];
					if (own == null || own.IsReadOnly)
					{
						continue;
					}
					object now = own.GetValue(o);
					own.SetValue(o, pd.Name == _OldValuesName && i < _OldValues.Length ? _OldValues[i] : e.OldValue);
					ui.UndoBuffer.Add(o, pd.Name, true);
					own.SetValue(o, now);
				}
			}
			_KeepOldValues(e.ChangedItem);
			_Changed();
		}

		private void _Changed()
		{
			ElroBexUI ui = ElroBexUI.MainUI;
			_Grid.Refresh();
			if (ui == null)
			{
				return;
			}
			foreach (object o in _SelectedObjects)
			{
				if (o is ICBValueHost)
				{
					((ICBValueHost)o).EvaluateCBValues();
				}
			}
			if (ui.ActiveView.CADFile != null)
			{
				ui.ActiveView.CADFile.OnModified();
			}
			ui.CADFileTree.RefreshTree();
			ui.ActiveView.RefreshView();
		}

		/// <summary>
		/// On a CBValue row the grid's context menu is CBValueContextMenu, with the row as Tag.
		/// </summary>
		/// <summary>
		/// The values of the selected row before an edit; PropertyValueChangedEventArgs.OldValue
		/// is not to be relied on under Mono.
		/// </summary>
		private object[] _OldValues = new object[0];
		private ContextMenu _GridMenu;
		private string _OldValuesName;

		private void _KeepOldValues(GridItem gi)
		{
			_OldValuesName = gi != null && gi.PropertyDescriptor != null ? gi.PropertyDescriptor.Name : null;
			_OldValues = new object[_SelectedObjects.Length];
			for (int i = 0; _OldValuesName != null && i < _SelectedObjects.Length; i++)
			{
				PropertyDescriptor own = TypeDescriptor.GetProperties(_SelectedObjects[i])[_OldValuesName];
				_OldValues[i] = own != null ? own.GetValue(_SelectedObjects[i]) : null;
			}
		}

		private void _Grid_SelectedGridItemChanged(object s, SelectedGridItemChangedEventArgs e)
		{
			ElroBexUI ui = ElroBexUI.MainUI;
			GridItem gi = e.NewSelection;
			_KeepOldValues(gi);
			if (ui == null || gi == null || gi.PropertyDescriptor == null || !typeof(ICBValue).IsAssignableFrom(gi.PropertyDescriptor.PropertyType))
			{
				_Grid.ContextMenuStrip = null;
				_Grid.ContextMenu = _GridMenu;
				return;
			}
			PropertyDescriptor pd = gi.PropertyDescriptor;
			XPropertyGridItem item = new XPropertyGridItem(pd.Name);
			item.PropertyDescriptor = pd;
			item.PropertyType = pd.PropertyType;
			if (_SelectedObjects.Length == 1)
			{
				item.Value = TypeDescriptor.GetProperties(_SelectedObjects[0])[pd.Name].GetValue(_SelectedObjects[0]);
			}
			else
			{
				object[] values = new object[_SelectedObjects.Length];
				for (int i = 0; i < values.Length; i++)
				{
					PropertyDescriptor own = TypeDescriptor.GetProperties(_SelectedObjects[i])[pd.Name];
					values[i] = own != null ? own.GetValue(_SelectedObjects[i]) : null;
				}
				item.Value = values;
			}
			ui.ViewContextMenus.CBValueContextMenu.Tag = item;
			// Mono's grid has a menu of its own, which would be shown instead of the strip.
			_Grid.ContextMenu = null;
			_Grid.ContextMenuStrip = ui.ViewContextMenus.CBValueContextMenu;
		}

		/// <summary>
		/// The grid's layout (column widths) for the saved settings.
		/// </summary>
		public FormMetrics GetMetrics()
		{
			FormMetrics fm = new FormMetrics();
			fm.Name = Name;
			fm.Width = Width;
			fm.Height = Height;
			return fm;
		}
	}
}
