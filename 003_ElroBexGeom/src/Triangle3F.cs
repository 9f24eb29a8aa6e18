using System;
namespace ElroBex.Geom
{
    [Serializable]
    public struct Triangle3F : BSP.IBSPItem
    {
        public Point3F A;
        public Point3F B;
        public Point3F C;

        public Triangle3F(Point3F a, Point3F b, Point3F c)
        {
            A = a;
            B = b;
            C = c;
        }

        public double MaxZ
        {
            get { return Math.Max(A.Z, Math.Max(B.Z, C.Z)); }
        }

        public double MinZ
        {
            get { return Math.Min(A.Z, Math.Min(B.Z, C.Z)); }
        }

        /// <summary>The segment where the level plane at z cuts the triangle; Undefined when it misses.</summary>
        public Line3F GetZSlice(double z)
        {
            Line3F result = Line3F.Undefined;
            Point3F[] corners = { A, B, C };
            for (int i = 0; i < 3; i++)
            {
                Point3F a = corners[i];
                Point3F b = corners[(i + 1) % 3];
                if ((a.Z - z) * (b.Z - z) > 0.0 || a.Z == b.Z)
                {
                    continue;
                }
                Point3F p = new Line3F(a, b).ZIntercept(z);
                if (result.p1.IsUndefined)
                {
                    result.p1 = p;
                }
                else if (!Point3F.Match(result.p1, p))
                {
                    result.p2 = p;
                    return result;
                }
            }
            return Line3F.Undefined;
        }

        /// <summary>Where the line through a and b meets the triangle's plane; Undefined when parallel.</summary>
        public Point3F LinePlaneIntersection(Point3F a, Point3F b)
        {
            Vector3F normal = Vector3F.CrossProduct(new Vector3F(A, B), new Vector3F(A, C));
            Vector3F direction = new Vector3F(a, b);
            double denominator = Vector3F.DotProduct(normal, direction);
            if (denominator == 0.0)
            {
                return Point3F.Undefined;
            }
            double t = Vector3F.DotProduct(normal, new Vector3F(a, A)) / denominator;
            return a + direction * t;
        }

        public static implicit operator Triangle2F(Triangle3F t)
        {
            return new Triangle2F(t.A, t.B, t.C);
        }

        /// <summary>True when the triangle's plan view touches the rectangle.</summary>
        public bool IsInside(Rect2F rect)
        {
            if (new Line2F(A, B).IsInside(rect) || new Line2F(B, C).IsInside(rect) || new Line2F(C, A).IsInside(rect))
            {
                return true;
            }
            return RegionInside(rect);
        }

        /// <summary>True when the rectangle lies within the triangle's plan view.</summary>
        public bool RegionInside(Rect2F rect)
        {
            Triangle2F flat = this;
            double param = 0.0;
            return flat.PointInTriangle(rect.P1, true, 0.0, ref param)
                && flat.PointInTriangle(rect.P2, true, 0.0, ref param)
                && flat.PointInTriangle(new Point2F(rect.P1.X, rect.P2.Y), true, 0.0, ref param)
                && flat.PointInTriangle(new Point2F(rect.P2.X, rect.P1.Y), true, 0.0, ref param);
        }
    }
}
