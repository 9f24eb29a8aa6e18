/*
 * Holds one linear move built from optional strings: X, Y and the D value, each parsed with
 * int.Parse when present.
 */
namespace ElroBex.CAD
{
    public class Gerber_MoveCommand : Gerber_Command
    {
        public int X;
        public int Y;
        public int D;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_MoveCommand(string xmove, string ymove, string dmove)
        {
            // int.MaxValue marks an axis whose string was null or empty, so that field keeps this
            // value; D falls back to zero instead.
            this.X = int.MaxValue;
            this.Y = int.MaxValue;
            this.D = 0;
            if (xmove != null && xmove.Length > 0)
            {
                this.X = int.Parse(xmove);
            }
            if (ymove != null && ymove.Length > 0)
            {
                this.Y = int.Parse(ymove);
            }
            if (dmove != null && dmove.Length > 0)
            {
                this.D = int.Parse(dmove);
            }
        }
    }
}
