using System;
using System.Collections.Generic;
using System.IO;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBex.Values;
using Xunit;

namespace ElroBex.Tests
{
    [Collection("MainUI")]
    public class MachiningTests
    {
        private static ElroBexUI NewMainUI(CADFile doc)
        {
            ElroBexUI ui = new ElroBexUI();
            ElroBexUI.MainUI = ui;
            ui.ActiveView.CADFile = doc;
            ui.CADFileTree.CADFile = doc;
            return ui;
        }

        /// <summary>
        /// A 20×10 counter-clockwise rectangle from the origin.
        /// </summary>
        private static Polyline Rectangle()
        {
            return GeometryOperationsTests.Rect(0, 0, 20, 10);
        }

        /// <summary>
        /// The operation inserted through the program's handler on the selected entity, with a
        /// 6 mm tool cutting to -6 at 3 mm steps, and generated through the handler's utility.
        /// </summary>
        private static T InsertAndGenerate<T>(ElroBexUI ui, Entity e, Action insert, Action<T> set) where T : MachineOp
        {
            ui.ActiveView.ClearSelections();
            ui.ActiveView.Select(e);
            insert();
            T mop = (T)ui.ActiveView.CADFile.MachineOps[ui.ActiveView.CADFile.MachineOps.Count - 1];
            mop.ToolDiameter = 6;
            set(mop);
            CAMUtils.GenerateToolpaths(ui.ActiveView);
            return mop;
        }

        private static void Extents(Polyline tp, out Point3F min, out Point3F max)
        {
            min = new Point3F(double.MaxValue, double.MaxValue, double.MaxValue);
            max = new Point3F(double.MinValue, double.MinValue, double.MinValue);
            tp.GetExtrema(ref min, ref max, false);
        }

        private static MOPProfile OutsideProfile(ElroBexUI ui, Entity e, Action<MOPProfile> more)
        {
            return InsertAndGenerate<MOPProfile>(ui, e, ui.InsertCAM_25DProfile, m =>
            {
                m.DepthIncrement = 3;
                m.TargetDepth = -6;
                if (more != null)
                    more(m);
            });
        }

        [Fact]
        public void ProfileIsInsertedOnTheSelectionAndSurvivesSaveAndOpen()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            ElroBexUI ui = NewMainUI(doc);
            ui.ActiveView.Select(rect);

            ui.InsertCAM_25DProfile();
            MOPProfile mop = Assert.IsType<MOPProfile>(Assert.Single(doc.MachineOps));
            Assert.Equal(new[] { rect.ID }, mop.PrimitiveIds);
            Assert.Same(mop, ui.ObjectProperties.SelectedObject);
            Assert.True(mop.HoldingTabs.IsDefault);

            mop.InsideOutside = InsideOutsideOptions.Inside;
            mop.HoldingTabs = new CBValue<HoldingTabInfo>(new HoldingTabInfo { TabMethod = TabMethodOption.Manual, Width = 2 });
            mop.Tabs = new List<HoldingTab> { new HoldingTab { ParentEntityID = new EntityIdentifier(rect.ID), ParametricPoint = 0.25, Normal = new Vector2F(1, 0) } };
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ebx");
            try
            {
                doc.SaveAs(path);
                MOPProfile read = Assert.IsType<MOPProfile>(Assert.Single(CADFile.Open(path).MachineOps));
                Assert.Equal(mop.Name, read.Name);
                Assert.Equal(new[] { rect.ID }, read.PrimitiveIds);
                Assert.Equal(InsideOutsideOptions.Inside, read.InsideOutside);
                Assert.True(read.HoldingTabs.IsValue);
                Assert.Equal(2, read.HoldingTabs.Value.Width);
                Assert.Equal(0.25, Assert.Single(read.Tabs).ParametricPoint);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void OutsideProfileGivesTwoPassesOffsetByTheToolRadius()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            MOPProfile mop = OutsideProfile(NewMainUI(doc), rect, null);

            Assert.Equal(2, mop.ToolPaths.Length);
            Assert.Equal(2, mop.Toolpaths2.CutOrder.Count);
            double[] z = { -3, -6 };
            for (int i = 0; i < 2; i++)
            {
                Point3F min, max;
                Extents(mop.ToolPaths[i], out min, out max);
                Assert.Equal(-3, min.X, 6);
                Assert.Equal(-3, min.Y, 6);
                Assert.Equal(23, max.X, 6);
                Assert.Equal(13, max.Y, 6);
                Assert.Equal(z[i], min.Z, 9);
                Assert.Equal(z[i], max.Z, 9);
            }
        }

        [Fact]
        public void OpenPolylineIsProfiledOnTheSideItTurnsTo()
        {
            // An open outline is taken as closed to tell its inside: this one turns
            // counter-clockwise, so outside is the right of its direction, below the first leg.
            CADFile doc = new CADFile();
            Polyline open = new Polyline();
            open.Add(new Point3F(0, 0, 0));
            open.Add(new Point3F(10, 0, 0));
            open.Add(new Point3F(10, 10, 0));
            doc.Add(open);
            ElroBexUI ui = NewMainUI(doc);

            MOPProfile outside = OutsideProfile(ui, open, null);
            Assert.Equal(new Point3F(0, -3, -3), outside.ToolPaths[0].FirstPoint);
            MOPProfile inside = OutsideProfile(ui, open, m => m.InsideOutside = InsideOutsideOptions.Inside);
            Assert.Equal(new Point3F(0, 3, -3), inside.ToolPaths[0].FirstPoint);
        }

        [Fact]
        public void PocketPassesStayInside()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            MOPPocket mop = InsertAndGenerate<MOPPocket>(NewMainUI(doc), rect, ElroBexUI.MainUI.InsertCAM_Pocket, m =>
            {
                m.ToolDiameter = 4;
                m.StepOver = 0.5;
                m.TargetDepth = -1;
            });

            Assert.True(mop.ToolPaths.Length > 1);
            foreach (Polyline tp in mop.ToolPaths)
            {
                Point3F min, max;
                Extents(tp, out min, out max);
                Assert.True(min.X >= 2 - 1E-9 && min.Y >= 2 - 1E-9 && max.X <= 18 + 1E-9 && max.Y <= 8 + 1E-9);
            }
            // the last pass runs along the edge, the tool radius inside
            Extents(mop.ToolPaths[mop.ToolPaths.Length - 1], out Point3F lo, out Point3F hi);
            Assert.Equal(2, lo.X, 6);
            Assert.Equal(18, hi.X, 6);
        }

        [Fact]
        public void DrillAtTwoPointsGivesTwoPlunges()
        {
            CADFile doc = new CADFile();
            PointList pts = new PointList();
            pts.Add(1, 2, 0);
            pts.Add(5, 6, 0);
            doc.Add(pts);
            MOPDrill mop = InsertAndGenerate<MOPDrill>(NewMainUI(doc), pts, ElroBexUI.MainUI.InsertCAM_Drill, m => m.TargetDepth = -5);

            Assert.Equal(2, mop.ToolPaths.Length);
            Assert.Equal(new Point3F(1, 2, 0), mop.ToolPaths[0].FirstPoint);
            Assert.Equal(new Point3F(1, 2, -5), mop.ToolPaths[0].LastPoint);
            Assert.Equal(new Point3F(5, 6, -5), mop.ToolPaths[1].LastPoint);
            Assert.Equal(2, mop.GetPointList().Count);
        }

        [Fact]
        public void TabsRaiseThePassesAtTheirPositions()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            Vector2F normal = Vector2F.Undefined;
            double at = rect.GetParametricPoint(new Point2F(10, 0), ref normal);
            MOPProfile mop = OutsideProfile(NewMainUI(doc), rect, m =>
            {
                m.HoldingTabs = new CBValue<HoldingTabInfo>(new HoldingTabInfo { TabMethod = TabMethodOption.Manual, Width = 4, Height = 2 });
                m.Tabs = new List<HoldingTab> { new HoldingTab { ParentEntityID = new EntityIdentifier(rect.ID), ParametricPoint = at, Normal = normal } };
            });

            // The pass at -3 lies above the tab top (-4) and is left; the one at -6 climbs to -4
            // across the tab (width 4 + tool 6 about x = 10, below the bottom edge) only.
            Assert.All(mop.ToolPaths[0].Points, p => Assert.Equal(-3, p.Point.Z, 9));
            foreach (PolylineItem p in mop.ToolPaths[1].Points)
            {
                bool inTab = p.Point.Y < 0 && Math.Abs(p.Point.X - 10) < 5 - 1E-6;
                if (inTab)
                    Assert.Equal(-4, p.Point.Z, 9);
                else if (Math.Abs(Math.Abs(p.Point.X - 10) - 5) > 1E-6 || p.Point.Y >= 0)
                    Assert.Equal(-6, p.Point.Z, 9);
            }
            Assert.Contains(mop.ToolPaths[1].Points, p => p.Point.Z == -4);

            // The automatic method puts the given number of tabs round the outline itself.
            mop.HoldingTabs = new CBValue<HoldingTabInfo>(new HoldingTabInfo { TabMethod = TabMethodOption.Automatic, NumberOfTabs = 2, Width = 4, Height = 2 });
            CAMUtils.GenerateToolpaths(ElroBexUI.MainUI.ActiveView);
            Assert.Equal(2, mop.Tabs.Count);
            Assert.Equal(4, mop.ToolPaths[1].Points.FindAll(p => p.Point.Z == -4).Count);
        }

        [Fact]
        public void LeadInRampsDownIntoEachPass()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            MOPProfile mop = OutsideProfile(NewMainUI(doc), rect, m =>
            {
                m.LeadInMove.LeadInType = LeadInTypeOptions.Tangent;
                m.LeadInMove.SpiralAngle = 45;
            });

            // one depth increment above the pass, 3 back along the first leg, then round the
            // whole outline and back to its start
            Polyline tp = mop.ToolPaths[1];
            Assert.False(tp.Closed);
            Assert.Equal(-3, tp.FirstPoint.Z, 9);
            Assert.Equal(-6, tp.Points[1].Point.Z, 9);
            Assert.Equal(3, Point2F.Distance((Point2F)tp.FirstPoint, (Point2F)tp.Points[1].Point), 6);
            Assert.Equal(tp.Points[1].Point, tp.LastPoint);
        }

        [Fact]
        public void MoldOfARaisedPyramidKeepsItsRelief()
        {
            CADFile doc = new CADFile();
            Surface pyramid = Pyramid();
            for (int i = 0; i < pyramid.Points.Count; i++)
            {
                Point3F p = pyramid.Points[i];
                pyramid.Points[i] = new Point3F(p.X, p.Y, p.Z + 5);
            }
            doc.Add(pyramid);
            ElroBexUI ui = NewMainUI(doc);

            // The pyramid stands from 5 to 15 over the default mold base 0; the mold is not flat.
            MOP3DSurface mop = InsertAndGenerate<MOP3DSurface>(ui, pyramid, ui.InsertCAM_3DSurface, m =>
            {
                m.Mold = true;
                m.DepthIncrement = 0;
                m.StepOver = 0.1;
            });
            Assert.NotEmpty(mop.ToolPaths);
            // Mirrored about the base the apex falls below the only pass at 5, the slopes between.
            double low = double.MaxValue;
            int slope = 0;
            foreach (Polyline tp in mop.ToolPaths)
            {
                foreach (PolylineItem pi in tp.Points)
                {
                    low = Math.Min(low, pi.Point.Z);
                    if (pi.Point.Z > 6 && pi.Point.Z < 9)
                        slope++;
                }
            }
            Assert.Equal(5, low, 6);
            Assert.True(slope > 0);
        }

        [Fact]
        public void WaterlineGoesRoundABoxAtEveryLevel()
        {
            CADFile doc = new CADFile();
            Surface box = new Surface();
            for (int k = 0; k < 2; k++)
            {
                box.Points.Add(new Point3F(0, 0, 10 * k));
                box.Points.Add(new Point3F(20, 0, 10 * k));
                box.Points.Add(new Point3F(20, 10, 10 * k));
                box.Points.Add(new Point3F(0, 10, 10 * k));
            }
            box.Faces = new TriangleFace[]
            {
                new TriangleFace(4, 5, 6), new TriangleFace(4, 6, 7),
                new TriangleFace(0, 2, 1), new TriangleFace(0, 3, 2),
                new TriangleFace(0, 1, 5), new TriangleFace(0, 5, 4),
                new TriangleFace(1, 2, 6), new TriangleFace(1, 6, 5),
                new TriangleFace(2, 3, 7), new TriangleFace(2, 7, 6),
                new TriangleFace(3, 0, 4), new TriangleFace(3, 4, 7),
            };
            doc.Add(box);
            ElroBexUI ui = NewMainUI(doc);

            MOP3DSurface mop = InsertAndGenerate<MOP3DSurface>(ui, box, ui.InsertCAM_3DSurface, m =>
            {
                m.Profile3DMethod = Profile3DMethods.WaterlineFinish;
                m.DepthIncrement = 2.5;
            });
            List<double> levels = new List<double>();
            foreach (Polyline tp in mop.ToolPaths)
            {
                if (!levels.Contains(tp.FirstPoint.Z))
                    levels.Add(tp.FirstPoint.Z);
            }
            Assert.Equal(new double[] { 10, 7.5, 5, 2.5, 0 }, levels.ToArray());
        }

        [Fact]
        public void TangentLeadInWithDefaultRadiusAndAngleLeavesThePassAsIs()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            // Tangent chosen, radius and ramp angle left at their default 0: no lead-in, and no
            // point off at infinity.
            MOPProfile mop = OutsideProfile(NewMainUI(doc), rect, m => m.LeadInMove.LeadInType = LeadInTypeOptions.Tangent);
            Assert.Equal(2, mop.ToolPaths.Length);
            Assert.All(mop.ToolPaths, tp => Assert.True(tp.Closed));
        }

        /// <summary>
        /// A pyramid 20×20 at the base, 10 high: Z = 10 - the larger of |x-10| and |y-10|.
        /// </summary>
        private static Surface Pyramid()
        {
            Surface s = new Surface();
            s.Points.Add(new Point3F(0, 0, 0));
            s.Points.Add(new Point3F(20, 0, 0));
            s.Points.Add(new Point3F(20, 20, 0));
            s.Points.Add(new Point3F(0, 20, 0));
            s.Points.Add(new Point3F(10, 10, 10));
            s.Faces = new TriangleFace[] { new TriangleFace(0, 1, 4), new TriangleFace(1, 2, 4), new TriangleFace(2, 3, 4), new TriangleFace(3, 0, 4) };
            return s;
        }

        [Fact]
        public void SurfaceProfileFollowsAPyramid()
        {
            CADFile doc = new CADFile();
            Surface pyramid = Pyramid();
            doc.Add(pyramid);
            ElroBexUI ui = NewMainUI(doc);

            // Horizontal scanlines: never below the surface, at most a radius (rounded to whole
            // grid cells, 0.6 apart) above it (slope 1).
            MOP3DSurface mop = InsertAndGenerate<MOP3DSurface>(ui, pyramid, ui.InsertCAM_3DSurface, m =>
            {
                m.DepthIncrement = 0;
                m.StepOver = 0.1;
            });
            Assert.NotEmpty(mop.ToolPaths);
            double top = double.MinValue;
            foreach (Polyline tp in mop.ToolPaths)
            {
                foreach (PolylineItem pi in tp.Points)
                {
                    double z = 10 - Math.Max(Math.Abs(pi.Point.X - 10), Math.Abs(pi.Point.Y - 10));
                    Assert.InRange(pi.Point.Z, z - 0.01, Math.Max(z, 0) + 3.31);
                    top = Math.Max(top, pi.Point.Z);
                }
            }
            Assert.Equal(10, top, 3);

            // Waterline: the contour at each level lies one tool radius outside the pyramid's cut.
            mop = InsertAndGenerate<MOP3DSurface>(ui, pyramid, ui.InsertCAM_3DSurface, m =>
            {
                m.Profile3DMethod = Profile3DMethods.WaterlineFinish;
                m.DepthIncrement = 2.5;
            });
            Assert.NotEmpty(mop.ToolPaths);
            foreach (Polyline tp in mop.ToolPaths)
            {
                foreach (PolylineItem pi in tp.Points)
                {
                    double half = 10 - pi.Point.Z;
                    double dx = Math.Max(Math.Abs(pi.Point.X - 10) - half, 0), dy = Math.Max(Math.Abs(pi.Point.Y - 10) - half, 0);
                    Assert.InRange(Math.Sqrt(dx * dx + dy * dy), 2.99, 3.01);
                }
            }
        }

        [Fact]
        public void NCFileIsReadAsItsMoves()
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, "%\n(test)\nG0 X0 Y0 Z5\nG1 Z-1 F100\nX10\nG2 X20 Y0 I5 J0\nG0 Z5\nG91 G1 X-5\n");
            try
            {
                MOPNCFile mop = new MOPNCFile();
                mop.gcode = new GCodeFile(path);
                mop.GenerateToolpaths(new CADFile());

                Assert.Equal(2, mop.ToolPaths.Length);
                Polyline tp = mop.ToolPaths[0];
                Assert.Equal(4, tp.Points.Count);
                Assert.Equal(new Point3F(0, 0, 5), tp.FirstPoint);
                Assert.Equal(new Point3F(20, 0, -1), tp.LastPoint);
                Assert.Equal(-1, tp.Points[2].Bulge, 9);
                Assert.Equal(new Point3F(15, 0, 5), mop.ToolPaths[1].LastPoint);
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// The grid's editor service: DropDownControl lets the test act as the user would.
        /// </summary>
        private class DropDownService : IServiceProvider, System.Windows.Forms.Design.IWindowsFormsEditorService
        {
            public Action<System.Windows.Forms.Control> User;
            public object GetService(Type t) { return t == typeof(System.Windows.Forms.Design.IWindowsFormsEditorService) ? this : null; }
            public void DropDownControl(System.Windows.Forms.Control c) { User(c); }
            public void CloseDropDown() { }
            public System.Windows.Forms.DialogResult ShowDialog(System.Windows.Forms.Form f) { return System.Windows.Forms.DialogResult.Cancel; }
        }

        private static object EditInGrid(object owner, string property, Action<System.Windows.Forms.Control> user)
        {
            System.ComponentModel.PropertyDescriptor pd = System.ComponentModel.TypeDescriptor.GetProperties(owner)[property];
            System.Drawing.Design.UITypeEditor editor = (System.Drawing.Design.UITypeEditor)pd.GetEditor(typeof(System.Drawing.Design.UITypeEditor));
            return editor.EditValue(null, new DropDownService { User = user }, pd.GetValue(owner));
        }

        private static T Find<T>(System.Windows.Forms.Control c) where T : System.Windows.Forms.Control
        {
            foreach (System.Windows.Forms.Control child in c.Controls)
                if (child is T)
                    return (T)child;
            return null;
        }

        [Fact]
        public void StepoverFeedrateEditorTakesATypedFeedrateOrAPickedOption()
        {
            MOPProfile mop = new MOPProfile();
            CBValue_StepoverFeedrate typed = Assert.IsType<CBValue_StepoverFeedrate>(EditInGrid(mop, "StepoverFeedrate", c => Find<System.Windows.Forms.TextBox>(c).Text = "250"));
            Assert.Equal(StepoverFeedrateOptions.Value, typed.Option);
            Assert.Equal(250, typed.Feedrate);
            Assert.Equal(StepoverFeedrateOptions.PlungeFeedrate, mop.StepoverFeedrate.Option);

            mop.StepoverFeedrate = typed;
            CBValue_StepoverFeedrate picked = Assert.IsType<CBValue_StepoverFeedrate>(EditInGrid(mop, "StepoverFeedrate", c => Find<System.Windows.Forms.ListBox>(c).SelectedItem = StepoverFeedrateOptions.CutFeedrate));
            Assert.Equal(StepoverFeedrateOptions.CutFeedrate, picked.Option);
            Assert.Same(typed, EditInGrid(mop, "StepoverFeedrate", c => { }));
        }

        [Fact]
        public void CBValueEditorSetsTheStateOnACopy()
        {
            MOPProfile mop = new MOPProfile();
            mop.HoldingTabs = new CBValue<HoldingTabInfo>(new HoldingTabInfo { TabMethod = TabMethodOption.Manual });
            mop.HoldingTabs.SetCache(mop.HoldingTabs.Value);
            CBValue<HoldingTabInfo> result = Assert.IsType<CBValue<HoldingTabInfo>>(EditInGrid(mop, "HoldingTabs", c => Find<System.Windows.Forms.ListBox>(c).SelectedItem = CBValueStates.Default));
            Assert.True(result.IsDefault);
            Assert.False(result.IsCacheSet);
            Assert.True(mop.HoldingTabs.IsValue);
        }

        [Fact]
        public void HoldingTabsValueStartsFromTheStyleInUseAndInheritedStyleTakesItAgain()
        {
            CADFile doc = new CADFile();
            Polyline rect = Rectangle();
            doc.Add(rect);
            ElroBexUI ui = NewMainUI(doc);
            MOPProfile mop = OutsideProfile(ui, rect, null);
            CAMTemplate old = ElroBexUI.ActiveCAMTemplate;
            // the active style is a variant: its tabs are those of the style it inherits from
            CAMStyleLibrary styles = new CAMStyleLibrary();
            CAMStyle style = new CAMStyle("Style");
            style.HoldingTabs = new HoldingTabInfo { TabMethod = TabMethodOption.Automatic, NumberOfTabs = 2, Width = 4, Height = 2 };
            styles.Add(style);
            styles.Add(new CAMStyle("Style1") { Style = "Style" });
            ElroBexUI.ActiveCAMTemplate = styles.Find("Style1");
            try
            {
                // the row as the grid hands it to the CBValue menu
                XPropertyGridItem row = new XPropertyGridItem("HoldingTabs");
                row.PropertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(mop)["HoldingTabs"];
                row.Value = mop.HoldingTabs;
                System.Windows.Forms.ContextMenuStrip menu = ui.ViewContextMenus.CBValueContextMenu;
                menu.Tag = row;
                menu.Items["mnuCBValue_Value"].PerformClick();
                Assert.True(mop.HoldingTabs.IsValue);
                Assert.Equal(4, mop.HoldingTabs.Value.Width);
                mop.HoldingTabs.Value.Width = 6;
                Assert.Equal(4, style.HoldingTabs.Width);

                menu.Items["mnuCBValue_InheritedStyle"].PerformClick();
                Assert.Equal(4, mop.HoldingTabs.Value.Width);
                Assert.NotSame(style.HoldingTabs, mop.HoldingTabs.Value);
                CAMUtils.GenerateToolpaths(ui.ActiveView);
                Assert.Equal(2, mop.Tabs.Count);
            }
            finally
            {
                ElroBexUI.ActiveCAMTemplate = old;
            }
        }
    }
}
