/*
 * Prompts for a single character: a key press whose lowercased character is in the lowercased
 * valid-character list ends the mode with that lowercase character as its result, and every other
 * key and mouse override returns true without acting.
 */
using System;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;

namespace Input
{
    /// <summary>
    /// Editmode that allows one letter returns.
    /// </summary>
    class CharacterPromptMode : EditMode
    {
        string _validchars;
        
        /// <summary>
        /// Constructs a character prompt edit mode.
        /// </summary>
        public CharacterPromptMode(ICADView iv, string prompt, string validchars)
            : base(iv)
        {
            Prompt = prompt;
            // Lowercasing here and again on each key press makes matching case-insensitive, so
            // with "Yn" a press of 'N' returns 'n'; an empty list means no key ever ends the
            // prompt.
            _validchars = validchars.ToLower();
        }

        public override bool OnKeyPress(object a, KeyPressEventArgs b)
        {
            if (_validchars.IndexOf(char.ToLower(b.KeyChar)) >= 0)
            {
                ReturnValue = char.ToLower(b.KeyChar);
                ReturnOK();
            }
            return true;
        }

        public override bool OnKeyDown(object a, KeyEventArgs b)
        {
            return true;
        }

        public override bool OnKeyUp(object a, KeyEventArgs b)
        {
            return true;
        }

        public override bool OnMouseDown(object a, MouseEventArgs b)
        {
            return true;
        }

        public override bool OnMouseWheel(MouseEventArgs a)
        {
            return true;
        }

        public override bool OnMouseUp(object a, MouseEventArgs b)
        {
            return true;
        }

        public override bool OnMouseMove(object a, MouseEventArgs b)
        {
            return true;
        }

    }

    
}
