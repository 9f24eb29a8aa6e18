using System;
using System.Windows.Forms;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Base of the interactive modes of a view (drawing, picking, dragging). The view passes input
	/// to the current mode first: an On* handler returns true when the mode used the event, false
	/// to let the view handle it as usual. A mode ends with ReturnOK or ReturnCancel, which set
	/// ReturnStatus and raise OnReturnOK / OnReturnCancel.
	/// </summary>
	public class EditMode
	{
		public enum ReturnStatusCode
		{
			Running = 0,
			OK,
			Cancelled,
			Error,
		}

		protected ICADView _ActiveView;

		public event EventHandler OnReturnOK;
		public event EventHandler OnReturnCancel;

		public EditMode(ICADView view)
		{
			_ActiveView = view;
			ReturnStatus = ReturnStatusCode.Running;
		}

		public string Prompt { get; set; }
		public ReturnStatusCode ReturnStatus { get; set; }
		public object ReturnValue { get; set; }
		public object DefaultValue { get; set; }

		public virtual void ReturnOK()
		{
			ReturnStatus = ReturnStatusCode.OK;
			if (OnReturnOK != null)
				OnReturnOK(this, EventArgs.Empty);
		}

		public virtual void ReturnCancel()
		{
			ReturnStatus = ReturnStatusCode.Cancelled;
			if (OnReturnCancel != null)
				OnReturnCancel(this, EventArgs.Empty);
		}

		#region Input
		/// <summary>
		/// Escape cancels the mode and Enter confirms it.
		/// </summary>
		public virtual bool OnKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Escape)
			{
				ReturnCancel();
				return true;
			}
			if (e.KeyCode == Keys.Enter)
			{
				ReturnOK();
				return true;
			}
			return false;
		}

		public virtual bool OnKeyUp(object sender, KeyEventArgs e)
		{
			return false;
		}

		public virtual bool OnKeyPress(object sender, KeyPressEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseDown(object sender, MouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseMove(object sender, MouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseUp(object sender, MouseEventArgs e)
		{
			return false;
		}

		public virtual bool OnMouseWheel(MouseEventArgs e)
		{
			return false;
		}
		#endregion

		/// <summary>
		/// Paints the mode's own marks over the drawing; the base mode has none.
		/// </summary>
		public virtual void OnPaint(ICADView view, Display3D display)
		{
		}

		/// <summary>
		/// Restarts the mode after it ended, for another round of the same command; false when
		/// the mode cannot.
		/// </summary>
		public virtual bool Repeat()
		{
			return false;
		}

		/// <summary>
		/// Whether a cancel while the mode repeats may end the repetition.
		/// </summary>
		public virtual bool AllowRepeatCancel()
		{
			return false;
		}

		/// <summary>
		/// Whether the view paints the selection while this mode runs.
		/// </summary>
		public virtual bool PaintSelection
		{
			get { return true; }
		}
	}
}
