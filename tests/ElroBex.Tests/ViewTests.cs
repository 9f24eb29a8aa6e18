using System.Drawing;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using Xunit;

namespace ElroBex.Tests
{
    public class ViewTests
    {
        /// <summary>
        /// A CADView whose mouse input the tests can feed as the window would.
        /// </summary>
        private class TestView : CADView
        {
            public void MouseDown(MouseButtons b, int x, int y) { OnMouseDown(new MouseEventArgs(b, 1, x, y, 0)); }
            public void MouseMove(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
            public void MouseUp(MouseButtons b, int x, int y) { OnMouseUp(new MouseEventArgs(b, 1, x, y, 0)); }
            public void Wheel(int x, int y, int delta) { OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta)); }
        }

        private class ClickMode : EditMode
        {
            public int Downs;
            public ClickMode(ICADView v) : base(v) { }
            public override bool OnMouseDown(object sender, MouseEventArgs e)
            {
                Downs++;
                ReturnOK();
                return true;
            }
        }

        /// <summary>
        /// An operation holding toolpaths as a generation leaves them.
        /// </summary>
        private class PathsOp : ElroBex.CAM.MOPEngrave
        {
            public PathsOp(params Polyline[] paths) { _ToolPaths = paths; }
        }

        private static TestView NewView(CADFile doc)
        {
            TestView view = new TestView();
            view.Size = new Size(400, 300);
            view.CADFile = doc;
            return view;
        }

        internal static ToolStripMenuItem FindItem(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem i in items)
            {
                ToolStripMenuItem m = i as ToolStripMenuItem;
                if (m == null)
                    continue;
                if (m.Name == name)
                    return m;
                ToolStripMenuItem found = FindItem(m.DropDownItems, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static int CountPixels(CADView view, System.Func<Color, bool> match)
        {
            using (Bitmap bmp = new Bitmap(view.Width, view.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                    view.PaintView(g);
                int n = 0;
                for (int x = 0; x < bmp.Width; x++)
                    for (int y = 0; y < bmp.Height; y++)
                        if (match(bmp.GetPixel(x, y)))
                            n++;
                return n;
            }
        }

        [Fact]
        public void ZoomToFitShowsTheDrawingWithAMargin()
        {
            CADFile doc = new CADFile();
            doc.Add(GeometryOperationsTests.Rect(0, 0, 200, 100));
            TestView view = NewView(doc);
            FindItem(new MenuManagerViewContext(view).ViewContextMenu.Items, "mnuZoomToFit").PerformClick();
            // 400 x 300 less 5% on each side: 360 / 200 wide limits the scale to 1.8.
            PointF lowerLeft = view.DrawingToScreen(new Point3F(0, 0, 0));
            PointF upperRight = view.DrawingToScreen(new Point3F(200, 100, 0));
            Assert.Equal(20f, lowerLeft.X, 3);
            Assert.Equal(240f, lowerLeft.Y, 3);
            Assert.Equal(380f, upperRight.X, 3);
            Assert.Equal(60f, upperRight.Y, 3);
        }

        [Fact]
        public void ScreenAndDrawingPointsMapBothWaysAfterZoomPanAndRotate()
        {
            CADFile doc = new CADFile();
            doc.Add(GeometryOperationsTests.Rect(-50, -20, 70, 40));
            TestView view = NewView(doc);
            view.ZoomToFit();
            // The wheel zooms about the cursor: the drawing point under it stays put.
            Point3F under = view.ScreenToDrawing(new PointF(300, 80));
            view.Wheel(300, 80, 240);
            Point3F after = view.ScreenToDrawing(new PointF(300, 80));
            Assert.Equal(under.X, after.X, 6);
            Assert.Equal(under.Y, after.Y, 6);
            // The middle button pans by the mouse move.
            PointF before = view.DrawingToScreen(new Point3F(10, 5, 0));
            view.MouseDown(MouseButtons.Middle, 100, 100);
            view.MouseMove(130, 90);
            view.MouseUp(MouseButtons.Middle, 130, 90);
            PointF moved = view.DrawingToScreen(new Point3F(10, 5, 0));
            Assert.Equal(before.X + 30, moved.X, 3);
            Assert.Equal(before.Y - 10, moved.Y, 3);
            foreach (ElroBex.UI.ProjectionModes mode in new[] { ElroBex.UI.ProjectionModes.Orthographic, ElroBex.UI.ProjectionModes.Perspective })
            {
                view.ViewProjection.Projection = mode;
                view.ViewProjection.Rotate(40, -25);
                Point3F p = new Point3F(12.5, -7.25, 0);
                Point3F back = view.ScreenToDrawing(view.DrawingToScreen(p));
                Assert.Equal(p.X, back.X, 3);
                Assert.Equal(p.Y, back.Y, 3);
            }
            // Reset brings back the plain top view of the whole drawing.
            FindItem(new MenuManagerViewContext(view).ViewContextMenu.Items, "mnuViewReset").PerformClick();
            Assert.True(view.ViewProjection.Rotation.IsIdentity());
        }

        [Fact]
        public void ShowGridItemReachesTheSettingsAndThePicture()
        {
            ElroBexConfig.Defaults.AntiAlias = false;
            ElroBexConfig.Defaults.ViewAxis = false;
            TestView view = NewView(new CADFile());
            view.ZoomToFit();
            MenuManagerViewContext menus = new MenuManagerViewContext(view);
            ToolStripMenuItem item = FindItem(menus.ViewContextMenu.Items, "mnuShowGrid");
            System.Func<Color, bool> notWhite = c => c.R != 255 || c.G != 255 || c.B != 255;

            item.Checked = true;
            Assert.True(ElroBexConfig.Defaults.ShowGrid);
            Assert.True(CountPixels(view, notWhite) > 1000);

            item.Checked = false;
            Assert.False(ElroBexConfig.Defaults.ShowGrid);
            Assert.Equal(0, CountPixels(view, notWhite));
            ElroBexConfig.Defaults.ShowGrid = true;
            ElroBexConfig.Defaults.ViewAxis = true;
        }

        [Fact]
        public void EntitiesOfVisibleLayersShowInTheirLayerColour()
        {
            ElroBexConfig.Defaults.AntiAlias = false;
            CADFile doc = new CADFile();
            doc.ActiveLayer.Color = Color.FromArgb(255, 0, 0);
            doc.Add(GeometryOperationsTests.Rect(0, 0, 100, 50));
            doc.Add(new Circle(50, 25, 20));
            Layer hidden = doc.CreateLayer("hidden");
            hidden.Color = Color.FromArgb(0, 0, 255);
            hidden.Visible = false;
            doc.ActiveLayer = hidden;
            doc.Add(GeometryOperationsTests.Rect(10, 10, 90, 40));
            TestView view = NewView(doc);
            view.ZoomToFit();
            Assert.True(CountPixels(view, c => c.R == 255 && c.G == 0 && c.B == 0) > 400);
            Assert.Equal(0, CountPixels(view, c => c.R == 0 && c.G == 0 && c.B == 255));
        }

        [Fact]
        public void APartsToolpathsShowUnlessFilteredOutOrSwitchedOff()
        {
            ElroBexConfig.Defaults.AntiAlias = false;
            CADFile doc = new CADFile();
            doc.Add(GeometryOperationsTests.Rect(0, 0, 100, 50));
            PathsOp op = new PathsOp(GeometryOperationsTests.Rect(5, 5, 95, 45), GeometryOperationsTests.Rect(10, 10, 90, 40));
            ElroBex.CAM.CAMPart part = new ElroBex.CAM.CAMPart(doc);
            part.MachineOps.Add(op);
            doc.Parts.Add(part);
            TestView view = NewView(doc);
            view.ZoomToFit();
            System.Func<Color, bool> toolpath = c => c.R == 0 && c.G == 120 && c.B == 255;
            Assert.True(CountPixels(view, toolpath) > 400);

            view.ShowToolpathFilter(true);
            Assert.True(view.ToolpathFilterVisible);
            CheckedListBox list = (CheckedListBox)view.Controls[0].Controls[0];
            Assert.Equal(1, list.Items.Count);
            list.SetItemChecked(0, false);
            Assert.Equal(0, CountPixels(view, toolpath));
            list.SetItemChecked(0, true);
            doc.ShowToolpaths = false;
            Assert.Equal(0, CountPixels(view, toolpath));
        }

        [Fact]
        public void ClicksGoToTheEditModeFirstAndSelectOtherwise()
        {
            CADFile doc = new CADFile();
            Polyline p = GeometryOperationsTests.Rect(0, 0, 200, 100);
            doc.Add(p);
            TestView view = NewView(doc);
            view.ZoomToFit();
            Point onEdge = Point.Round(view.DrawingToScreen(new Point3F(100, 0, 0)));

            ClickMode mode = new ClickMode(view);
            view.SetEditMode(mode);
            view.MouseDown(MouseButtons.Left, onEdge.X, onEdge.Y);
            view.MouseUp(MouseButtons.Left, onEdge.X, onEdge.Y);
            Assert.Equal(1, mode.Downs);
            Assert.Null(view.CurrentEditMode);
            Assert.Empty(view.Selection);

            view.MouseDown(MouseButtons.Left, onEdge.X, onEdge.Y + 2);
            view.MouseUp(MouseButtons.Left, onEdge.X, onEdge.Y + 2);
            Assert.Same(p, Assert.Single(view.Selection));
            EntityTestResult hit = view.GetEntityAtViewPoint(new Point(onEdge.X, onEdge.Y + 2));
            Assert.Equal(p.ID, hit.EntityID.EntityID);
            Assert.Equal(0.0, hit.Nearest.Y, 1);

            view.MouseDown(MouseButtons.Left, 5, 5);
            view.MouseUp(MouseButtons.Left, 5, 5);
            Assert.Empty(view.Selection);
        }

        [Fact]
        public void SnapItemsDecideThePickedPoint()
        {
            CADFile doc = new CADFile();
            doc.Add(GeometryOperationsTests.Rect(0, 0, 200, 100));
            TestView view = NewView(doc);
            view.ZoomToFit();
            MenuManagerViewContext menus = new MenuManagerViewContext(view);
            ToolStripMenuItem toGrid = FindItem(menus.ViewContextMenu.Items, "mnuViewSnapToGrid");
            ToolStripMenuItem toObjects = FindItem(menus.ViewContextMenu.Items, "mnuViewSnapToObjects");
            PointF nearCorner = view.DrawingToScreen(new Point3F(198.5, 99, 0));
            Point mouse = Point.Round(view.DrawingToScreen(new Point3F(23, 42, 0)));

            toGrid.Checked = false;
            toObjects.Checked = true;
            Point3F p = view.GetSelectionPoint(Point.Round(nearCorner));
            Assert.Equal(200.0, p.X, 6);
            Assert.Equal(100.0, p.Y, 6);
            p = view.GetSelectionPoint(mouse);
            Assert.InRange(p.X, 22.5, 23.5);

            toGrid.Checked = true;
            p = view.GetSelectionPoint(mouse);
            Assert.Equal(20.0, p.X, 6);
            Assert.Equal(40.0, p.Y, 6);
            toGrid.Checked = false;
        }

        [Fact]
        public void MouseCoordinatesShowInTheStatusBar()
        {
            ElroBexConfig.Defaults.SnapToGrid = false;
            TestView view = NewView(new CADFile());
            view.ViewProjection.Scale = 2.0;
            ElroBexUI.StatusBarCoordinates = new StatusBarPanel();
            view.MouseMove(220, 130);
            Assert.Equal("X 10  Y 10", ElroBexUI.StatusBarCoordinates.Text);
            ElroBexUI.StatusBarCoordinates = null;
        }
    }
}
