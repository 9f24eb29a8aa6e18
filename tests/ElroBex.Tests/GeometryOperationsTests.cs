using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using Xunit;

namespace ElroBex.Tests
{
    public class GeometryOperationsTests
    {
        internal static Polyline Rect(double x0, double y0, double x1, double y1)
        {
            Polyline p = new Polyline();
            p.Add(x0, y0, 0);
            p.Add(x1, y0, 0);
            p.Add(x1, y1, 0);
            p.Add(x0, y1, 0);
            p.Closed = true;
            return p;
        }

        private static double TotalArea(Polyline[] polys)
        {
            double area = 0.0;
            foreach (Polyline p in polys)
            {
                area += Math.Abs(p.SignedArea());
            }
            return area;
        }

        private static readonly object[] TwoSquares = { Rect(0, 0, 2, 2), Rect(1, 1, 3, 3) };

        // ---- Edit menu ----

        [Fact]
        public void ExplodeGivesOneEntityPerSegment()
        {
            Polyline p = Rect(0, 0, 2, 2);
            p.Points[1].Bulge = 1.0;
            Entity[] parts = PolylineUtils.Explode(new object[] { p });
            Assert.Equal(4, parts.Length);
            Assert.IsType<Arc>(parts[1]);
            Assert.Equal(1.0, ((Arc)parts[1]).Radius, 6);
            Assert.IsType<Line>(parts[3]);
        }

        [Fact]
        public void JoinOfTwoTouchingPolylinesGivesOne()
        {
            Polyline a = new Polyline();
            a.Add(0, 0, 0);
            a.Add(1, 0, 0);
            Polyline b = new Polyline();
            b.Add(2, 1, 0);
            b.Add(1, 0, 0);
            Polyline[] joined = PolylineUtils.JoinPolylines(new object[] { a, b }, 0.001);
            Assert.Single(joined);
            Assert.Equal(3, joined[0].Points.Count);
            Assert.Equal(1.0 + Math.Sqrt(2.0), joined[0].GetPerimeter(), 6);
        }

        [Fact]
        public void JoinAtAJunctionKeepsTheLongestChainWhenTheFirstLineTakesPart()
        {
            // Three lines meet at the origin; the first selected starts there. The two longest
            // (10 and 2) are joined and the short one is left alone.
            Polyline a = new Polyline();
            a.Add(0, 0, 0);
            a.Add(10, 0, 0);
            Polyline b = new Polyline();
            b.Add(0, 1, 0);
            b.Add(0, 0, 0);
            Polyline c = new Polyline();
            c.Add(0, -2, 0);
            c.Add(0, 0, 0);
            Polyline[] joined = PolylineUtils.JoinPolylines(new object[] { a, b, c }, 0.001);
            Assert.Equal(2, joined.Length);
            Assert.Equal(12.0, Math.Max(joined[0].GetPerimeter(), joined[1].GetPerimeter()), 6);
        }

        [Fact]
        public void OffsetOfSquareByOneGetsRoundCorners()
        {
            Polyline[] result = PolylineUtils.Offset(new object[] { Rect(0, 0, 2, 2) }, 1.0, false);
            Polyline o = Assert.Single(result);
            Assert.True(o.Closed);
            Assert.Equal(8, o.Points.Count);
            int arcs = 0;
            foreach (PolylineItem pi in o.Points)
            {
                if (pi.Bulge != 0.0)
                {
                    arcs++;
                    Assert.Equal(Math.Tan(Math.PI / 8.0), Math.Abs(pi.Bulge), 6);
                }
            }
            Assert.Equal(4, arcs);
            Point3F min = Point3F.Undefined, max = Point3F.Undefined;
            o.GetExtrema(ref min, ref max, false);
            Assert.Equal(-1.0, min.X, 6);
            Assert.Equal(3.0, max.Y, 6);
            // 2x2 square + four 2x1 strips + a unit circle
            Assert.Equal(4.0 + 8.0 + Math.PI, Math.Abs(o.SignedArea()), 6);

            // inwards: a plain smaller square
            Polyline inner = Assert.Single(PolylineUtils.Offset(new object[] { Rect(0, 0, 2, 2) }, -0.5, false));
            Assert.Equal(1.0, Math.Abs(inner.SignedArea()), 6);
        }

        [Fact]
        public void DeepInwardOffsetDropsTheLoopsThatCrossThemselves()
        {
            // a U 8 wide and 4 high with a slot 2 wide down to y = 1: at 1.2 inwards the bottom
            // strip goes and two 0.6 x 1.6 rectangles are left, one in each leg
            Polyline u = new Polyline();
            foreach (double[] xy in new[] { new[] { 0.0, 0 }, new[] { 8.0, 0 }, new[] { 8.0, 4 }, new[] { 5.0, 4 },
                new[] { 5.0, 1 }, new[] { 3.0, 1 }, new[] { 3.0, 4 }, new[] { 0.0, 4 } })
            {
                u.Add(xy[0], xy[1], 0);
            }
            u.Closed = true;
            Polyline[] legs = PolylineUtils.Offset(new object[] { u }, -1.2, false);
            Assert.Equal(2, legs.Length);
            foreach (Polyline leg in legs)
            {
                Assert.True(leg.Closed);
                Assert.Equal(0.96, Math.Abs(leg.SignedArea()), 6);
                Point3F min = Point3F.Undefined, max = Point3F.Undefined;
                leg.GetExtrema(ref min, ref max, false);
                Assert.Equal(1.2, min.Y, 6);
                Assert.Equal(2.8, max.Y, 6);
            }
            // deeper than half the legs: nothing is left
            Assert.Empty(PolylineUtils.Offset(new object[] { u }, -1.6, false));

            // a slot with round ends keeps its arcs, with the radius less the distance
            Polyline slot = new Polyline();
            slot.Add(new Point3F(1, 0, 0), 0.0);
            slot.Add(new Point3F(3, 0, 0), 1.0);
            slot.Add(new Point3F(3, 2, 0), 0.0);
            slot.Add(new Point3F(1, 2, 0), 1.0);
            slot.Closed = true;
            Polyline inner = PolylineUtils.OffsetPolyline(slot, -0.5);
            Assert.Equal(2.0 + Math.PI / 4.0, Math.Abs(inner.SignedArea()), 6);
            Assert.Equal(2, Array.FindAll(inner.Points.ToArray(), pi => pi.Bulge != 0.0).Length);
        }

        [Fact]
        public void OpenOffsetMovesAnOpenPolylineSideways()
        {
            Polyline l = new Polyline();
            l.Add(0, 0, 0);
            l.Add(4, 0, 0);
            l.Add(4, 4, 0);
            Polyline o = Assert.Single(PolylineUtils.Offset(new object[] { l }, 1.0, true));
            Assert.False(o.Closed);
            Assert.Equal(new Point2F(0, -1).ToString(), ((Point2F)o.FirstPoint).ToString());
            Assert.Equal(new Point2F(5, 4).ToString(), ((Point2F)o.LastPoint).ToString());
            Assert.Equal(4, o.Points.Count);
        }

        [Fact]
        public void UnionOfOverlappingSquares()
        {
            Polyline u = Assert.Single(PolylineUtils.Union(TwoSquares));
            Assert.True(u.Closed);
            Assert.Equal(7.0, Math.Abs(u.SignedArea()), 6);
        }

        [Fact]
        public void SubtractCutsTheSecondSquareFromTheFirst()
        {
            Polyline s = Assert.Single(PolylineUtils.Subtract(TwoSquares));
            Assert.Equal(3.0, Math.Abs(s.SignedArea()), 6);
            Point3F min = Point3F.Undefined, max = Point3F.Undefined;
            s.GetExtrema(ref min, ref max, false);
            Assert.Equal(2.0, max.X, 6);
        }

        [Fact]
        public void IntersectionKeepsTheCommonSquare()
        {
            Polyline i = Assert.Single(PolylineUtils.Intersection(TwoSquares));
            Assert.True(i.Closed);
            Assert.Equal(1.0, Math.Abs(i.SignedArea()), 6);
        }

        [Fact]
        public void TrimRemovesTheLinePartInsideTheSquare()
        {
            Polyline line = new Polyline();
            line.Add(-1, 1, 0);
            line.Add(3, 1, 0);
            Polyline[] pieces = PolylineUtils.Trim(new object[] { Rect(0, 0, 2, 2), line }, 'i');
            Assert.Equal(2, pieces.Length);
            Assert.Equal(2.0, pieces[0].GetPerimeter() + pieces[1].GetPerimeter(), 6);
        }

        [Fact]
        public void TrimAndSubtractTakeEveryBoundaryWhateverTheSelectionOrder()
        {
            // A band with a hole across a plate, and a square in the hole over the plate's corner:
            // what lies inside that square goes, though it lies in the band's hole too.
            Region band = new Region(Rect(-2, -2, 12, 8));
            band.HoleCurves = new[] { Rect(-1, -1, 11, 7) };
            Polyline line = new Polyline();
            line.Add(0, 5, 0);
            line.Add(10, 5, 0);
            Polyline piece = Assert.Single(PolylineUtils.Trim(new object[] { Rect(5, -0.5, 10.5, 6), band, line }, 'i'));
            Assert.Equal(5.0, piece.GetPerimeter(), 6);
            Polyline[] plate = PolylineUtils.Subtract(new object[] { Rect(0, 0, 10, 10), Rect(5, -0.5, 10.5, 6), band });
            Assert.Equal(2, plate.Length);
            Assert.Equal(60.0, TotalArea(plate), 6);
        }

        [Fact]
        public void TrimAndVerticalHatchOfACircleCountItsDiameterAsInside()
        {
            // a circle is two half arcs; their chord, the horizontal diameter, lies inside
            Polyline line = new Polyline();
            line.Add(50, 50, 0);
            line.Add(70, 50, 0);
            Assert.Empty(PolylineUtils.Trim(new object[] { new Circle(60, 50, 10), line }, 'i'));
            Polyline[] hatch = RegionUtils.RegionFill(new Region(new Circle(60, 50, 10).ToPolyline()), RegionFillStyles.VerticalHatch, 2.0);
            Assert.Equal(10, hatch.Length);
        }

        [Fact]
        public void IntersectionPointsAndBreakAtThem()
        {
            Point2F[] pts = PolylineUtils.IntersectionPoints(TwoSquares);
            Assert.Equal(2, pts.Length);
            Polyline[] pieces = PolylineUtils.BreakAtIntersections(TwoSquares);
            Assert.Equal(4, pieces.Length);
            Assert.Equal(16.0, pieces[0].GetPerimeter() + pieces[1].GetPerimeter() + pieces[2].GetPerimeter() + pieces[3].GetPerimeter(), 6);
        }

        [Fact]
        public void ConvertAndRegionFromGeometry()
        {
            Circle c = new Circle();
            c.Radius = 1.0;
            Polyline p = Assert.Single(PolylineUtils.GetPolylines(c));
            Assert.Equal(Math.PI, Math.Abs(p.SignedArea()), 6);

            ShapeList list = new ShapeList();
            list.AddEntities(new Entity[] { Rect(0, 0, 4, 4), Rect(1, 1, 2, 2), Rect(10, 0, 11, 1) });
            ShapeList regions = list.Join(0.001).DetectRegions(false);
            Assert.Equal(2, regions.Count);
            Region outer = (Region)regions.Find(item => ((Region)item.Shape).HoleCurves.Length == 1).Shape;
            Assert.Equal(16.0, Math.Abs(outer.OuterCurve.SignedArea()), 6);
        }

        // ---- Polyline context menu ----

        [Fact]
        public void ArcFitOfPointsOnACircleGivesOneArc()
        {
            Polyline p = new Polyline();
            for (int i = 0; i <= 12; i++)
            {
                double a = Math.PI * i / 12.0;
                p.Add(Math.Cos(a), Math.Sin(a), 0);
            }
            Polyline fitted = new PolylineCurveFitter(p).FitArcs(0.01);
            Assert.Equal(2, fitted.Points.Count);
            Assert.Equal(1.0, fitted.Points[0].Bulge, 6);

            PolylineCurveFitter straight = new PolylineCurveFitter(Rect(0, 0, 1, 1));
            straight.NoChangeReturnNull = true;
            Assert.Null(straight.FitArcs(0.001));
        }

        [Fact]
        public void RemoveArcsReverseCleanAndNewStart()
        {
            Polyline half = new Polyline();
            half.Add(new Point3F(1, 0, 0), 1.0);
            half.Add(-1, 0, 0);
            Polyline flat = half.RemoveArcs(0.01);
            Assert.True(flat.Points.Count > 5);
            foreach (PolylineItem pi in flat.Points)
            {
                Assert.Equal(0.0, pi.Bulge);
                Assert.Equal(1.0, Math.Sqrt(pi.Point.X * pi.Point.X + pi.Point.Y * pi.Point.Y), 6);
            }

            Polyline r = Rect(0, 0, 1, 1);
            r.Reverse();
            Assert.Equal(RotationDirection.CW, r.Direction);

            Polyline d = Rect(0, 0, 1, 1);
            d.Points.Insert(1, new PolylineItem(new Point3F(0, 0, 0)));
            d.RemoveDuplicatePoints(0.001);
            Assert.Equal(4, d.Points.Count);

            Polyline s = Rect(0, 0, 2, 2);
            Assert.True(PolylineUtils.SetStart(s, new Point2F(2.5, 1)));
            Assert.Equal(new Point2F(2, 1).ToString(), ((Point2F)s.FirstPoint).ToString());
            Assert.Equal(5, s.Points.Count);
            Assert.Equal(4.0, Math.Abs(s.SignedArea()), 6);
        }

        [Fact]
        public void BreakAtPointsAndRemoveOverlaps()
        {
            Polyline p = Rect(0, 0, 2, 2);
            Polyline[] pieces = p.SplitAtPoints(new[] { new Point2F(1, 0), new Point2F(1, 2) }, 0.001);
            Assert.Equal(2, pieces.Length);
            Assert.Equal(4.0, pieces[0].GetPerimeter(), 6);

            Polyline a = new Polyline();
            a.Add(0, 0, 0);
            a.Add(2, 0, 0);
            Polyline b = new Polyline();
            b.Add(1, 0, 0);
            b.Add(3, 0, 0);
            Polyline o = Assert.Single(PolylineUtils.RemoveOverlaps(new object[] { a, b }));
            Assert.Equal(3.0, o.GetPerimeter(), 6);
            // One polyline that runs back over itself.
            Polyline back = new Polyline();
            back.Add(0, 0, 0);
            back.Add(2, 0, 0);
            back.Add(1, 0, 0);
            back.Add(3, 0, 0);
            Assert.Equal(3.0, Assert.Single(PolylineUtils.RemoveOverlaps(new object[] { back })).GetPerimeter(), 6);
        }

        [Fact]
        public void FilletRoundsTheCornersOfASquare()
        {
            Polyline p = Rect(0, 0, 4, 4);
            Assert.Equal(4, CADUtils.Fillet(p, 1.0));
            Assert.Equal(8, p.Points.Count);
            Assert.Equal(16.0 - 4.0 + Math.PI, Math.Abs(p.SignedArea()), 6);
            Assert.Equal(0, CADUtils.Fillet(Rect(0, 0, 1, 1), 1.0));
        }

        // ---- Fill Region ----

        [Fact]
        public void RegionFillOffsetsAndHatches()
        {
            Region r = new Region(Rect(0, 0, 10, 10));
            r.HoleCurves = new[] { Rect(4, 4, 6, 6) };
            Polyline[] inside = RegionUtils.RegionFill(r, RegionFillStyles.InsideOffsets, 1.0);
            // 9x9, 7x7, 5x5, 3x3 round the hole; the next would lie in the hole
            Assert.Equal(4, inside.Length);
            Assert.Equal(81.0, Math.Abs(inside[0].SignedArea()), 6);
            Assert.Equal(9.0, Math.Abs(inside[3].SignedArea()), 6);
            Polyline[] outside = RegionUtils.RegionFill(r, RegionFillStyles.OutsideOffsets, 1.0);
            // the hole grown to 3x3, 5x5, 7x7, 9x9; the next would leave the region
            Assert.Equal(4, outside.Length);
            Assert.Equal(RegionUtils.RegionFill(r, RegionFillStyles.InsideOutsideOffsets, 1.0).Length, inside.Length + outside.Length);

            Polyline[] hatch = RegionUtils.RegionFill(r, RegionFillStyles.HorizontalHatch, 1.0);
            // 10 lines, the two through the hole in two pieces each
            Assert.Equal(12, hatch.Length);
            double length = 0.0;
            foreach (Polyline l in hatch)
            {
                length += l.GetPerimeter();
            }
            Assert.Equal(100.0 - 4.0, length, 6);
            Assert.Equal(12, RegionUtils.RegionFill(r, RegionFillStyles.VerticalHatch, 1.0).Length);
        }

        // ---- Draw > Points ----

        [Fact]
        public void PointsFromGeometry()
        {
            Polyline sq = Rect(0, 0, 2, 2);
            Assert.Equal(8, PointListUtils.Divide(sq, 8).Points.Count);
            Assert.Equal(new Point3F(1, 0, 0).ToString(), PointListUtils.Divide(sq, 8).Points[1].ToString());
            Assert.Equal(16, PointListUtils.Steps(sq, 0.5).Points.Count);

            Region r = new Region(Rect(0, 0, 4, 4));
            r.HoleCurves = new[] { Rect(1.2, 1.2, 2.8, 2.8) };
            // 4x4 grid from 0.5 to 3.5 less the 2x2 in the hole
            Assert.Equal(12, PointListUtils.Fill(r, 1.0).Points.Count);
            Assert.True(PointListUtils.FillOffset(r, 1.0).Points.Count > 0);

            object[] sel = { new Circle(5, 5, 1), Rect(0, 0, 2, 2) };
            PointList centers = PointListUtils.Centers(sel);
            Assert.Equal(new Point3F(5, 5, 0).ToString(), centers.Points[0].ToString());
            Assert.Equal(new Point3F(1, 1, 0).ToString(), centers.Points[1].ToString());
            PointList ext = PointListUtils.Extents(sel);
            Assert.Equal(new Point3F(6, 6, 0).ToString(), ext.Points[1].ToString());
        }

        // ---- Draw > Surface ----

        private static double MeshArea(Surface s)
        {
            double area = 0.0;
            foreach (TriangleFace f in s.Faces)
            {
                Vector3F ab = new Vector3F(s.Points[f.A], s.Points[f.B]);
                Vector3F ac = new Vector3F(s.Points[f.A], s.Points[f.C]);
                area += Vector3F.CrossProduct(ab, ac).Length / 2.0;
            }
            return area;
        }

        [Fact]
        public void SurfacesFromARegionWithAHole()
        {
            Region r = new Region(Rect(0, 0, 4, 4));
            r.HoleCurves = new[] { Rect(1, 1, 3, 3) };
            Surface fill = CAD3DUtils.RegionToSurface(r, 0.01);
            Assert.Equal(12.0, MeshArea(fill), 6);
            for (int i = 0; i < fill.Faces.Length; i++)
            {
                Assert.True(fill.Normal(i).Z > 0.99);
            }
            Surface walls = CAD3DUtils.ExtrudeRegion(r, 2.0, false, 0.01);
            Assert.Equal((16.0 + 8.0) * 2.0, MeshArea(walls), 6);
            Assert.Equal(48.0 + 24.0, MeshArea(CAD3DUtils.ExtrudeRegion(r, 2.0, true, 0.01)), 6);

            Surface grid = CAD3DUtils.RegionToCylinderSurface(new Region(Rect(0, 0, 4, 4)), 0.01, 0, 4, 0, 4, 1.0, 1.0);
            Assert.Equal(32, grid.Faces.Length);
        }

        // ---- rules ----

        [Fact]
        public void SplitKeepsArcBulgesAndInsideTestSeesArcs()
        {
            Polyline half = new Polyline();
            half.Add(new Point3F(1, 0, 0), 1.0);
            half.Add(-1, 0, 0);
            Polyline[] parts = half.SplitAtPoint(new Point2F(0, 1), 0.001);
            Assert.Equal(Math.Tan(Math.PI / 8.0), parts[0].Points[0].Bulge, 6);
            Assert.Equal(Math.PI / 2.0, parts[1].GetPerimeter(), 6);

            half.Closed = true;
            Assert.True(half.PointInside(new Point2F(0, 0.9)));
            Assert.False(half.PointInside(new Point2F(0, -0.1)));
            Assert.False(half.PointInside(new Point2F(0.9, 0.9)));
        }
    }

    [Collection("MainUI")]
    public class RegionSelectionTests
    {
        /// <summary>
        /// An operation on an empty selection tells the user so and changes nothing.
        /// </summary>
        [Fact]
        public void UnionOnAnEmptySelectionTellsTheUserAndChangesNothing()
        {
            ElroBexUI ui = new ElroBexUI();
            ElroBexUI.MainUI = ui;
            Form top = ElroBex.ThisApplication.TopWindow;
            ElroBex.ThisApplication.TopWindow = null;
            ui.ActiveView.CADFile.Add(new Circle(0, 0, 1));
            ui.ActiveView.ClearSelections();
            List<string> shown = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && f != top)
                    {
                        shown.Add(f.Text);
                        timer.Stop();
                        f.Close();
                        return;
                    }
                }
            };
            timer.Start();
            try
            {
                PolylineUtils.PolylineUnion(ui.ActiveView);
            }
            finally
            {
                timer.Stop();
                ElroBex.ThisApplication.TopWindow = top;
            }
            Assert.Single(shown);
            Assert.Single(ui.ActiveView.CADFile.ActiveLayer.Entities);
        }

        /// <summary>
        /// Square and circle picked in the drawing tree, Convert To Region, then a Ctrl+click on
        /// the region's node: the selection is the region alone, not the sources again.
        /// </summary>
        [Fact]
        public void CtrlClickInTreeAfterConvertToRegionSelectsTheRegionOnly()
        {
            ElroBexUI ui = new ElroBexUI();
            ElroBexUI.MainUI = ui;
            CADView view = ui.ActiveView;
            Polyline square = new Polyline();
            square.Add(0, 0, 0);
            square.Add(10, 0, 0);
            square.Add(10, 10, 0);
            square.Add(0, 10, 0);
            square.Closed = true;
            Circle c = new Circle(5, 5, 2);
            view.CADFile.Add(square);
            view.CADFile.Add(c);
            ui.CADFileTree.RefreshTree();
            SelectNodes(ui.CADFileTree, square, c);
            RegionUtils.InsertRegionFromGeometry(view);
            Region r = Assert.IsType<Region>(Assert.Single(view.SelectedEntities));
            // a Ctrl+click adds the node to the tree's selected nodes
            List<object> tags = ui.CADFileTree.SelectedTags;
            tags.Add(r);
            SelectNodes(ui.CADFileTree, tags.ToArray());
            Assert.Same(r, Assert.Single(view.SelectedEntities));
            Assert.Single(r.HoleCurves);
        }

        private static void SelectNodes(CBFileTreeView tree, params object[] tags)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            Stack<TreeNode> todo = new Stack<TreeNode>();
            foreach (TreeNode n in tree.Nodes)
                todo.Push(n);
            while (todo.Count > 0)
            {
                TreeNode n = todo.Pop();
                if (Array.IndexOf(tags, n.Tag) >= 0)
                    nodes.Add(n);
                foreach (TreeNode child in n.Nodes)
                    todo.Push(child);
            }
            typeof(CBFileTreeView).GetMethod("_SelectNodes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { nodes });
        }
    }
}
