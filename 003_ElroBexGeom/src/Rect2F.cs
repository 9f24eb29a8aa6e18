using System;
namespace ElroBex.Geom
{
    /// <summary>An axis-aligned rectangle; P1 holds the minimum corner and P2 the maximum.</summary>
    [Serializable]
    public struct Rect2F
    {
        public Point2F P1;
        public Point2F P2;

        public Rect2F(Point2F p1, Point2F p2)
        {
            P1 = new Point2F(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y));
            P2 = new Point2F(Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
        }

        /// <summary>True when the point lies in the rectangle grown by the tolerance.</summary>
        public bool PointInside(Point2F p, double tolerance)
        {
            return p.X >= P1.X - tolerance && p.X <= P2.X + tolerance && p.Y >= P1.Y - tolerance && p.Y <= P2.Y + tolerance;
        }

        /// <summary>True when the two rectangles overlap.</summary>
        public bool IsInside(Rect2F rect)
        {
            return P1.X <= rect.P2.X && P2.X >= rect.P1.X && P1.Y <= rect.P2.Y && P2.Y >= rect.P1.Y;
        }

        /// <summary>True when the given rectangle lies wholly within this one.</summary>
        public bool RegionInside(Rect2F rect)
        {
            return rect.P1.X >= P1.X && rect.P2.X <= P2.X && rect.P1.Y >= P1.Y && rect.P2.Y <= P2.Y;
        }
    }
}
