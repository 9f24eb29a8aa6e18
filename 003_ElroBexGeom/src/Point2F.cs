using System;
namespace ElroBex.Geom
{
    /// <summary>
    /// A point in the plane. Undefined is NaN in both coordinates; default(Point2F) is the origin.
    /// </summary>
    [Serializable]
    public struct Point2F : BSP.IBSPItem
    {
        public const double MatchTolerance = 1E-6;

        public double X;
        public double Y;

        public Point2F(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static Point2F Undefined
        {
            get { return new Point2F(double.NaN, double.NaN); }
        }

        public bool IsUndefined
        {
            get { return double.IsNaN(X) || double.IsNaN(Y); }
        }

        public static double Distance(Point2F a, Point2F b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public double DistanceTo(Point2F p)
        {
            return Distance(this, p);
        }

        public static bool Match(Point2F a, Point2F b)
        {
            return Math.Abs(a.X - b.X) <= MatchTolerance && Math.Abs(a.Y - b.Y) <= MatchTolerance;
        }

        public bool IsInside(Rect2F rect)
        {
            return X >= rect.P1.X && X <= rect.P2.X && Y >= rect.P1.Y && Y <= rect.P2.Y;
        }

        /// <summary>A point encloses no area.</summary>
        public bool RegionInside(Rect2F rect)
        {
            return false;
        }

        public static Point2F operator +(Point2F a, Point2F b)
        {
            return new Point2F(a.X + b.X, a.Y + b.Y);
        }

        public static Point2F operator *(Point2F p, double f)
        {
            return new Point2F(p.X * f, p.Y * f);
        }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0},{1}", X, Y);
        }
    }
}
