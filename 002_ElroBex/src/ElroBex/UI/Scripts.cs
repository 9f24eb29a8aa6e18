using System;
using System.Windows.Forms;

namespace ElroBex.UI
{
    /// <summary>
    /// The scripts window: edits, opens, saves and runs scripts against app, doc and view.
    /// </summary>
    public class Scripts : Form
    {
        /// <summary>
        /// True when the window may close: nothing is unsaved, or the user chose to go on.
        /// </summary>
        public bool CheckModified()
        {
            throw new NotImplementedException();
        }
    }
}
