/*
 * Parses the numeric code string into Code with int.Parse, and passes the full text s to the base.
 */
namespace ElroBex.CAD
{
    public class Gerber_GCode : Gerber_Command
    {
        public int Code;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_GCode(string code, string s) : base(s)
        {
            this.Code = int.Parse(code);
        }
    }
}
