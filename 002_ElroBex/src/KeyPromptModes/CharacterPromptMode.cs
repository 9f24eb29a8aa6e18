/*
 * An edit mode that waits for one key from a given set, matching it regardless of case, and hands
 * back the lowercase character through ReturnValue before calling ReturnOK. Every other keyboard
 * and mouse handler returns true and does nothing else.
 */
using System;

namespace KeyPromptModes
{
    internal class CharacterPromptMode : ElroBex.CAD.EditMode
    {
        private string allowedKeys;

        public CharacterPromptMode(ElroBex.UI.ICADView view, string prompt, string keys)
            : base(view)
        {
            Prompt = prompt;
            // The keys are lowercased once here, so the lowercase check in OnKeyPress matches
            // either case. With keys "YN", pressing 'Y' sets ReturnValue to 'y'.
            allowedKeys = keys.ToLower();
        }

        public override bool OnKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // A key outside the set changes nothing, and the mode keeps waiting.
            if (allowedKeys.IndexOf(char.ToLower(e.KeyChar)) >= 0)
            {
                ReturnValue = char.ToLower(e.KeyChar);
                ReturnOK();
            }
            return true;
        }

        public override bool OnKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            return true;
        }

        public override bool OnKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            return true;
        }

        public override bool OnMouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            return true;
        }

        public override bool OnMouseWheel(System.Windows.Forms.MouseEventArgs e)
        {
            return true;
        }

        public override bool OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            return true;
        }

        public override bool OnMouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            return true;
        }
    }
}
