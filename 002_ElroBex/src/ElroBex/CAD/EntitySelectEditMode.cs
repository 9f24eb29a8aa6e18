using System;
using System.Windows.Forms;
using ElroBex.UI;

namespace ElroBex.CAD
{
	/// <summary>
	/// Lets the user pick drawing objects; when the mode ends with OK the picks are in the
	/// view's Selection.
	/// </summary>
	public class EntitySelectEditMode : EditMode
	{
		public EntitySelectEditMode(ICADView view) : base(view)
		{
		}

		public override bool OnMouseDown(object sender, MouseEventArgs e)
		{
			throw new NotImplementedException();
		}
	}
}
