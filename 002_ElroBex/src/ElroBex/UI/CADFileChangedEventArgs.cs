/*
 * Event data for a change of CAD file: it carries the file before the change and the file after
 * it, as a System.EventArgs subclass.
 */
using System;
using ElroBex.CAD;

namespace ElroBex.UI
{
    public class CADFileChangedEventArgs : System.EventArgs
    {
        public CADFile OldCADFile;
        public CADFile NewCADFile;
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CADFileChangedEventArgs(CADFile old_cadfile, CADFile new_cadfile)
        {
            // Neither argument is checked, so a null is stored as given.
            this.OldCADFile = old_cadfile;
            this.NewCADFile = new_cadfile;
        }
    }
}
