using System;
namespace ElroBex.Geom
{
    [Serializable]
    public struct Line3F
    {
        public Point3F p1;
        public Point3F p2;

        public Line3F(Point3F p1, Point3F p2)
        {
            this.p1 = p1;
            this.p2 = p2;
        }

        public static Line3F Undefined
        {
            get { return new Line3F(Point3F.Undefined, Point3F.Undefined); }
        }

        /// <summary>True when neither point is defined.</summary>
        public bool IsUndefined
        {
            get { return p1.IsUndefined && p2.IsUndefined; }
        }

        /// <summary>Where the line through p1 and p2 meets the plane at height z; Undefined when level.</summary>
        public Point3F ZIntercept(double z)
        {
            double dz = p2.Z - p1.Z;
            if (dz == 0.0)
            {
                return Point3F.Undefined;
            }
            double t = (z - p1.Z) / dz;
            return new Point3F(p1.X + (p2.X - p1.X) * t, p1.Y + (p2.Y - p1.Y) * t, z);
        }

        public static implicit operator Line2F(Line3F line)
        {
            return new Line2F(line.p1, line.p2);
        }
    }
}
