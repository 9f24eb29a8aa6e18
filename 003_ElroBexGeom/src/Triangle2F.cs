using System;
namespace ElroBex.Geom
{
    [Serializable]
    public struct Triangle2F
    {
        public Point2F A;
        public Point2F B;
        public Point2F C;

        public Triangle2F(Point2F a, Point2F b, Point2F c)
        {
            A = a;
            B = b;
            C = c;
        }

        /// <summary>
        /// True when the point lies inside; with inclusive, points within the tolerance of an edge
        /// count too. param receives the smallest barycentric weight of the point.
        /// </summary>
        public bool PointInTriangle(Point2F p, bool inclusive, double tolerance, ref double param)
        {
            double area = Vector2F.Determinant(new Vector2F(A, B), new Vector2F(A, C));
            if (area == 0.0)
            {
                return false;
            }
            double wa = Vector2F.Determinant(new Vector2F(B, C), new Vector2F(B, p)) / area;
            double wb = Vector2F.Determinant(new Vector2F(C, A), new Vector2F(C, p)) / area;
            double wc = Vector2F.Determinant(new Vector2F(A, B), new Vector2F(A, p)) / area;
            param = Math.Min(wa, Math.Min(wb, wc));
            if (inclusive)
            {
                return param >= -tolerance;
            }
            return param > tolerance;
        }

        /// <summary>True when the point lies strictly inside.</summary>
        public bool PointInTriangleNew(Point2F p)
        {
            double d1 = Vector2F.Determinant(new Vector2F(A, B), new Vector2F(A, p));
            double d2 = Vector2F.Determinant(new Vector2F(B, C), new Vector2F(B, p));
            double d3 = Vector2F.Determinant(new Vector2F(C, A), new Vector2F(C, p));
            return (d1 > 0.0 && d2 > 0.0 && d3 > 0.0) || (d1 < 0.0 && d2 < 0.0 && d3 < 0.0);
        }
    }
}
