using System;
namespace ElroBex.Geom
{
    [Serializable]
    public struct Vector2F
    {
        public double X;
        public double Y;

        public Vector2F(double x, double y)
        {
            X = x;
            Y = y;
        }

        /// <summary>The vector from one point to another.</summary>
        public Vector2F(Point2F from, Point2F to)
        {
            X = to.X - from.X;
            Y = to.Y - from.Y;
        }

        /// <summary>The vector from the line's first point to its second.</summary>
        public Vector2F(Line2F line) : this(line.p1, line.p2)
        {
        }

        public static Vector2F Undefined
        {
            get { return new Vector2F(double.NaN, double.NaN); }
        }

        public bool IsUndefined
        {
            get { return double.IsNaN(X) || double.IsNaN(Y); }
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y); }
        }

        /// <summary>The vector scaled to length one; a zero vector gives Undefined.</summary>
        public Vector2F Unit()
        {
            double length = Length;
            if (length == 0.0)
            {
                return Undefined;
            }
            return new Vector2F(X / length, Y / length);
        }

        /// <summary>The perpendicular turned clockwise.</summary>
        public Vector2F Normal()
        {
            return new Vector2F(Y, -X);
        }

        /// <summary>The perpendicular turned counter-clockwise.</summary>
        public Vector2F Normal_CCW()
        {
            return new Vector2F(-Y, X);
        }

        public void Invert()
        {
            X = -X;
            Y = -Y;
        }

        public static double DotProduct(Vector2F a, Vector2F b)
        {
            return a.X * b.X + a.Y * b.Y;
        }

        public static double Determinant(Vector2F a, Vector2F b)
        {
            return a.X * b.Y - a.Y * b.X;
        }

        public static Vector2F operator +(Vector2F a, Vector2F b)
        {
            return new Vector2F(a.X + b.X, a.Y + b.Y);
        }
    }
}
