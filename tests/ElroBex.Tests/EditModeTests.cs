using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using Xunit;

namespace ElroBex.Tests
{
    /// <summary>
    /// Drawing, transforming and editing with the mouse: the view's menu commands run on the main
    /// UI's view, 10 pixels to the drawing unit with the origin in the middle and snap to a grid
    /// of 1, fed mouse and key events as the window would.
    /// </summary>
    [Collection("MainUI")]
    public class EditModeTests : IDisposable
    {
        private readonly bool _SnapToGrid = ElroBexConfig.Defaults.SnapToGrid;
        private readonly bool _SnapToPoints = ElroBexConfig.Defaults.SnapToPoints;
        private readonly Form _TopWindow = ThisApplication.TopWindow;
        private readonly ElroBexUI _UI;
        private readonly CADView _View;

        public EditModeTests()
        {
            ElroBexConfig.Defaults.SnapToGrid = true;
            ElroBexConfig.Defaults.SnapToPoints = false;
            // The value prompts open over no main window.
            ThisApplication.TopWindow = null;
            _UI = new ElroBexUI();
            ElroBexUI.MainUI = _UI;
            ElroBexUI.MainStatusBar = new StatusBar();
            _View = _UI.ActiveView;
            _View.Size = new Size(400, 300);
            _View.Grid.Spacing = 1.0;
            _View.ViewProjection.Scale = 10.0;
            _View.ViewProjection.Center = new Point3F(0, 0, 0);
        }

        public void Dispose()
        {
            ElroBexConfig.Defaults.SnapToGrid = _SnapToGrid;
            ElroBexConfig.Defaults.SnapToPoints = _SnapToPoints;
            ElroBexUI.MainStatusBar = null;
            ThisApplication.TopWindow = _TopWindow;
        }

        #region Input
        private void Menu(string name)
        {
            Menu(_UI.ViewContextMenus.ViewContextMenu, name);
        }

        private static void Menu(ContextMenuStrip menu, string name)
        {
            ToolStripMenuItem found = ViewTests.FindItem(menu.Items, name);
            Assert.NotNull(found);
            found.PerformClick();
        }

        private void Mouse(string handler, MouseButtons b, double x, double y)
        {
            PointF s = _View.DrawingToScreen(new Point3F(x, y, 0));
            MouseEventArgs e = new MouseEventArgs(b, 1, (int)Math.Round(s.X), (int)Math.Round(s.Y), 0);
            typeof(CADView).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(MouseEventArgs) }, null).Invoke(_View, new object[] { e });
        }

        /// <summary>
        /// Moves to the drawing point and clicks there.
        /// </summary>
        private void Click(double x, double y, MouseButtons b = MouseButtons.Left)
        {
            Mouse("OnMouseMove", MouseButtons.None, x, y);
            Mouse("OnMouseDown", b, x, y);
            Mouse("OnMouseUp", b, x, y);
        }

        private void Key(Keys k)
        {
            _View.OnKeyDown(_View, new KeyEventArgs(k));
        }

        private void Press(char c)
        {
            typeof(CADView).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(_View, new object[] { new KeyPressEventArgs(c) });
        }

        /// <summary>
        /// Answers the next value prompts (ThisApplication.PromptForValue) in turn.
        /// </summary>
        internal static void Answer(params string[] answers)
        {
            int next = 0;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name != "PromptForm" || !f.Visible)
                        continue;
                    foreach (Control c in f.Controls)
                    {
                        if (c is TextBox)
                            c.Text = answers[next];
                    }
                    next++;
                    if (next == answers.Length)
                        timer.Stop();
                    f.AcceptButton.PerformClick();
                    return;
                }
            };
            timer.Start();
        }

        private static Extremas Extent(Entity e)
        {
            return new Extremas(e);
        }
        #endregion

        // ---- Draw ----

        [Fact]
        public void RectangleIsDrawnFromTwoSnappedCornersOntoTheActiveLayerAsOneUndoStep()
        {
            Layer active = _View.CADFile.ActiveLayer;
            Menu("mnuDrawRectangle");
            Assert.Equal(_View.CurrentEditMode.Prompt, ElroBexUI.MainStatusBar.Text);
            Click(5.2, 4.1);
            Click(1, 2.3);
            PolyRectangle r = Assert.IsType<PolyRectangle>(Assert.Single(active.Entities));
            Assert.Equal("1,2", r.LowerLeft.X + "," + r.LowerLeft.Y);
            Assert.Equal(4.0, r.Width, 9);
            Assert.Equal(2.0, r.Height, 9);
            Assert.Equal("Rectangle", _UI.UndoBuffer.LastStepName);
            // The mode goes on with the next rectangle until Escape.
            Assert.NotNull(_View.CurrentEditMode);
            Key(Keys.Escape);
            Assert.Null(_View.CurrentEditMode);
            Assert.Equal("", ElroBexUI.MainStatusBar.Text);
            _UI.UndoBuffer.RollBack();
            Assert.Empty(active.Entities);
        }

        [Fact]
        public void PolylineTakesClickedAndTypedPointsAndEndsWithARightClick()
        {
            Menu("mnuDrawPolyline");
            Click(0, 0);
            foreach (Keys k in new[] { Keys.D3, Keys.Oemcomma, Keys.D0, Keys.Enter })
                Key(k);
            Click(3, 4);
            Click(3, 4, MouseButtons.Right);
            Polyline p = Assert.IsType<Polyline>(Assert.Single(_View.CADFile.ActiveLayer.Entities));
            Assert.Equal(3, p.Points.Count);
            Assert.Equal(3.0, p.Points[1].Point.X, 9);
            Assert.Equal(0.0, p.Points[1].Point.Y, 9);
            Assert.Equal(4.0, p.Points[2].Point.Y, 9);
            // Escape drops a polyline being drawn.
            Click(7, 7);
            Click(8, 8);
            Key(Keys.Escape);
            Assert.Null(_View.CurrentEditMode);
            Assert.Single(_View.CADFile.ActiveLayer.Entities);
        }

        [Fact]
        public void CircleArcAndPointsAreDrawnFromTheirPicks()
        {
            Menu("mnuDrawCircle");
            Click(1, 1);
            Click(4, 5);
            Key(Keys.Escape);
            Circle c = Assert.IsType<Circle>(Assert.Single(_View.CADFile.ActiveLayer.Entities));
            Assert.Equal(5.0, c.Radius, 9);
            // Arc: centre, start, then a point in the direction of the end.
            Menu("mnuDrawArc");
            Click(0, 0);
            Click(2, 0);
            Click(0, 7);
            Arc a = Assert.IsType<Arc>(_View.CADFile.ActiveLayer.Entities[1]);
            Assert.Equal(2.0, a.Radius, 9);
            Assert.Equal(90.0, a.Sweep, 6);
            // Points: each click a point, Enter ends.
            Menu("mnuDrawPoints");
            Click(1, 2);
            Click(3, 4);
            Key(Keys.Enter);
            Assert.Null(_View.CurrentEditMode);
            PointList pl = Assert.IsType<PointList>(_View.CADFile.ActiveLayer.Entities[2]);
            Assert.Equal(2, pl.Points.Count);
            Assert.Equal(4.0, pl.Points[1].Y, 9);
            // Points ended with none leaves no empty list behind.
            Menu("mnuDrawPoints");
            Key(Keys.Escape);
            Assert.Equal(3, _View.CADFile.ActiveLayer.Entities.Count);
        }

        [Fact]
        public void TextIsDrawnAsTheOutlinesOfAFont()
        {
            Menu("mnuDrawText");
            Answer("Oi");
            Click(2, 3);
            MText t = Assert.IsType<MText>(Assert.Single(_View.CADFile.ActiveLayer.Entities));
            Assert.Equal("Oi", t.Text);
            ElroBex.CAD.Region[] regions = t.ToRegions();
            // O (with its hole), the i's stem and dot.
            Assert.Equal(3, regions.Length);
            Assert.Single(regions[0].HoleCurves);
            Extremas e = Extent(t);
            Assert.Equal(2.0, e.Min.X, 6);
            Assert.Equal(3.0, e.Min.Y, 6);
            Assert.InRange(e.SpanY, 5.0, 10.0);
        }

        [Fact]
        public void DrawMoreMakesEllipseTangentsAndSpirals()
        {
            Menu("mnuDrawEllipse");
            Click(-4, -2);
            Click(4, 2);
            Key(Keys.Escape);
            Polyline el = Assert.IsType<Polyline>(Assert.Single(_View.CADFile.ActiveLayer.Entities));
            Assert.True(el.Closed);
            Assert.Equal(8.0, Extent(el).SpanX, 6);
            Assert.Equal(4.0, Extent(el).SpanY, 6);
            // Tangents of circles of radius 1 and 2 ten apart.
            Line[] t = CADUtils.Tangents(new Circle2F(new Point2F(0, 0), 1.0), new Circle2F(new Point2F(10, 0), 2.0));
            foreach (Line l in t)
            {
                Vector2F d = new Vector2F(l.Points[0], l.Points[1]);
                Assert.Equal(0.0, Vector2F.DotProduct(d, new Vector2F(new Point2F(0, 0), l.Points[0])), 6);
                Assert.Equal(0.0, Vector2F.DotProduct(d, new Vector2F(new Point2F(10, 0), l.Points[1])), 6);
            }
            Assert.Null(CADUtils.Tangents(new Circle2F(new Point2F(0, 0), 5.0), new Circle2F(new Point2F(1, 0), 1.0)));
            // A flat spiral from radius 1 to 4 at 1 per turn turns three times.
            Polyline s = CADUtils.FlatSpiral(new Point3F(0, 0, 0), 1.0, 4.0, 1.0);
            Assert.Equal(4.0, s.LastPoint.X, 9);
            Assert.Equal(109, s.Points.Count);
            Polyline h = CADUtils.SpiralPath(new Point3F(0, 0, 0), 2.0, 1.0, 3.0);
            Assert.Equal(-3.0, h.LastPoint.Z, 9);
            Assert.Equal(2.0, h.LastPoint.X, 9);
            // Five loops of radius 1 along a path 10 long, each starting left of it.
            Polyline path = new Polyline();
            path.Add(0, 0, 0);
            path.Add(10, 0, 0);
            Polyline tr = CADUtils.TrochoidalPath(path, 1.0, 2.0);
            Assert.Equal(5 * 24 + 1, tr.Points.Count);
            Assert.Equal(1.0, tr.FirstPoint.Y, 9);
            Assert.Equal(10.0, tr.LastPoint.X, 9);
        }

        // ---- Transform ----

        [Fact]
        public void MoveAndRotateFollowTheirPicks()
        {
            PointList p = new PointList();
            p.Add(2, 0, 0);
            _View.CADFile.Add(p);
            _View.Select(p);
            Menu("mnuTransformTranslate");
            Assert.Equal(_View.CurrentEditMode.Prompt, ElroBexUI.MainStatusBar.Text);
            Click(0, 0);
            Click(1, 3);
            Assert.Null(_View.CurrentEditMode);
            Point3F moved = p.Points[0] * p.Transform;
            Assert.Equal(3.0, moved.X, 9);
            Assert.Equal(3.0, moved.Y, 9);
            // Rotate a quarter turn about (1,3): centre, reference, end.
            Menu("mnuTransformRotate");
            Click(1, 3);
            Click(2, 3);
            Click(1, 5);
            Point3F turned = p.Points[0] * p.Transform;
            Assert.Equal(1.0, turned.X, 9);
            Assert.Equal(5.0, turned.Y, 9);
            // Escape in the middle of a move puts the entity back.
            Menu("mnuTransformTranslate");
            Click(0, 0);
            Mouse("OnMouseMove", MouseButtons.None, 6, 6);
            Key(Keys.Escape);
            turned = p.Points[0] * p.Transform;
            Assert.Equal(5.0, turned.Y, 9);
        }

        [Fact]
        public void PolarArrayCopiesAroundThePickedCentre()
        {
            Circle c = new Circle(5, 0, 1);
            _View.CADFile.Add(c);
            _View.Select(c);
            Menu("mnuTransformPolarArray");
            Answer("4", "360");
            Click(0, 0);
            Assert.Equal(4, _View.CADFile.ActiveLayer.Entities.Count);
            for (int i = 1; i < 4; i++)
            {
                Entity copy = _View.CADFile.ActiveLayer.Entities[i];
                Point3F centre = ((Circle)copy).Point * copy.Transform;
                Assert.Equal(i * 90.0, (Math.Atan2(centre.Y, centre.X) * 180.0 / Math.PI + 360.0) % 360.0, 6);
                Assert.Equal(5.0, Math.Sqrt(centre.X * centre.X + centre.Y * centre.Y), 9);
            }
            // Less than a full circle: the last copy lies on the angle.
            Entity[] partial = MiscUtils.PolarCopies(new Entity[] { c }, new Point3F(0, 0, 0), 3, 90.0).ToArray();
            Point3F last = ((Circle)partial[1]).Point * partial[1].Transform;
            Assert.Equal(0.0, last.X, 9);
            Assert.Equal(5.0, last.Y, 9);
        }

        [Fact]
        public void ResizeMirrorArrayAlignCenterAndApply()
        {
            Polyline a = GeometryOperationsTests.Rect(0, 0, 4, 2);
            Polyline b = GeometryOperationsTests.Rect(6, 1, 8, 3);
            _View.CADFile.Add(a);
            _View.CADFile.Add(b);
            _View.Select(a);
            Answer("50%");
            Menu("mnuTransformScale");
            Assert.Equal(2.0, Extent(a).SpanX, 9);
            Assert.Equal(2.0, Extent(a).MidX, 9);
            Answer("8");
            Menu("mnuTransformScale");
            Assert.Equal(8.0, Extent(a).SpanX, 9);
            // Mirror left to right about the middle (2,1) keeps the extent: (0,0) went to (-2,-1), now (6,-1).
            Menu("mnuTransformMirror");
            Press('x');
            Assert.Equal(-2.0, Extent(a).Min.X, 9);
            Point3F corner = a.Points[0].Point * a.Transform;
            Assert.Equal(6.0, corner.X, 9);
            Assert.Equal(-1.0, corner.Y, 9);
            // Align b's bottom with a's, then center a on the origin by its extents.
            _View.Select(b);
            Menu("mnuTransformAlign");
            Press('b');
            Assert.Equal(-1.0, Extent(b).Min.Y, 9);
            _View.ClearSelections();
            _View.Select(a);
            Menu("mnuTransformCenterExtents");
            Assert.Equal(0.0, Extent(a).MidX, 9);
            Assert.Equal(0.0, Extent(a).MidY, 9);
            Menu("mnuTransformationsApply");
            Assert.True(a.Transform.IsIdentity());
            Assert.Equal(4.0, a.Points[0].Point.X, 9);
            // Array: 3 columns by 2 rows, the original's place left out.
            Answer("3", "2", "10", "5");
            Menu("mnuTransformArrayCopy");
            Assert.Equal(2 + 5, _View.CADFile.ActiveLayer.Entities.Count);
            Extremas last = Extent(_View.CADFile.ActiveLayer.Entities[6]);
            Assert.Equal(16.0, last.Min.X, 9);
            Assert.Equal(3.0, last.Min.Y, 9);
            // Center of points: the mean of the vertices of a triangle's three corners.
            Polyline tri = new Polyline();
            tri.Add(0, 0, 0);
            tri.Add(6, 0, 0);
            tri.Add(0, 3, 0);
            Point3F m = MiscUtils.PointsCenter(new Entity[] { tri });
            Assert.Equal(2.0, m.X, 9);
            Assert.Equal(1.0, m.Y, 9);
        }

        [Fact]
        public void AlignAndMirrorPromptsTakeTheirLettersAndEscapeCancels()
        {
            Polyline a = GeometryOperationsTests.Rect(0, 0, 4, 2);
            Polyline b = GeometryOperationsTests.Rect(6, 1, 8, 3);
            _View.CADFile.Add(a);
            _View.CADFile.Add(b);
            _View.Select(a);
            _View.Select(b);
            MethodInfo isInputChar = typeof(CADView).GetMethod("IsInputChar", BindingFlags.Instance | BindingFlags.NonPublic);
            Menu("mnuTransformAlign");
            // t and h are also the main menu's mnemonics (Tools, Help)
            Assert.True((bool)isInputChar.Invoke(_View, new object[] { 't' }));
            Assert.True((bool)isInputChar.Invoke(_View, new object[] { 'h' }));
            Key(Keys.Escape);
            Assert.Null(_View.CurrentEditMode);
            Menu("mnuTransformMirror");
            Key(Keys.Escape);
            Assert.Null(_View.CurrentEditMode);
            Assert.Equal(6.0, Extent(b).Min.X, 9);
            Assert.Equal(1.0, Extent(b).Min.Y, 9);
        }

        // ---- Entity edit ----

        [Theory]
        [InlineData(4, 2, 2, 0, 4, 2, 6, 5)]
        // 3 pixels wide: a click on one lower corner also takes the other, and both move.
        [InlineData(0.3, 2, 0.15, 2, 0, 0, 0, 3)]
        public void DoubleClickOnARectangleDragsItsCorner(double width, double height, double edgeX, double edgeY,
            double cornerX, double cornerY, double newWidth, double newHeight)
        {
            PolyRectangle r = new PolyRectangle(new Point3F(0, 0, 0), width, height);
            _View.CADFile.Add(r);
            Mouse("OnMouseDoubleClick", MouseButtons.Left, edgeX, edgeY);
            Assert.Equal("RectangleCornerEditMode", _View.CurrentEditMode.GetType().Name);
            Mouse("OnMouseDown", MouseButtons.Left, cornerX, cornerY);
            Mouse("OnMouseMove", MouseButtons.Left, 6, 5);
            Mouse("OnMouseUp", MouseButtons.Left, 6, 5);
            Key(Keys.Enter);
            Assert.Null(_View.CurrentEditMode);
            Assert.Equal(newWidth, r.Width, 9);
            Assert.Equal(newHeight, r.Height, 9);
        }

        [Fact]
        public void EntityMenuEditDragsAPolylinePointAndEscapeUndoesIt()
        {
            Polyline p = new Polyline();
            p.Add(0, 0, 0);
            p.Add(5, 0, 0);
            _View.CADFile.Add(p);
            _UI.ViewContextMenus.EntityContextMenu.Tag = p;
            Menu(_UI.ViewContextMenus.EntityContextMenu, "mnuEntityEdit");
            Assert.Equal("PolylinePointMergeMode", _View.CurrentEditMode.GetType().Name);
            Mouse("OnMouseDown", MouseButtons.Left, 5, 0);
            Mouse("OnMouseMove", MouseButtons.Left, 5, 3);
            Mouse("OnMouseUp", MouseButtons.Left, 5, 3);
            Assert.Equal(3.0, p.Points[1].Point.Y, 9);
            Key(Keys.Escape);
            Assert.Null(_View.CurrentEditMode);
            Assert.Equal(0.0, p.Points[1].Point.Y, 9);
        }
    }
}
