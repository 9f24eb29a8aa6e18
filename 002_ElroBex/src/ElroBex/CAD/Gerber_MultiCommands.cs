/*
 * Groups several command strings into one command; the list is stored by reference, so later
 * changes to it show here.
 */
using System.Collections.Generic;

namespace ElroBex.CAD
{
    public class Gerber_MultiCommands : Gerber_Command
    {
        public List<string> Commands;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_MultiCommands(List<string> cmds)
        {
            this.Commands = cmds;
        }
    }
}
