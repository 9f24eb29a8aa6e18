using System;
namespace ElroBex.Geom
{
    /// <summary>
    /// A full circle. Its intersections come back as a Line2F holding zero, one or two points,
    /// the first found in p1 and a missing one as Point2F.Undefined.
    /// </summary>
    [Serializable]
    public struct Circle2F
    {
        public Point2F Center;
        public double Radius;

        public Circle2F(Point2F center, double radius)
        {
            Center = center;
            Radius = radius;
        }

        public Line2F CircleIntersect(Circle2F circle, double tolerance)
        {
            double d = Point2F.Distance(Center, circle.Center);
            if (d <= tolerance || d > Radius + circle.Radius + tolerance || d < Math.Abs(Radius - circle.Radius) - tolerance)
            {
                return Line2F.Undefined;
            }
            double a = (Radius * Radius - circle.Radius * circle.Radius + d * d) / (2.0 * d);
            double h2 = Radius * Radius - a * a;
            double ux = (circle.Center.X - Center.X) / d;
            double uy = (circle.Center.Y - Center.Y) / d;
            Point2F foot = new Point2F(Center.X + ux * a, Center.Y + uy * a);
            if (h2 <= tolerance * tolerance)
            {
                return new Line2F(foot, Point2F.Undefined);
            }
            double h = Math.Sqrt(h2);
            return new Line2F(new Point2F(foot.X - uy * h, foot.Y + ux * h), new Point2F(foot.X + uy * h, foot.Y - ux * h));
        }

        /// <summary>Where the segment meets the circle.</summary>
        public Line2F LineIntersect(Line2F line, double tolerance)
        {
            return Intersect(line, tolerance, false);
        }

        /// <summary>Where the ray from line.p1 through line.p2 meets the circle.</summary>
        public Line2F RayIntersect(Line2F line, double tolerance)
        {
            return Intersect(line, tolerance, true);
        }

        private Line2F Intersect(Line2F line, double tolerance, bool ray)
        {
            Vector2F d = new Vector2F(line.p1, line.p2);
            double length = d.Length;
            if (length == 0.0)
            {
                return Line2F.Undefined;
            }
            Vector2F u = new Vector2F(d.X / length, d.Y / length);
            Vector2F w = new Vector2F(Center, line.p1);
            // Distance s along the line from p1: s^2 + 2bs + c = 0
            double b = Vector2F.DotProduct(w, u);
            double c = Vector2F.DotProduct(w, w) - Radius * Radius;
            double distanceToLine = Math.Abs(Vector2F.Determinant(u, w));
            if (distanceToLine > Radius + tolerance)
            {
                return Line2F.Undefined;
            }
            double discriminant = Math.Max(0.0, b * b - c);
            double root = Math.Sqrt(discriminant);
            double[] found = distanceToLine >= Radius - tolerance && root <= tolerance ? new[] { -b } : new[] { -b - root, -b + root };
            Line2F result = Line2F.Undefined;
            foreach (double s in found)
            {
                if (s < -tolerance || (!ray && s > length + tolerance))
                {
                    continue;
                }
                Point2F p = new Point2F(line.p1.X + u.X * s, line.p1.Y + u.Y * s);
                if (result.p1.IsUndefined)
                {
                    result.p1 = p;
                }
                else
                {
                    result.p2 = p;
                }
            }
            return result;
        }
    }
}
