using System;
using System.Collections.ObjectModel;

namespace ElroBex.CAM
{
	/// <summary>
	/// The machining operations of a drawing or part, in cutting order. MOPAdded is raised with
	/// the new operation as sender; replacing an item through the indexer raises nothing.
	/// </summary>
	[Serializable]
	public class MachineOpCollection : Collection<MachineOp>
	{
		[field: NonSerialized]
		public event EventHandler MOPAdded;

		public MachineOpCollection()
		{
		}

		public void ClearEvents()
		{
			this.MOPAdded = null;
		}

		protected override void InsertItem(int index, MachineOp item)
		{
			base.InsertItem(index, item);
			if (this.MOPAdded != null)
				this.MOPAdded(item, EventArgs.Empty);
		}
	}
}
