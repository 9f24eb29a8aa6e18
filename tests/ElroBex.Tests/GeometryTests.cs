using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
using Xunit;

namespace ElroBex.Tests
{
    public class GeometryTests
    {
        [Fact]
        public void ArcFromCentreKeepsStartSweepAndDirection()
        {
            Arc2F ccw = new Arc2F(new Point2F(1, 1), 2.0, 0.0, 90.0);
            Assert.Equal(0.0, ccw.Start, 6);
            Assert.Equal(90.0, ccw.Sweep, 6);
            Assert.Equal(RotationDirection.CCW, ccw.Direction);
            Assert.Equal(2.0, ccw.Radius, 6);

            // The same end points taken clockwise go the long way round.
            Arc2F cw = new Arc2F(ccw.Center, ccw.P1, ccw.P2, RotationDirection.CW);
            Assert.Equal(-270.0, cw.Sweep, 6);
        }

        [Fact]
        public void ArcFromChordFindsItsCentre()
        {
            Arc2F arc = new Arc2F(new Point2F(0, 0), new Point2F(2, 0), 90.0);
            Assert.Equal(1.0, arc.Center.X, 6);
            Assert.Equal(1.0, arc.Center.Y, 6);
            Assert.Equal(90.0, arc.Sweep, 6);
        }

        [Fact]
        public void ArcMeetsLineOnlyInsideItsSweep()
        {
            // A quarter arc from (1,0) to (0,1) about the origin.
            Arc2F arc = new Arc2F(new Point2F(0, 0), 1.0, 0.0, 90.0);
            Line2F hits = arc.LineIntersect(new Line2F(-2, 0.5, 2, 0.5), 1E-9);
            Assert.Equal(System.Math.Sqrt(0.75), hits.p1.X, 6);
            Assert.True(hits.p2.IsUndefined);
            Assert.True(arc.LineIntersect(new Line2F(-2, -0.5, 2, -0.5), 1E-9).IsUndefined);
        }

        [Fact]
        public void LinesCrossOverlapOrMiss()
        {
            Line2F cross = Line2F.Intersect(new Line2F(0, 0, 2, 2), new Line2F(0, 2, 2, 0));
            Assert.Equal(1.0, cross.p1.X, 9);
            Assert.Equal(1.0, cross.p1.Y, 9);
            Assert.True(cross.p2.IsUndefined);

            Line2F overlap = Line2F.Intersect(new Line2F(0, 0, 4, 0), new Line2F(3, 0, 6, 0));
            Assert.Equal(3.0, overlap.p1.X, 9);
            Assert.Equal(4.0, overlap.p2.X, 9);

            Assert.True(Line2F.Intersect(new Line2F(0, 0, 1, 1), new Line2F(2, 0, 3, -1)).IsUndefined);
            Assert.True(Line2F.Intersect(new Line2F(0, 0, 1, 0), new Line2F(0, 1, 1, 1)).IsUndefined);

            Point2F projected = Line2F.ProjectionIntersect(new Line2F(0, 0, 1, 1), new Line2F(2, 0, 3, -1));
            Assert.Equal(1.0, projected.X, 9);
            Assert.Equal(1.0, projected.Y, 9);
        }

        [Fact]
        public void MatrixRotatesThenTranslatesAndInverts()
        {
            Matrix4x4F m = new Matrix4x4F();
            m.RotZ(System.Math.PI / 2);
            m.Translate(10, 0, 0);
            Point3F p = new Point3F(1, 0, 0) * m;
            Assert.Equal(10.0, p.X, 9);
            Assert.Equal(1.0, p.Y, 9);

            Point3F back = p * m.Invert();
            Assert.Equal(1.0, back.X, 9);
            Assert.Equal(0.0, back.Y, 9);
            Assert.True((m * m.Invert()).IsIdentity());
        }

        [Fact]
        public void IdentityIsAFreshMatrixEachTime()
        {
            Matrix4x4F changed = Matrix4x4F.Identity;
            changed.Scale(2, 2, 2);
            Assert.True(Matrix4x4F.Identity.IsIdentity());
            Assert.False(changed.IsIdentity());
        }

        [Fact]
        public void PointTextIsInvariant()
        {
            Point3F p = Point3F.Parse("1.5,-2,3");
            Assert.Equal("1.5,-2,3", p.ToString());
            Assert.Equal("0,0,0", new Point3F().ToString());
        }

        [Fact]
        public void BspFindsItemsNearAPointAfterSplitting()
        {
            int maxNodes = BSPNode.MaxNodes;
            BSPNode.MaxNodes = 4;
            BSPNode root = new BSPNode(new Point2F(0, 0), new Point2F(100, 10));
            for (int i = 0; i < 50; i++)
            {
                root.AddItem(new BSPTaggedItem<int>(new Line2F(i * 2, 5, i * 2 + 2, 5), i));
            }
            Assert.NotNull(root.Child);

            List<IBSPItem> near = root.GetNearItems(new Point2F(41, 5), 0.5);
            // Only the leaves around the point are searched; the caller measures exact distances.
            List<int> tags = near.ConvertAll(item => ((BSPTaggedItem<int>)item).Tag);
            Assert.Contains(20, tags);
            Assert.True(tags.Count < 10);
            Assert.Equal(tags.Count, new HashSet<int>(tags).Count);

            BSPNode leaf = root.FindEndNode(new Point2F(41, 5));
            Assert.Null(leaf.Child);
            Assert.True(new Point2F(41, 5).IsInside(leaf.Region));
            Assert.Null(root.FindEndNode(new Point2F(200, 5)));
            BSPNode.MaxNodes = maxNodes;
        }
    }
}
