/*
 * Computes and holds an axis-aligned bounding box as two corner points, Min and Max, both of which
 * start undefined. The constructors fill the corners from one entity, from a shape list, or by
 * merging the boxes of many entities. The span, midpoint and IsUndefined members then derive their
 * values from the two corners.
 */
using ElroBex.Geom;

namespace ElroBex.CAD
{
    public class Extremas
    {
        public Point3F Min = Point3F.Undefined;
        public Point3F Max = Point3F.Undefined;

        public Extremas()
        {

        }

        public Extremas(Entity ent)
        {
            // Passes true, so this form gives the same result as the two-argument constructor
            // called with true.
            ent.GetExtrema(ref this.Min, ref this.Max, true);
        }

        public Extremas(Entity ent, bool apply_transformation)
        {
            ent.GetExtrema(ref this.Min, ref this.Max, apply_transformation);
        }

        public Extremas(ShapeList shapes)
        {
            shapes.GetExtrema(ref this.Min, ref this.Max);
        }

        public Extremas(System.Collections.Generic.IEnumerable<Entity> shapes)
            :
            this(shapes, true)
        {

        }

        public Extremas(System.Collections.Generic.IEnumerable<Entity> shapes, bool apply_transformation)
        {
            foreach (Entity ent in shapes)
            {
                Point3F min, max;
                // Each entity starts from undefined corners, so the previous entity's box is not
                // carried into the call; an entity that leaves Min undefined is skipped.
                min = max = Point3F.Undefined;
                ent.GetExtrema(ref min, ref max, apply_transformation);
                if (!min.IsUndefined)
                {
                    // The first defined box is copied as is, and later boxes widen it axis by
                    // axis. For example, Min (0,2,0) merged with an entity min of (1,-1,3) gives
                    // (0,-1,0).
                    if(this.Min.IsUndefined)
                    {
                        this.Min = min;
                        this.Max = max;
                    }
                    else
                    {
                        this.Min = new Point3F(
                            System.Math.Min(min.X, this.Min.X),
                            System.Math.Min(min.Y, this.Min.Y),
                            System.Math.Min(min.Z, this.Min.Z));
                        this.Max = new Point3F(
                           System.Math.Max(max.X, this.Max.X),
                           System.Math.Max(max.Y, this.Max.Y),
                           System.Math.Max(max.Z, this.Max.Z));
                    }
                }
            }
        }

        /// <summary>
        /// The spans and midpoints assume a defined box, so check IsUndefined before reading them.
        /// </summary>
        public double SpanX
        {
            get { return this.Max.X - this.Min.X; }
        }

        public double SpanY
        {
            get { return this.Max.Y - this.Min.Y; }
        }

        public double SpanZ
        {
            get { return this.Max.Z - this.Min.Z; }
        }

        public double MidX
        {
            get { return (this.Max.X + this.Min.X) * 0.5; }
        }

        public double MidY
        {
            get { return (this.Max.Y + this.Min.Y) * 0.5; }
        }

        public double MidZ
        {
            get { return (this.Max.Z + this.Min.Z) * 0.5; }
        }

        public Point3F Mid
        {
            get
            {
                return new Point3F(MidX, MidY, MidZ);
            }
        }

        public bool IsUndefined
        {
            get
            {
                // True if either corner is undefined; for example, an empty sequence of entities
                // leaves both corners undefined.
                return this.Min.IsUndefined || this.Max.IsUndefined;
            }
        }
    }
}
