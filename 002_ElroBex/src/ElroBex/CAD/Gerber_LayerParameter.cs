/*
 * Maps a parameter name to Gerber_LayerParameter_Code by upper-casing it and calling Enum.Parse,
 * which throws on unknown names; the text s goes to the base.
 */
using System;

namespace ElroBex.CAD
{
    public class Gerber_LayerParameter : Gerber_Command
    {
        public Gerber_LayerParameter_Code Parameter;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_LayerParameter(string parameter, string s) : base(s)
        {
            this.Parameter = (Gerber_LayerParameter_Code)Enum.Parse(typeof(Gerber_LayerParameter_Code), 
                parameter.ToUpper());
        }
    }
}
