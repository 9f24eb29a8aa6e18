using System;
using System.Windows.Forms;

using ElroBex;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Util;
using ElroBex.UI;

namespace KeyPromptEdit
{
	//allows the user to specify a single keypress in answer to a prompt
	//the output is always lower case
	class KeyPromptEditMode : EditMode
	{
		string allowedKeys;
		
		public KeyPromptEditMode(ICADView view, string prompt, string allowedKeys)
			: base(view)
		{
			Prompt = prompt;
			// Lowered once here so the keypress test and the returned value both work in lower
			// case. A null allowedKeys throws here.
			this.allowedKeys = allowedKeys.ToLower();
		}
	
		//treat a keypress in the list of allowed keys as OK
		public override bool OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// True is returned whether or not the key is allowed; only an allowed key ends the
			// prompt.
			if (allowedKeys.IndexOf(Char.ToLower(e.KeyChar)) >= 0)
			{
				ReturnValue = Char.ToLower(e.KeyChar);
				ReturnOK();
			}
			return true;
		}

		//Escape cancels; eat anything else
		public override bool OnKeyDown(object sender, KeyEventArgs e){ return e.KeyCode == Keys.Escape ? base.OnKeyDown(sender, e) : true; }

		public override bool OnKeyUp(object sender, KeyEventArgs e){ return true; }
		
		public override bool OnMouseDown(object sender, MouseEventArgs e){ return true; }
		
		public override bool OnMouseWheel(MouseEventArgs e){ return true; }
		
		public override bool OnMouseUp(object sender, MouseEventArgs e){ return true; }
		
		public override bool OnMouseMove(object sender, MouseEventArgs e){ return true; }
	}
}
