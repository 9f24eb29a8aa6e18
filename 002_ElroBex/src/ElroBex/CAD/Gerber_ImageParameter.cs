/*
 * Maps a parameter name to Gerber_ImageParameter_Code by upper-casing it and calling Enum.Parse,
 * which throws on unknown names; s goes to the base.
 */
using System;

namespace ElroBex.CAD
{
    public class Gerber_ImageParameter : Gerber_Command
    {
        public Gerber_ImageParameter_Code Parameter;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_ImageParameter(string parameter, string s) : base(s)
        {
            this.Parameter = (Gerber_ImageParameter_Code)Enum.Parse(typeof(Gerber_ImageParameter_Code), parameter.ToUpper());
        }
    }
}
