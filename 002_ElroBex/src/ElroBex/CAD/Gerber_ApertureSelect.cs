/*
 * Represents an aperture selection: the whole command text goes to the base, and int.Parse turns
 * it into DCode.
 */
namespace ElroBex.CAD
{
    public class Gerber_ApertureSelect : Gerber_Command
    {
        public int DCode;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_ApertureSelect(string dcode) : base(dcode)
        {
            this.DCode = int.Parse(dcode);
        }
    }
}
