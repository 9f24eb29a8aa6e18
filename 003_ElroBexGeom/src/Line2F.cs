using System;
namespace ElroBex.Geom
{
    /// <summary>
    /// A segment from p1 to p2. Intersection results use the same type to carry zero, one or two
    /// points: a missing point is Point2F.Undefined, and the first found is in p1.
    /// </summary>
    [Serializable]
    public struct Line2F : BSP.IBSPItem
    {
        public Point2F p1;
        public Point2F p2;

        public Line2F(Point2F p1, Point2F p2)
        {
            this.p1 = p1;
            this.p2 = p2;
        }

        public Line2F(double x1, double y1, double x2, double y2)
        {
            p1 = new Point2F(x1, y1);
            p2 = new Point2F(x2, y2);
        }

        public static Line2F Undefined
        {
            get { return new Line2F(Point2F.Undefined, Point2F.Undefined); }
        }

        /// <summary>True when neither point is defined.</summary>
        public bool IsUndefined
        {
            get { return !AnyDefined; }
        }

        public bool AnyDefined
        {
            get { return !p1.IsUndefined || !p2.IsUndefined; }
        }

        public double Length()
        {
            return Point2F.Distance(p1, p2);
        }

        /// <summary>The distance from the point to the infinite line through p1 and p2.</summary>
        public double DistanceToLine(Point2F p)
        {
            double length = Length();
            if (length == 0.0)
            {
                return Point2F.Distance(p1, p);
            }
            return Math.Abs(Vector2F.Determinant(new Vector2F(p1, p2), new Vector2F(p1, p))) / length;
        }

        /// <summary>The point of the segment nearest to p, with its distance.</summary>
        public Point2F NearestPoint(Point2F p, ref double distance)
        {
            Vector2F d = new Vector2F(p1, p2);
            double lengthSquared = Vector2F.DotProduct(d, d);
            double t = lengthSquared == 0.0 ? 0.0 : Vector2F.DotProduct(new Vector2F(p1, p), d) / lengthSquared;
            t = Math.Max(0.0, Math.Min(1.0, t));
            Point2F nearest = new Point2F(p1.X + d.X * t, p1.Y + d.Y * t);
            distance = Point2F.Distance(nearest, p);
            return nearest;
        }

        /// <summary>
        /// The point of this segment nearest to the other segment, with the distance between them;
        /// zero where they cross. Callers pass the distance they test for as tolerance, so it must
        /// not widen the crossing test.
        /// </summary>
        public Point2F NearestPoint(Line2F line, ref double distance, double tolerance)
        {
            Line2F crossing = Intersect(this, line);
            if (crossing.AnyDefined)
            {
                distance = 0.0;
                return crossing.p1;
            }
            Point2F nearest = NearestPoint(line.p1, ref distance);
            double candidateDistance = 0.0;
            Point2F candidate = NearestPoint(line.p2, ref candidateDistance);
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            line.NearestPoint(p1, ref candidateDistance);
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = p1;
            }
            line.NearestPoint(p2, ref candidateDistance);
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = p2;
            }
            return nearest;
        }

        public static Line2F Intersect(Line2F a, Line2F b)
        {
            return Intersect(a, b, 1E-9);
        }

        /// <summary>
        /// The points where two segments meet: one crossing point, or the two ends of the shared
        /// part when they lie on one line; Undefined when they do not meet.
        /// </summary>
        public static Line2F Intersect(Line2F a, Line2F b, double tolerance)
        {
            Vector2F da = new Vector2F(a.p1, a.p2);
            Vector2F db = new Vector2F(b.p1, b.p2);
            double lengthA = da.Length;
            double lengthB = db.Length;
            double denominator = Vector2F.Determinant(da, db);
            Vector2F ab = new Vector2F(a.p1, b.p1);
            if (Math.Abs(denominator) > 1E-12 * Math.Max(1.0, lengthA * lengthB))
            {
                double ta = Vector2F.Determinant(ab, db) / denominator;
                double tb = Vector2F.Determinant(ab, da) / denominator;
                double tolA = lengthA > 0.0 ? tolerance / lengthA : 0.0;
                double tolB = lengthB > 0.0 ? tolerance / lengthB : 0.0;
                if (ta < -tolA || ta > 1.0 + tolA || tb < -tolB || tb > 1.0 + tolB)
                {
                    return Undefined;
                }
                return new Line2F(new Point2F(a.p1.X + da.X * ta, a.p1.Y + da.Y * ta), Point2F.Undefined);
            }
            // Parallel: they meet only when on one line, over the shared part.
            if (lengthA == 0.0 || a.DistanceToLine(b.p1) > tolerance || a.DistanceToLine(b.p2) > tolerance)
            {
                return Undefined;
            }
            double s1 = Vector2F.DotProduct(new Vector2F(a.p1, b.p1), da) / (lengthA * lengthA);
            double s2 = Vector2F.DotProduct(new Vector2F(a.p1, b.p2), da) / (lengthA * lengthA);
            double low = Math.Max(0.0, Math.Min(s1, s2));
            double high = Math.Min(1.0, Math.Max(s1, s2));
            double tol = tolerance / lengthA;
            if (low > high + tol)
            {
                return Undefined;
            }
            Point2F start = new Point2F(a.p1.X + da.X * low, a.p1.Y + da.Y * low);
            if (high - low <= tol)
            {
                return new Line2F(start, Point2F.Undefined);
            }
            return new Line2F(start, new Point2F(a.p1.X + da.X * high, a.p1.Y + da.Y * high));
        }

        /// <summary>Where the ray from origin along direction meets the segment, else Undefined.</summary>
        public static Point2F Intersect(Line2F line, Point2F origin, Vector2F direction)
        {
            Vector2F d = new Vector2F(line.p1, line.p2);
            double denominator = Vector2F.Determinant(d, direction);
            if (denominator == 0.0)
            {
                return Point2F.Undefined;
            }
            Vector2F w = new Vector2F(line.p1, origin);
            double t = Vector2F.Determinant(w, direction) / denominator;
            double s = Vector2F.Determinant(w, d) / denominator;
            if (t < 0.0 || t > 1.0 || s < 0.0)
            {
                return Point2F.Undefined;
            }
            return new Point2F(line.p1.X + d.X * t, line.p1.Y + d.Y * t);
        }

        /// <summary>Where the infinite lines through both segments meet; Undefined when parallel.</summary>
        public static Point2F ProjectionIntersect(Line2F a, Line2F b)
        {
            Vector2F da = new Vector2F(a.p1, a.p2);
            Vector2F db = new Vector2F(b.p1, b.p2);
            double denominator = Vector2F.Determinant(da, db);
            if (denominator == 0.0)
            {
                return Point2F.Undefined;
            }
            double t = Vector2F.Determinant(new Vector2F(a.p1, b.p1), db) / denominator;
            return new Point2F(a.p1.X + da.X * t, a.p1.Y + da.Y * t);
        }

        /// <summary>True when the segment touches the rectangle.</summary>
        public bool IsInside(Rect2F rect)
        {
            if (p1.IsInside(rect) || p2.IsInside(rect))
            {
                return true;
            }
            return Intersect(this, new Line2F(rect.P1.X, rect.P1.Y, rect.P1.X, rect.P2.Y)).AnyDefined
                || Intersect(this, new Line2F(rect.P1.X, rect.P2.Y, rect.P2.X, rect.P2.Y)).AnyDefined
                || Intersect(this, new Line2F(rect.P2.X, rect.P2.Y, rect.P2.X, rect.P1.Y)).AnyDefined
                || Intersect(this, new Line2F(rect.P2.X, rect.P1.Y, rect.P1.X, rect.P1.Y)).AnyDefined;
        }

        /// <summary>A segment encloses no area.</summary>
        public bool RegionInside(Rect2F rect)
        {
            return false;
        }
    }
}
