/*
 * Maps a directive name to Gerber_Directive_Code by upper-casing it before Enum.Parse, which
 * throws on unknown names; s goes to the base.
 */
using System;

namespace ElroBex.CAD
{
    public class Gerber_Directive : Gerber_Command
    {
        public Gerber_Directive_Code Directive;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_Directive(string directive, string s) : base(s)
        {
            this.Directive = (Gerber_Directive_Code)Enum.Parse(typeof(Gerber_Directive_Code), directive.ToUpper());
        }
    }
}
