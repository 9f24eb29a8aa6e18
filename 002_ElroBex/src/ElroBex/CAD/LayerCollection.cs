using System;
using System.Collections.ObjectModel;

namespace ElroBex.CAD
{
	/// <summary>
	/// The layers of a drawing, in order. Adding a layer makes the drawing its Parent and raises
	/// LayerAdded with the layer as sender.
	/// </summary>
	[Serializable]
	public class LayerCollection : Collection<Layer>
	{
		[NonSerialized]
		private CADFile _Owner;

		[field: NonSerialized]
		public event EventHandler LayerAdded;

		public LayerCollection()
		{
		}

		public LayerCollection(CADFile owner)
		{
			_Owner = owner;
		}

		internal CADFile Owner
		{
			get { return _Owner; }
			set
			{
				_Owner = value;
				foreach (Layer l in this)
				{
					l.Parent = value;
				}
			}
		}

		public void ClearEvents()
		{
			LayerAdded = null;
		}

		protected override void InsertItem(int index, Layer item)
		{
			if (_Owner != null)
			{
				item.Parent = _Owner;
			}
			base.InsertItem(index, item);
			if (LayerAdded != null)
			{
				LayerAdded(item, EventArgs.Empty);
			}
		}

		protected override void SetItem(int index, Layer item)
		{
			if (_Owner != null)
			{
				item.Parent = _Owner;
			}
			base.SetItem(index, item);
		}
	}
}
