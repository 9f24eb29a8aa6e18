/*
 * Represents a circular arc by a center, a start point P1, an end point P2 and a turning
 * direction, and recomputes radius, start angle and signed sweep from those points on every
 * access. Start, Sweep and the constructors work in degrees, while SweepDiff and _CalcPolyArcSweep
 * return radians. VectorInsideArc is the shared angular test behind the intersection, distance and
 * nearest-point methods: they solve against the full circle first, then drop points whose
 * direction from Center falls outside the arc. Intersection results come back as a Line2F holding
 * up to two points, with Point2F.Undefined marking a missing one.
 */
using System;
using System.Runtime.CompilerServices;
namespace ElroBex.Geom
{
    /// <summary>
    /// Being a struct, the mutating members (RadiusOffset, Invert) change only the copy they are
    /// called on, so a copy read from a collection or property must be written back.
    /// </summary>
    [Serializable]
    public struct Arc2F : BSP.IBSPItem
    {
        /// <summary>
        /// Circle center; every angle below is measured around it.
        /// </summary>
        public Point2F Center;
        /// <summary>
        /// Start point; its direction from Center gives Start.
        /// </summary>
        public Point2F P1;
        /// <summary>
        /// End point; nothing requires it to sit at exactly the same distance from Center as P1.
        /// </summary>
        public Point2F P2;
        /// <summary>
        /// Only the sign of the underlying value is used: Sweep and VectorInsideArc compare it with
        /// signs of angle differences and determinants. Constructors taking a sweep store
        /// Math.Sign(sweep), so a zero sweep stores 0.
        /// </summary>
        public RotationDirection Direction;
        public double Radius
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The two endpoint distances are averaged so one slightly off-circle endpoint does
                // not bias the result; distances 4.9 and 5.1 give 5.0.
                double distance1 = this.Center.DistanceTo(this.P1);
                double distance2 = this.Center.DistanceTo(this.P2);
                return (distance1 + distance2) / 2.0;
            }
        }
        public double Start
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Angle of P1 around Center in degrees, within (-180, 180] as Atan2 gives it; P1
                // two units straight above Center gives 90.
                return System.Math.Atan2(this.P1.Y - this.Center.Y, this.P1.X - this.Center.X) / System.Math.PI * 180.0;
            }
        }
        public double Sweep
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Raw difference of the end and start angles in radians, within (-2π, 2π); its
                // sign does not yet have to match Direction.
                double angle = System.Math.Atan2(this.P2.Y - this.Center.Y, this.P2.X - this.Center.X) - System.Math.Atan2(this.P1.Y - this.Center.Y, this.P1.X - this.Center.X);
                if (double.IsNaN(angle))
                {
                    return double.NaN;
                }
                // When the raw difference turns against Direction, the arc is taken the other way
                // round the circle. With Center at the origin, P1 (1,0) and P2 (0,1) the raw angle
                // is π/2: a positive Direction gives 90, a negative one gives -(2π - π/2), i.e.
                // -270. A zero raw angle with a nonzero Direction also lands here and yields a
                // full ±360.
                if (System.Math.Sign(angle) != System.Math.Sign((sbyte)this.Direction))
                {
                    angle = System.Math.Sign((sbyte)this.Direction) * (6.2831853071795862 - System.Math.Abs(angle));
                }
                return angle / System.Math.PI * 180.0;
            }
        }
        /// <summary>
        /// Places P1 at start degrees and P2 at start + sweep degrees on the circle. Only the end
        /// position and the sweep's sign are kept, so a sweep of 450 later reads back through Sweep
        /// as 90.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Arc2F(Point2F center, double radius, double start, double sweep)
        {
            this.Center = center;
            this.P1 = new Point2F(System.Math.Cos(start / 180.0 * System.Math.PI) * radius + this.Center.X, System.Math.Sin(start / 180.0 * System.Math.PI) * radius + this.Center.Y);
            this.P2 = new Point2F(System.Math.Cos((start + sweep) / 180.0 * System.Math.PI) * radius + this.Center.X, System.Math.Sin((start + sweep) / 180.0 * System.Math.PI) * radius + this.Center.Y);
            this.Direction = (RotationDirection)System.Math.Sign(sweep);
        }
        /// <summary>
        /// Stores the parts as given; no check ties P1 and P2 to the same radius.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Arc2F(Point2F center, Point2F p1, Point2F p2, RotationDirection dir)
        {
            this.Center = center;
            this.P1 = p1;
            this.P2 = p2;
            this.Direction = dir;
        }
        /// <summary>
        /// Builds the arc from its chord and a signed sweep in degrees, deriving radius and center.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Arc2F(Point2F p1, Point2F p2, double sweep)
        {
            this.P1 = p1;
            this.P2 = p2;
            this.Direction = (RotationDirection)System.Math.Sign(sweep);
            double sweepAngle = System.Math.Abs(sweep / 180.0 * System.Math.PI);
            // Chord and radius relate by chord = 2·r·sin(θ/2). For p1 (0,0), p2 (2,0) and sweep
            // 90, θ = π/2 and the radius is 2 / (2·sin(π/4)) ≈ 1.414.
            double radius = p1.DistanceTo(p2) / (2.0 * System.Math.Sin(sweepAngle / 2.0));
            // Seen from P1, the center lies along the chord direction turned by the base angle (π
            // - θ)/2 of the isosceles triangle P1-Center-P2, toward the side set by the sweep's
            // sign. In the example that is 0 + π/4, so Center = (1, 1); a sweep of 180 turns by 0
            // and puts Center at the chord midpoint (1, 0).
            double centerAngle = System.Math.Atan2(this.P2.Y - this.P1.Y, this.P2.X - this.P1.X) + System.Math.Sign(sweep) * (System.Math.PI - sweepAngle) / 2.0;
            if (centerAngle > 6.2831853071795862)
            {
                centerAngle -= 6.2831853071795862;
            }
            this.Center.X = this.P1.X + radius * System.Math.Cos(centerAngle);
            this.Center.Y = this.P1.Y + radius * System.Math.Sin(centerAngle);
        }
        /// <summary>
        /// Sentinel arc with every point undefined and Direction Unknown.
        /// </summary>
        public static Arc2F Undefined
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Arc2F(Point2F.Undefined, Point2F.Undefined, Point2F.Undefined, RotationDirection.Unknown);
            }
        }
        /// <summary>
        /// Builds the arc from p1 to p2 passing through pmid. Only distances from p1 are used, so
        /// the computation relies on pmid being the arc's middle, equally far from both ends.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Arc2F GetArcFromMidpoint(Point2F p1, Point2F p2, Point2F pmid)
        {
            double midDistance = p1.DistanceTo(pmid);
            double chord = p1.DistanceTo(p2);
            // A chord exactly twice the p1-pmid distance gives Acos(1) = 0: pmid then sits at the
            // chord's middle and the points are collinear, so no arc is defined.
            if (System.Math.Acos(chord / (2.0 * midDistance)) == 0.0)
            {
                return Arc2F.Undefined;
            }
            // Height is the distance from pmid to the chord's midpoint.
            double height = System.Math.Sqrt(midDistance * midDistance - chord * chord / 4.0);
            // (m² - 2h²)/m² equals cos 2α, with α the angle at p1 between the chord and p1→pmid;
            // the full sweep is 4α. For p1 (0,0), p2 (2,0), pmid (1,1): m² = 2, h = 1, the ratio
            // is 0, Acos gives π/2 and the sweep is π, a semicircle.
            double sweepAngle = 2.0 * System.Math.Acos((midDistance * midDistance - 2.0 * height * height) / (midDistance * midDistance));
            // The side of the chord on which pmid lies sets the sweep's sign.
            sweepAngle *= System.Math.Sign(Vector2F.Determinant(new Vector2F(p1, pmid), new Vector2F(p1, p2)));
            // The chord-and-sweep constructor expects degrees.
            return new Arc2F(p1, p2, sweepAngle / System.Math.PI * 180.0);
        }
        /// <summary>
        /// Returns the signed sweep in radians for the arc through p1, pmid and p2. Returns 0 when
        /// pmid is at or very near the chord's middle, or when the chord exceeds twice the p1-pmid
        /// distance and Acos yields NaN.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double _CalcPolyArcSweep(Point2F p1, Point2F p2, Point2F pmid)
        {
            double midDistance = p1.DistanceTo(pmid);
            double chord = p1.DistanceTo(p2);
            double halfAngle = System.Math.Acos(chord / (2.0 * midDistance));
            if (halfAngle == 0.0 || double.IsNaN(halfAngle) || System.Math.Abs(halfAngle) < 1E-08)
            {
                return 0.0;
            }
            double height = System.Math.Sqrt(midDistance * midDistance - chord * chord / 4.0);
            // Circle radius from chord and height: r = (h² + c²/4)/(2h), which equals m²/(2h).
            double radius = (height * height + chord * chord / 4.0) / (2.0 * height);
            // Law of cosines for the chord, c² = 2r²(1 - cos θ); Acos keeps the magnitude within
            // [0, π]. In the semicircle example r = 1 and c = 2, the argument is -1 and the result
            // is ±π.
            return System.Math.Acos(1.0 - (chord * chord) / (2.0 * radius * radius)) * System.Math.Sign(Vector2F.Determinant(new Vector2F(p1, pmid), new Vector2F(p1, p2)));
        }
        /// <summary>
        /// Moves both endpoints radially by delta while Center stays, so Radius changes by delta:
        /// radius 5 with delta -2 gives 3. Returns false and changes nothing when P1's distance
        /// plus delta would be zero or less, e.g. radius 5 with delta -5.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RadiusOffset(double delta)
        {
            double dx = this.P1.X - this.Center.X;
            double dy = this.P1.Y - this.Center.Y;
            double length = System.Math.Sqrt(dx * dx + dy * dy);
            if (length + delta <= 0.0)
            {
                return false;
            }
            // An endpoint on the center has no radial direction and is left where it is, which
            // also avoids dividing by zero.
            if (length != 0.0)
            {
                this.P1.X = this.P1.X + delta * dx / length;
                this.P1.Y = this.P1.Y + delta * dy / length;
            }
            dx = this.P2.X - this.Center.X;
            dy = this.P2.Y - this.Center.Y;
            length = System.Math.Sqrt(dx * dx + dy * dy);
            if (length != 0.0)
            {
                this.P2.X = this.P2.X + delta * dx / length;
                this.P2.Y = this.P2.Y + delta * dy / length;
            }
            return true;
        }
        /// <summary>
        /// Tests an angle in degrees against the span from Start to Start + Sweep; the tolerance
        /// widens only the far end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool AngleWithinArc(double angle, double tolerance)
        {
            if (double.IsNaN(angle))
            {
                return false;
            }
            // Start and Sweep are recomputed from the points on each access, including every loop
            // test below.
            double end = this.Start + this.Sweep;
            if (this.Sweep < 0.0)
            {
                while (end > this.Start)
                {
                    end -= 360.0;
                }
                // Shifts the angle by whole turns into (Start - 360, Start] so it can be compared
                // with an end that lies below Start.
                for (; angle > this.Start; angle -= 360.0)
                {
                }
                if (angle + tolerance < end)
                {
                    return false;
                }
            }
            else
            {
                while (end < this.Start)
                {
                    end += 360.0;
                }
                // Brings the angle into [Start, Start + 360). With Start 30 and Sweep 90, an angle
                // of -300 becomes 60 and is accepted; 130 fails with tolerance 5 (125 > 120) but
                // passes with tolerance 15.
                for (; angle < this.Start; angle += 360.0)
                {
                }
                if (angle - tolerance > end)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Intersects the whole circle with the other circle, then clears each point whose
        /// direction from Center lies outside this arc. A cleared p1 is not replaced by p2 here, so
        /// p1 can be undefined while p2 is defined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2F CircleIntersect(Circle2F circle, double tolerance)
        {
            Circle2F fullCircle = new Circle2F(this.Center, this.Radius);
            Line2F result = fullCircle.CircleIntersect(circle, tolerance);
            // No intersection with the full circle means none with the arc.
            if (result.IsUndefined)
            {
                return result;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, result.p1)))
            {
                result.p1 = Point2F.Undefined;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, result.p2)))
            {
                result.p2 = Point2F.Undefined;
            }
            return result;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2F CircleIntersect(Circle2F circle)
        {
            return this.CircleIntersect(circle, 1E-08);
        }
        /// <summary>
        /// Returns the arc's intersections with the line, holding a single hit in p1 after the
        /// circle path.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2F LineIntersect(Line2F line, double tolerance)
        {
            double length = line.Length();
            // A zero-length line or a zero radius gives no usable intersection, and the ratio test
            // below would divide by zero.
            if (length == 0.0)
            {
                return Line2F.Undefined;
            }
            if (this.Radius == 0.0)
            {
                return Line2F.Undefined;
            }
            // A line short compared with the radius, together with an arc sweeping under 0.00017
            // degrees, is handled by intersecting the line with the chord P1-P2 instead.
            if (length / this.Radius < tolerance && System.Math.Abs(this.Sweep) < 0.00017)
            {
                return Line2F.Intersect(line, new Line2F(this.P1, this.P2), tolerance);
            }
            Circle2F fullCircle = new Circle2F(this.Center, this.Radius);
            Line2F result = fullCircle.LineIntersect(line, tolerance);
            // Only when both points are missing does it return early; a single found point still
            // goes through the arc filter.
            if (result.p1.IsUndefined && result.p2.IsUndefined)
            {
                return result;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, result.p1)))
            {
                result.p1 = Point2F.Undefined;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, result.p2)))
            {
                result.p2 = Point2F.Undefined;
            }
            // Compacts so a lone hit sits in p1, which the NearestPoint overloads read.
            if (result.p1.IsUndefined && !result.p2.IsUndefined)
            {
                result.p1 = result.p2;
                result.p2 = Point2F.Undefined;
            }
            return result;
        }
        /// <summary>
        /// Follows the same steps as LineIntersect but uses the circle's ray intersection, and
        /// allows the chord shortcut for sweeps under 0.01 degrees.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2F RayIntersect(Line2F line, double tolerance)
        {
            double length = line.Length();
            if (length == 0.0)
            {
                return Line2F.Undefined;
            }
            if (this.Radius == 0.0)
            {
                return Line2F.Undefined;
            }
            if (length / this.Radius < tolerance && System.Math.Abs(this.Sweep) < 0.01)
            {
                return Line2F.Intersect(line, new Line2F(this.P1, this.P2), tolerance);
            }
            Circle2F fullCircle = new Circle2F(this.Center, this.Radius);
            Line2F result = fullCircle.RayIntersect(line, tolerance);
            if (result.p1.IsUndefined && result.p2.IsUndefined)
            {
                return result;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, result.p1)))
            {
                result.p1 = Point2F.Undefined;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, result.p2)))
            {
                result.p2 = Point2F.Undefined;
            }
            if (result.p1.IsUndefined && !result.p2.IsUndefined)
            {
                result.p1 = result.p2;
                result.p2 = Point2F.Undefined;
            }
            return result;
        }
        /// <summary>
        /// Returns up to two points shared by this arc and the other arc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2F ArcIntersect(Arc2F arc, double tolerance)
        {
            Point2F start = this.P1;
            Point2F end = this.P2;
            if (start.IsUndefined || end.IsUndefined)
            {
                return Line2F.Undefined;
            }
            // Concentric arcs: differing radii never meet, while equal radii overlap along a
            // shared span, reported through the endpoints of each arc that lie inside the other.
            if (Point2F.Match(this.Center, arc.Center))
            {
                if (System.Math.Abs(this.Radius - arc.Radius) > tolerance)
                {
                    return Line2F.Undefined;
                }
                Line2F result = Line2F.Undefined;
                // The first endpoint found fills p1; any later one that differs from p1 overwrites
                // p2, so with more than two candidates the last wins. For this arc 0°–90° and the
                // other 45°–135° on one circle, both turning positively, this P2 (90°) fills p1
                // and the other's P1 (45°) fills p2, the ends of the overlap.
                if (arc.VectorInsideArc(new Vector2F(this.Center, this.P1)))
                {
                    result.p1 = this.P1;
                }
                if (arc.VectorInsideArc(new Vector2F(this.Center, this.P2)))
                {
                    if (result.p1.IsUndefined)
                    {
                        result.p1 = this.P2;
                    }
                    else if (!Point2F.Match(result.p1, this.P2))
                    {
                        result.p2 = this.P2;
                    }
                }
                if (this.VectorInsideArc(new Vector2F(arc.Center, arc.P1)))
                {
                    if (result.p1.IsUndefined)
                    {
                        result.p1 = arc.P1;
                    }
                    else if (!Point2F.Match(result.p1, arc.P1))
                    {
                        result.p2 = arc.P1;
                    }
                }
                if (this.VectorInsideArc(new Vector2F(arc.Center, arc.P2)))
                {
                    if (result.p1.IsUndefined)
                    {
                        result.p1 = arc.P2;
                    }
                    else if (!Point2F.Match(result.p1, arc.P2))
                    {
                        result.p2 = arc.P2;
                    }
                }
                return result;
            }
            // Non-concentric case: intersect the full circles, then keep only points inside both
            // arcs, filtering against this arc first and the other arc second.
            Circle2F thisCircle = new Circle2F(this.Center, this.Radius);
            Circle2F circle = new Circle2F(arc.Center, arc.Radius);
            Line2F intersections = thisCircle.CircleIntersect(circle, tolerance);
            if (!this.VectorInsideArc(new Vector2F(this.Center, intersections.p1)))
            {
                intersections.p1 = Point2F.Undefined;
            }
            if (!this.VectorInsideArc(new Vector2F(this.Center, intersections.p2)))
            {
                intersections.p2 = Point2F.Undefined;
            }
            start = arc.P1;
            end = arc.P2;
            if (start.IsUndefined || end.IsUndefined)
            {
                return Line2F.Undefined;
            }
            if (!arc.VectorInsideArc(new Vector2F(arc.Center, intersections.p1)))
            {
                intersections.p1 = Point2F.Undefined;
            }
            if (!arc.VectorInsideArc(new Vector2F(arc.Center, intersections.p2)))
            {
                intersections.p2 = Point2F.Undefined;
            }
            // Compacts so a lone hit sits in p1.
            if (intersections.p1.IsUndefined && !intersections.p2.IsUndefined)
            {
                intersections.p1 = intersections.p2;
                intersections.p2 = Point2F.Undefined;
            }
            return intersections;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Line2F ArcIntersect(Arc2F arc)
        {
            return this.ArcIntersect(arc, 1E-08);
        }
        /// <summary>
        /// Inside the arc's angular span the distance is radial; outside it is the distance to the
        /// nearer endpoint. Around an origin center with radius 2 and a +90 sweep from (2,0), the
        /// point (3,3) lies at 45° and gives 4.243 - 2 = 2.243, while (0,-3) lies outside and gives
        /// its distance to (2,0), about 3.606.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double DistanceToPoint(Point2F p)
        {
            Vector2F v = new Vector2F(this.Center, p);
            if (!this.VectorInsideArc(v))
            {
                return System.Math.Min(p.DistanceTo(this.P1), p.DistanceTo(this.P2));
            }
            return System.Math.Abs(this.Radius - v.Length);
        }
        /// <summary>
        /// Unit tangent at P1 pointing along the arc's travel: the radius angle plus 90°, reversed
        /// for a negative sweep. A zero Sweep gives a zero vector, and a NaN Sweep makes Math.Sign
        /// throw.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2F P1Tangent()
        {
            double angle = this.Start / 180.0 * System.Math.PI + 1.5707963267948966;
            return new Vector2F(System.Math.Cos(angle) * System.Math.Sign(this.Sweep), System.Math.Sin(angle) * System.Math.Sign(this.Sweep));
        }
        /// <summary>
        /// Tangent at the end angle Start + Sweep, turned +90° for a positive sweep and -90°
        /// otherwise, so it also points along travel; a zero sweep takes the -90° branch and still
        /// gives a unit vector.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vector2F P2Tangent()
        {
            double startAngle = this.Start / 180.0 * System.Math.PI;
            double sweepAngle = this.Sweep / 180.0 * System.Math.PI;
            if (this.Sweep > 0.0)
            {
                return new Vector2F(System.Math.Cos(startAngle + sweepAngle + 1.5707963267948966), System.Math.Sin(startAngle + sweepAngle + 1.5707963267948966));
            }
            return new Vector2F(System.Math.Cos(startAngle + sweepAngle - 1.5707963267948966), System.Math.Sin(startAngle + sweepAngle - 1.5707963267948966));
        }
        /// <summary>
        /// Polyline bulge, tan(sweep/4), signed like the sweep: 180 gives 1, 90 gives about 0.414.
        /// </summary>
        public double Bulge
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return System.Math.Tan(this.Sweep / 180.0 * System.Math.PI / 4.0);
            }
        }
        /// <summary>
        /// Flips only Direction while P1 and P2 stay, so the arc becomes the complementary part of
        /// the circle: a sweep of 90 reads back as -270. Any value other than CCW, including
        /// Unknown, becomes CCW.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Invert()
        {
            this.Direction = ((this.Direction == RotationDirection.CCW) ? RotationDirection.CW : RotationDirection.CCW);
        }
        /// <summary>
        /// Splits into P1→p and p→P2 with the same center and direction. p is not projected onto
        /// the circle, so an off-circle p shifts each half's averaged Radius.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Arc2F[] SplitAtPoint(Point2F p)
        {
            Arc2F item = new Arc2F(this.Center, this.P1, p, this.Direction);
            Arc2F item2 = new Arc2F(this.Center, p, this.P2, this.Direction);
            return new Arc2F[]
            {
                item,
                item2
            };
        }
        /// <summary>
        /// Point at Radius halfway through the sweep; with an origin center, radius 2, start 0 and
        /// sweep 90 it is (1.414, 1.414).
        /// </summary>
        public Point2F Midpoint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return new Point2F(System.Math.Cos((this.Start + this.Sweep / 2.0) / 180.0 * System.Math.PI) * this.Radius + this.Center.X, System.Math.Sin((this.Start + this.Sweep / 2.0) / 180.0 * System.Math.PI) * this.Radius + this.Center.Y);
            }
        }
        /// <summary>
        /// Arc length: |Sweep| in radians times Radius, with a NaN result reported as 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double GetPerimeter()
        {
            double perimeter = System.Math.Abs(this.Sweep) / 180.0 * System.Math.PI * this.Radius;
            if (double.IsNaN(perimeter))
            {
                return 0.0;
            }
            return perimeter;
        }
        /// <summary>
        /// Signed angle in radians from P1 to p, measured the way the arc turns: in [0, 2π) for a
        /// sweep of zero or more, in (-2π, 0] otherwise. With P1 at angle 0 and p at 90°, it is π/2
        /// for a positive sweep and -3π/2 for a negative one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public double SweepDiff(Point2F p)
        {
            double startAngle = this.Start / 180.0 * System.Math.PI;
            double pointAngle = System.Math.Atan2(p.Y - this.Center.Y, p.X - this.Center.X);
            while (startAngle > 6.2831853071795862)
            {
                startAngle -= 6.2831853071795862;
            }
            while (startAngle < 0.0)
            {
                startAngle += 6.2831853071795862;
            }
            while (pointAngle > 6.2831853071795862)
            {
                pointAngle -= 6.2831853071795862;
            }
            while (pointAngle < 0.0)
            {
                pointAngle += 6.2831853071795862;
            }
            double diff = pointAngle - startAngle;
            if (this.Sweep >= 0.0)
            {
                if (diff < 0.0)
                {
                    diff = 6.2831853071795862 + diff;
                }
            }
            else if (diff > 0.0)
            {
                diff -= 6.2831853071795862;
            }
            return diff;
        }
        /// <summary>
        /// Samples the arc as points with z = 0, spaced so each chord stays within tolerance of the
        /// circle; returns null for a zero radius.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3FArray RenderToPoints(double tolerance)
        {
            double radius = this.Radius;
            if (radius == 0.0)
            {
                return null;
            }
            Point3FArray result = null;
            double startAngle = this.Start / 180.0 * System.Math.PI;
            double sweepAngle = this.Sweep / 180.0 * System.Math.PI;
            // Step is the angle whose cosine is (r - tol)/r, where r(1 - cos) reaches tol; a chord
            // spanning one step deviates from the arc by r(1 - cos(step/2)), which stays under
            // tol. When tolerance reaches the radius, the whole sweep becomes one step.
            double ratio = (radius - tolerance) / radius;
            double step = 0.0;
            if (ratio <= 0.0)
            {
                step = sweepAngle;
            }
            else
            {
                step = System.Math.Acos(ratio);
                if (sweepAngle < 0.0)
                {
                    step = -step;
                }
            }
            // The point count is floor(|sweep/step|) + 2. For r = 10, tol = 0.1 and a 90° sweep,
            // step ≈ 0.1415 rad and 1.5708/0.1415 ≈ 11.1, so 13 points.
            int count = (int)System.Math.Abs(sweepAngle / step) + 2;
            result = new Point3FArray(count);
            int index = 0;
            double angle = startAngle;
            while (index < count - 1)
            {
                result[index] = new Point3F(this.Center.X + this.Radius * System.Math.Cos(angle), this.Center.Y + this.Radius * System.Math.Sin(angle), 0.0);
                index++;
                angle += step;
            }
            // The last point sits at the exact end angle, so the stepped points never leave the
            // end short; in the example the twelfth stepped point is at about 1.557 rad and the
            // final one at 1.5708.
            result[count - 1] = new Point3F(this.Center.X + this.Radius * System.Math.Cos(startAngle + sweepAngle), this.Center.Y + this.Radius * System.Math.Sin(startAngle + sweepAngle), 0.0);
            return result;
        }
        /// <summary>
        /// Picks Left or Right from Direction's sign and whether the chord runs upward: a positive
        /// Direction with P1 below P2 gives Right, and reversing which endpoint is higher flips the
        /// answer. A chord horizontal within 1e-8 gives Unknown; a zero Direction gives Left.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArcBulgeDirection GetBulgeDirectionLeftRight()
        {
            int direction = (int)this.Direction;
            double threshold = 1E-08;
            if (System.Math.Abs(this.P1.Y - this.P2.Y) < threshold)
            {
                return ArcBulgeDirection.Unknown;
            }
            if (!(this.P1.Y < this.P2.Y))
            {
                direction = -direction;
            }
            if (direction > 0)
            {
                return ArcBulgeDirection.Right;
            }
            return ArcBulgeDirection.Left;
        }
        /// <summary>
        /// Same rule on the X axis: a positive Direction with P1 left of P2 gives Down, and a chord
        /// vertical within 1e-8 gives Unknown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ArcBulgeDirection GetBulgeDirectionUpDown()
        {
            int direction = (int)this.Direction;
            double threshold = 1E-08;
            if (System.Math.Abs(this.P1.X - this.P2.X) < threshold)
            {
                return ArcBulgeDirection.Unknown;
            }
            if (!(this.P1.X < this.P2.X))
            {
                direction = -direction;
            }
            if (direction > 0)
            {
                return ArcBulgeDirection.Down;
            }
            return ArcBulgeDirection.Up;
        }
        /// <summary>
        /// min and max are overwritten with the endpoints' box, not merged with the caller's
        /// values, and then pushed out to Center ± Radius on each axis direction the arc passes
        /// through.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GetExtrema(ref Point2F min, ref Point2F max)
        {
            max.X = System.Math.Max(this.P1.X, this.P2.X);
            max.Y = System.Math.Max(this.P1.Y, this.P2.Y);
            min.X = System.Math.Min(this.P1.X, this.P2.X);
            min.Y = System.Math.Min(this.P1.Y, this.P2.Y);
            double start = this.Start;
            double sweep = this.Sweep;
            double radius = this.Radius;
            double startAngle;
            // Start from Atan2 lies in (-180, 180], so one turn brings it into [0, 360) for the
            // crossing tests.
            for (startAngle = start; startAngle < 0.0; startAngle += 360.0)
            {
            }
            // For a positive sweep each test asks whether the arc passes the axis angle 0/360,
            // 180, 90 or 270, the second form covering a crossing after wrapping past 360. Start
            // 45 with sweep 90 passes only 90, so only max.Y becomes Center.Y + Radius.
            if (sweep > 0.0)
            {
                if (sweep > 360.0 - startAngle)
                {
                    max.X = this.Center.X + radius;
                }
                if ((startAngle < 180.0 && sweep > 180.0 - startAngle) || (startAngle > 180.0 && sweep > 540.0 - startAngle))
                {
                    min.X = this.Center.X - radius;
                }
                if ((startAngle < 90.0 && sweep > 90.0 - startAngle) || (startAngle > 90.0 && sweep > 450.0 - startAngle))
                {
                    max.Y = this.Center.Y + radius;
                }
                if ((startAngle < 270.0 && sweep > 270.0 - startAngle) || (startAngle > 270.0 && sweep > 630.0 - startAngle))
                {
                    min.Y = this.Center.Y - radius;
                    return;
                }
            }
            else
            {
                // Negative sweeps mirror the tests going downward; start 10 with sweep -30 passes
                // 0, so max.X becomes Center.X + Radius.
                if (sweep < -startAngle)
                {
                    max.X = this.Center.X + radius;
                }
                if ((startAngle < 180.0 && sweep < -180.0 - startAngle) || (startAngle > 180.0 && sweep < 180.0 - startAngle))
                {
                    min.X = this.Center.X - radius;
                }
                if ((startAngle < 90.0 && sweep < -270.0 - startAngle) || (startAngle > 90.0 && sweep < 90.0 - startAngle))
                {
                    max.Y = this.Center.Y + radius;
                }
                if ((startAngle < 270.0 && sweep < -90.0 - startAngle) || (startAngle > 270.0 && sweep < 270.0 - startAngle))
                {
                    min.Y = this.Center.Y - radius;
                }
            }
        }
        /// <summary>
        /// Returns the arc point nearest p and writes its distance to the ref parameter: the nearer
        /// endpoint, unless p's radial projection is closer and falls inside the span. An endpoint
        /// within 1e-8 of p is returned at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2F NearestPoint(Point2F p, ref double distance)
        {
            Point2F nearest = this.P1;
            distance = Point2F.Distance(this.P1, p);
            if (distance < 1E-08)
            {
                return this.P1;
            }
            double endDistance = Point2F.Distance(this.P2, p);
            if (endDistance < 1E-08)
            {
                distance = endDistance;
                return this.P2;
            }
            if (endDistance < distance)
            {
                distance = endDistance;
                nearest = this.P2;
            }
            // Sweeps of 1e-5 degrees or less are treated as points, so only endpoints count.
            if (System.Math.Abs(this.Sweep) > 1E-05)
            {
                Vector2F v = new Vector2F(this.Center, p);
                double radialDistance = System.Math.Abs(this.Radius - v.Length);
                // For sweeps under 0.004 degrees the radial candidate carries a 1e-5 penalty, so
                // on nearly flat arcs an endpoint wins near-ties.
                if (System.Math.Abs(this.Sweep) < 0.004)
                {
                    radialDistance += 1E-05;
                }
                if (System.Math.Abs(radialDistance) < distance && this.VectorInsideArc(v))
                {
                    // p's angle around Center is carried out to Radius to get the projected point.
                    double angle = System.Math.Atan2(v.Y, v.X);
                    distance = radialDistance;
                    nearest.X = this.Center.X + this.Radius * System.Math.Cos(angle);
                    nearest.Y = this.Center.Y + this.Radius * System.Math.Sin(angle);
                }
            }
            return nearest;
        }
        /// <summary>
        /// Returns a closest point between arc and line, writing the gap to distance; zero and the
        /// first hit when they intersect. Candidates from P1 and P2 lie on the line, those from the
        /// line's ends and the final projection lie on the arc, so the result may sit on either
        /// curve. The first candidate under tolerance is returned at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2F NearestPoint(Line2F line, ref double distance, double tolerance)
        {
            Line2F intersections = this.LineIntersect(line, 1E-08);
            if (intersections.AnyDefined)
            {
                distance = 0.0;
                return intersections.p1;
            }
            double candidateDistance = double.MaxValue;
            Point2F nearest = line.NearestPoint(this.P1, ref distance);
            if (distance < tolerance)
            {
                return nearest;
            }
            Point2F candidate = line.NearestPoint(this.P2, ref candidateDistance);
            if (candidateDistance < tolerance)
            {
                distance = candidateDistance;
                return candidate;
            }
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            candidate = this.NearestPoint(line.p1, ref candidateDistance);
            if (candidateDistance < tolerance)
            {
                distance = candidateDistance;
                return candidate;
            }
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            candidate = this.NearestPoint(line.p2, ref candidateDistance);
            if (candidateDistance < tolerance)
            {
                distance = candidateDistance;
                return candidate;
            }
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            if (System.Math.Abs(this.Sweep) > 1E-05)
            {
                // The line is met with the line through Center along v, and that point is
                // projected onto the arc when closer and inside the span; the 1e-5 penalty applies
                // to sweeps under 0.01 degrees.
                Vector2F v = new Vector2F(line).Normal();
                Point2F foot = Line2F.Intersect(line, this.Center, v);
                if (!foot.IsUndefined)
                {
                    Vector2F toFoot = new Vector2F(this.Center, foot);
                    double radialDistance = System.Math.Abs(this.Radius - toFoot.Length);
                    if (System.Math.Abs(this.Sweep) < 0.01)
                    {
                        radialDistance += 1E-05;
                    }
                    if (System.Math.Abs(radialDistance) < distance && this.VectorInsideArc(toFoot))
                    {
                        double angle = System.Math.Atan2(toFoot.Y, toFoot.X);
                        distance = radialDistance;
                        nearest.X = this.Center.X + this.Radius * System.Math.Cos(angle);
                        nearest.Y = this.Center.Y + this.Radius * System.Math.Sin(angle);
                    }
                }
            }
            return nearest;
        }
        /// <summary>
        /// Decides whether direction v from Center lies within the arc's angular span; v's length
        /// does not matter. A direction within 1e-8 (by determinant) of either end radius and
        /// pointing the same way, unit dot product above 0.9 so the opposite direction is excluded,
        /// counts as inside.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool VectorInsideArc(Vector2F v)
        {
            if (v.IsUndefined)
            {
                return false;
            }
            Vector2F toStart = new Vector2F(this.Center, this.P1);
            Vector2F toEnd = new Vector2F(this.Center, this.P2);
            double arcDeterminant = Vector2F.Determinant(toStart, toEnd);
            double startDeterminant = Vector2F.Determinant(toStart, v);
            if (System.Math.Abs(startDeterminant) < 1E-08 && Vector2F.DotProduct(toStart.Unit(), v.Unit()) > 0.9)
            {
                return true;
            }
            double endDeterminant = Vector2F.Determinant(toEnd, v);
            if (System.Math.Abs(endDeterminant) < 1E-08 && Vector2F.DotProduct(toEnd.Unit(), v.Unit()) > 0.9)
            {
                return true;
            }
            // arcDeterminant's sign gives the turn of the short path from P1 to P2. If it
            // disagrees with Direction, the arc goes the long way round, so the test runs on the
            // short complementary span with flipped signs and its answer is inverted.
            bool result = true;
            if (arcDeterminant != 0.0 && System.Math.Sign(arcDeterminant) != (int)this.Direction)
            {
                startDeterminant = -startDeterminant;
                endDeterminant = -endDeterminant;
                result = !result;
            }
            // Inside means v lies on Direction's side of the start radius and on the opposite side
            // of the end radius. With P1 and P2 collinear with Center, arcDeterminant is zero and
            // no flip happens.
            if (System.Math.Sign(startDeterminant) != (int)this.Direction || System.Math.Sign(endDeterminant) != -(int)this.Direction)
            {
                return !result;
            }
            return result;
        }
        /// <summary>
        /// Applies the same scheme to two arcs: intersection first, then each arc's nearest points
        /// to the other's endpoints, then the points where the line through both centers meets the
        /// other arc, each projected onto this arc. Candidates from arc.NearestPoint lie on the
        /// other arc.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point2F NearestPoint(Arc2F arc, ref double distance, double tolerance)
        {
            Line2F intersections = this.ArcIntersect(arc, 1E-08);
            if (intersections.AnyDefined)
            {
                distance = 0.0;
                return intersections.p1;
            }
            double candidateDistance = double.MaxValue;
            Point2F nearest = this.NearestPoint(arc.P1, ref distance);
            if (distance < tolerance)
            {
                return nearest;
            }
            Point2F candidate = this.NearestPoint(arc.P2, ref candidateDistance);
            if (candidateDistance < tolerance)
            {
                distance = candidateDistance;
                return candidate;
            }
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            candidate = arc.NearestPoint(this.P1, ref candidateDistance);
            if (candidateDistance < tolerance)
            {
                distance = candidateDistance;
                return candidate;
            }
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            candidate = arc.NearestPoint(this.P2, ref candidateDistance);
            if (candidateDistance < tolerance)
            {
                distance = candidateDistance;
                return candidate;
            }
            if (candidateDistance < distance)
            {
                distance = candidateDistance;
                nearest = candidate;
            }
            // Two circles come closest and farthest along the line joining their centers, so its
            // hits on the other arc are natural candidates.
            Line2F line = new Line2F(this.Center, arc.Center);
            intersections = arc.RayIntersect(line, 1E-08);
            if (!intersections.p1.IsUndefined)
            {
                candidate = this.NearestPoint(intersections.p1, ref candidateDistance);
                if (candidateDistance < tolerance)
                {
                    distance = candidateDistance;
                    return candidate;
                }
                if (candidateDistance < distance)
                {
                    distance = candidateDistance;
                    nearest = candidate;
                }
            }
            if (!intersections.p2.IsUndefined)
            {
                candidate = this.NearestPoint(intersections.p2, ref candidateDistance);
                if (candidateDistance < tolerance)
                {
                    distance = candidateDistance;
                    return candidate;
                }
                if (candidateDistance < distance)
                {
                    distance = candidateDistance;
                    nearest = candidate;
                }
            }
            return nearest;
        }
        /// <summary>
        /// Reports whether any part of the arc touches rect: an endpoint inside, or a crossing of
        /// one of the four edges built from rect's P1 and P2 corners; an arc surrounding rect
        /// without crossing an edge gives false. The tolerance from BSPNode rises a hundredfold for
        /// sweeps under 0.0001 degrees and also feeds LineIntersect's short-line test.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsInside(Rect2F rect)
        {
            double tolerance = BSP.BSPNode.Tolerance;
            if (System.Math.Abs(this.Sweep) < 0.0001)
            {
                tolerance *= 100.0;
            }
            if (rect.PointInside(this.P1, tolerance))
            {
                return true;
            }
            if (rect.PointInside(this.P2, tolerance))
            {
                return true;
            }
            Line2F leftEdge = new Line2F(rect.P1.X, rect.P1.Y, rect.P1.X, rect.P2.Y);
            Line2F topEdge = new Line2F(rect.P1.X, rect.P2.Y, rect.P2.X, rect.P2.Y);
            Line2F rightEdge = new Line2F(rect.P2.X, rect.P2.Y, rect.P2.X, rect.P1.Y);
            Line2F bottomEdge = new Line2F(rect.P2.X, rect.P1.Y, rect.P1.X, rect.P1.Y);
            return this.LineIntersect(leftEdge, tolerance).AnyDefined || this.LineIntersect(topEdge, tolerance).AnyDefined || this.LineIntersect(rightEdge, tolerance).AnyDefined || this.LineIntersect(bottomEdge, tolerance).AnyDefined;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RegionInside(Rect2F rect)
        {
            return false;
        }
    }
}
