/*
 * A modal edit step that waits for one key from a given set of characters and returns it in lower
 * case as its result. Every other key and mouse handler returns true without acting.
 */
using System.Windows.Forms;
using ElroBex.UI;
using ElroBex.CAD;
using ElroBex.Geom;

namespace CharInput
{
	class CharInputMode : EditMode
	{
		public CharInputMode(ICADView iv, string prompt, string validchars) : base(iv)
		{
			Prompt = prompt;
			// Lower-casing both this list and each typed character makes the match
			// case-insensitive. For example, validchars "YN" accepts 'y' or 'Y' and returns 'y'.
			_validChars = validchars.ToLower();
		}
		
		private string _validChars;
		
		public override bool OnKeyPress(object s, KeyPressEventArgs e)
		{
			if(_validChars.IndexOf(char.ToLower(e.KeyChar)) >= 0)
			{
				ReturnValue = char.ToLower(e.KeyChar);
				ReturnOK();
			}
			// True is returned for every key, matched or not. A key outside the list sets no
			// result, and the mode keeps waiting.
			return true;
		}
		
		public override bool OnKeyDown(object s, KeyEventArgs e)
		{
			return true;
		}
		
		public override bool OnKeyUp(object s, KeyEventArgs e)
		{
			return true;
		}
		
		public override bool OnMouseDown(object s, MouseEventArgs e)
		{
			return true;
		}

		public override bool OnMouseWheel(MouseEventArgs a)
		{
			return true;
		}

		public override bool OnMouseUp(object s, MouseEventArgs e)
		{
			return true;
		}
		
		public override bool OnMouseMove(object s, MouseEventArgs e)
		{
			return true;
		}
	}
}
