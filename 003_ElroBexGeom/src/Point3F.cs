using System;
using System.Globalization;
namespace ElroBex.Geom
{
    /// <summary>
    /// A point in space. Its text form is "x,y,z" in the invariant culture. Undefined is NaN in
    /// every coordinate; default(Point3F) is the origin.
    /// </summary>
    [Serializable]
    public struct Point3F
    {
        public double X;
        public double Y;
        public double Z;

        public Point3F(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        public static Point3F Undefined
        {
            get { return new Point3F(double.NaN, double.NaN, double.NaN); }
        }

        public bool IsUndefined
        {
            get { return double.IsNaN(X) || double.IsNaN(Y) || double.IsNaN(Z); }
        }

        public static double Distance(Point3F a, Point3F b)
        {
            return Math.Sqrt(Distance2(a, b));
        }

        /// <summary>The squared distance.</summary>
        public static double Distance2(Point3F a, Point3F b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double dz = b.Z - a.Z;
            return dx * dx + dy * dy + dz * dz;
        }

        public static bool Match(Point3F a, Point3F b)
        {
            return Match(a, b, Point2F.MatchTolerance);
        }

        public static bool Match(Point3F a, Point3F b, double tolerance)
        {
            return Math.Abs(a.X - b.X) <= tolerance && Math.Abs(a.Y - b.Y) <= tolerance && Math.Abs(a.Z - b.Z) <= tolerance;
        }

        public static Point3F Parse(string text)
        {
            string[] parts = text.Split(',');
            if (parts.Length != 3)
            {
                throw new FormatException("A point needs three values: x,y,z");
            }
            return new Point3F(double.Parse(parts[0], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[2], CultureInfo.InvariantCulture));
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
        }

        public static implicit operator Point2F(Point3F p)
        {
            return new Point2F(p.X, p.Y);
        }

        /// <summary>The point as a row vector times the matrix.</summary>
        public static Point3F operator *(Point3F p, Matrix4x4F m)
        {
            return m.Transform(p);
        }

        public static Point3F operator *(Point3F p, double f)
        {
            return new Point3F(p.X * f, p.Y * f, p.Z * f);
        }

        public static Point3F operator +(Point3F a, Point3F b)
        {
            return new Point3F(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        }

        public static Point3F operator +(Point3F p, Vector3F v)
        {
            return new Point3F(p.X + v.X, p.Y + v.Y, p.Z + v.Z);
        }
    }
}
