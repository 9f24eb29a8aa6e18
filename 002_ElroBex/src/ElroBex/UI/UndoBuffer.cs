namespace ElroBex.UI
{
	using System;

	/// <summary>
	/// Undo and redo. AddUndoPoint opens a named step; the Add calls then record, before a
	/// change, the state that RollBack restores: a whole object or collection, one named field,
	/// or (with isProperty true) one named property.
	/// </summary>
	public class UndoBuffer
	{
		public void AddUndoPoint(string name)
		{
			throw new NotImplementedException();
		}

		public void Add(object o)
		{
			throw new NotImplementedException();
		}

		public void Add(object o, string fieldName)
		{
			throw new NotImplementedException();
		}

		public void Add(object o, string name, bool isProperty)
		{
			throw new NotImplementedException();
		}

		/// <summary>
		/// Restores the state recorded in the last step. Callers redraw the view.
		/// </summary>
		public void RollBack()
		{
			throw new NotImplementedException();
		}

		public void RollForward()
		{
			throw new NotImplementedException();
		}
	}
}
