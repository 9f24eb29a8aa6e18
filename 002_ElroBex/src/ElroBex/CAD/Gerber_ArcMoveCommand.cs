using ElroBex.Geom;

namespace ElroBex.CAD
{
    public class Gerber_ArcMoveCommand : Gerber_Command
    {
        public ElroBex.Geom.RotationDirection Direction;
        public int X;
        public int Y;
        public int I;
        public int J;
        public int D;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Gerber_ArcMoveCommand(string xmove, string ymove, string imove, string jmove, string dmove)
        {
            // Direction is left at the enum's default value because the constructor takes no
            // argument for it.
            this.Direction = default(RotationDirection);
            this.X = int.MaxValue;
            this.Y = int.MaxValue;
            this.I = int.MaxValue;
            this.J = int.MaxValue;
            this.D = 0;
            if (xmove != null && xmove.Length > 0)
            {
                this.X = int.Parse(xmove);
            }
            if (ymove != null && ymove.Length > 0)
            {
                this.Y = int.Parse(ymove);
            }
            if (imove != null && imove.Length > 0)
            {
                this.I = int.Parse(imove);
            }
            if (jmove != null && jmove.Length > 0)
            {
                this.J = int.Parse(jmove);
            }
            if (dmove != null && dmove.Length > 0)
            {
                this.D = int.Parse(dmove);
            }
        }
    }
}
