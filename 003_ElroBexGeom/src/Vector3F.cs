using System;
namespace ElroBex.Geom
{
    [Serializable]
    public struct Vector3F
    {
        public double X;
        public double Y;
        public double Z;

        public Vector3F(double x, double y, double z)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>The vector from one point to another.</summary>
        public Vector3F(Point3F from, Point3F to)
        {
            X = to.X - from.X;
            Y = to.Y - from.Y;
            Z = to.Z - from.Z;
        }

        public static Vector3F Undefined
        {
            get { return new Vector3F(double.NaN, double.NaN, double.NaN); }
        }

        public bool IsUndefined
        {
            get { return double.IsNaN(X) || double.IsNaN(Y) || double.IsNaN(Z); }
        }

        public double Length
        {
            get { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        }

        /// <summary>The vector scaled to length one; a zero vector gives Undefined.</summary>
        public Vector3F Unit()
        {
            double length = Length;
            if (length == 0.0)
            {
                return Undefined;
            }
            return new Vector3F(X / length, Y / length, Z / length);
        }

        public void Invert()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        public static double DotProduct(Vector3F a, Vector3F b)
        {
            return a.X * b.X + a.Y * b.Y + a.Z * b.Z;
        }

        public static Vector3F CrossProduct(Vector3F a, Vector3F b)
        {
            return new Vector3F(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
        }

        public static Vector3F operator *(Vector3F v, double f)
        {
            return new Vector3F(v.X * f, v.Y * f, v.Z * f);
        }

        public static Vector3F operator -(Vector3F a, Vector3F b)
        {
            return new Vector3F(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }
    }
}
