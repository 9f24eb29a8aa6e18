using System.Windows.Forms;

using ElroBex.UI;
using ElroBex.CAD;
using ElroBex.Util;

namespace SelectionRestore
{
	/// <summary>
	/// This edit mode restores the selection that was present when 
	/// the clear selection edit command was selected.
	/// </summary>
	class RestoreSelectionEditMode : EditMode
	{
		//stores the original selection
		Entity[] originalSelection;
		ICADView view;
		
		public RestoreSelectionEditMode(ICADView view) : base(view)
		{
			Prompt = TextTranslation.Resource("Middle double-click, press RETURN or press click Clear Selection again to restore selection.");
			this.view = view;
			//remember the current selection
			if (view.Selection == null)
				originalSelection = null;
			else
				originalSelection = view.Selection.ToEntityArray();
		}
		
		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
				return false;
			// A middle click ends with OK and keeps the current selection; only cancel restores
			// the saved one.
			if (e.Button == MouseButtons.Middle)
			{
				ReturnOK();
				return false;
			}
			//suppress right-click
			return false;
		}
		
		public override bool OnMouseMove(object sender, MouseEventArgs e)
		{
			return base.OnMouseMove(sender, e);
		}
		
		public override void ReturnCancel()
		{
			// Refresh is suspended so clearing and reselecting redraw once. A stored null
			// selection is passed to Select unchanged.
			view.SuspendRefresh();
			view.ClearSelections();
			view.Select(originalSelection);
			view.ResumeRefresh();
			base.ReturnCancel ();
		}
	}
}
