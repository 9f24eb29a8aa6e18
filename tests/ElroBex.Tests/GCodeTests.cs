using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.UI;
using Xunit;

namespace ElroBex.Tests
{
    /// <summary>
    /// G-code output and post processors, on toolpaths held as a generation
    /// leaves them. The post processors are read from a scratch folder that starts empty, so it
    /// gets the default one shipped with the program.
    /// </summary>
    public class GCodeTests : IDisposable
    {
        private readonly string _Folder = Path.Combine(Path.GetTempPath(), "elrobex-gcode-" + Guid.NewGuid().ToString("N"));

        private readonly PostProcessorCollection _SavedPosts = ElroBexConfig.Defaults.PostProcessors;

        public GCodeTests()
        {
            Directory.CreateDirectory(_Folder);
            PostProcessorCollection posts = new PostProcessorCollection();
            posts.Folder = Path.Combine(_Folder, "posts");
            posts.ScanFolder();
            ElroBexConfig.Defaults.PostProcessors = posts;
        }

        public void Dispose()
        {
            ElroBexConfig.Defaults.PostProcessors = _SavedPosts;
            Directory.Delete(_Folder, true);
        }

        private class ProfileOp : MOPProfile
        {
            public ProfileOp(ToolpathSequence s) { _Toolpaths2 = s; }
        }

        private class DrillOp : MOPDrill
        {
            public DrillOp(ToolpathSequence s) { _Toolpaths2 = s; }
        }

        private static readonly double Quarter = Math.Tan(Math.PI / 8);

        /// <summary>
        /// The outside profile of the 20×10 rectangle at (0,0) for a 6 mm tool: the rectangle
        /// 3 mm out with rounded corners, counter-clockwise from (0,-3), at Z = 0.
        /// </summary>
        private static Polyline OffsetRectangle()
        {
            Polyline p = new Polyline();
            p.Add(new ElroBex.Geom.Point3F(0, -3, 0), 0);
            p.Add(new ElroBex.Geom.Point3F(20, -3, 0), Quarter);
            p.Add(new ElroBex.Geom.Point3F(23, 0, 0), 0);
            p.Add(new ElroBex.Geom.Point3F(23, 10, 0), Quarter);
            p.Add(new ElroBex.Geom.Point3F(20, 13, 0), 0);
            p.Add(new ElroBex.Geom.Point3F(0, 13, 0), Quarter);
            p.Add(new ElroBex.Geom.Point3F(-3, 10, 0), 0);
            p.Add(new ElroBex.Geom.Point3F(-3, 0, 0), Quarter);
            p.Closed = true;
            return p;
        }

        private static ProfileOp TwoPassProfile()
        {
            ToolpathSequence s = new ToolpathSequence();
            s.Toolpaths.Add(new ToolpathSequenceItem(OffsetRectangle(), -3));
            s.Toolpaths.Add(new ToolpathSequenceItem(OffsetRectangle(), -6));
            return new ProfileOp(s) { Name = "Outline", ToolDiameter = 6, ToolNumber = 2, SpindleSpeed = 12000, CutFeedrate = 300, PlungeFeedrate = 30, ClearancePlane = 5 };
        }

        private string[] Produce(CADFile doc, MachineOp mop)
        {
            doc.MachineOps.Add(mop);
            return Produce(doc, view => CAMUtils.GenerateGCodeOutput(view, null, mop));
        }

        private string[] Produce(CADFile doc, Action<CADView> produce)
        {
            doc.MachiningOptions.OutFile = Path.Combine(_Folder, "out.nc");
            doc.MachiningOptions.RebuildToolpathBeforePost = RebuildToolpathOptions.IfNeeded;
            using (CADView view = new CADView())
            {
                view.CADFile = doc;
                produce(view);
            }
            return File.ReadAllLines(doc.MachiningOptions.OutFile);
        }

        /// <summary>
        /// A part holding a 10 mm cut along X from the origin at Z = -1 for each name.
        /// </summary>
        private static CAMPart Part(CADFile doc, params string[] cuts)
        {
            CAMPart part = new CAMPart(doc) { Name = "Part" + (doc.Parts.Count + 1) };
            foreach (string name in cuts)
            {
                Polyline tp = new Polyline();
                tp.Add(0, 0, -1);
                tp.Add(10, 0, -1);
                ToolpathSequence s = new ToolpathSequence();
                s.Toolpaths.Add(new ToolpathSequenceItem(tp, 0));
                part.MachineOps.Add(new ProfileOp(s) { Name = name, ToolNumber = 1, ClearancePlane = 5 });
            }
            doc.Parts.Add(part);
            return part;
        }

        [Fact]
        public void ProduceGCodeOfTheDrawingWritesEveryEnabledPartInTheTreesOrder()
        {
            CADFile doc = new CADFile();
            Part(doc, "Circle");
            doc.ActivePart = Part(doc, "Rectangle");
            Part(doc, "Off").Enabled = false;
            string[] lines = Produce(doc, view => CAMUtils.GenerateGCodeOutput(view));
            Assert.Equal(new[] { "(Circle)", "(Rectangle)" }, lines.Where(l => l == "(Circle)" || l == "(Rectangle)" || l == "(Off)"));
        }

        [Fact]
        public void PartNestedToAPointListIsWrittenOnceAtEachPointWithAllItsOperations()
        {
            CADFile doc = new CADFile();
            CAMPart part = Part(doc, "A", "B");
            part.NestingMethod = NestingMethod.PointList;
            part.NestPoints = new[] { new ElroBex.Geom.Point3F(100, 0, 0), new ElroBex.Geom.Point3F(0, 50, 0) };
            string[] lines = Produce(doc, view => CAMUtils.GenerateGCodeOutput(view, part, null));
            Assert.Equal(new[] { "(A)", "G0 X100.000 Y0.000", "(B)", "G0 X100.000", "(A)", "G0 X0.000 Y50.000", "(B)", "G0 X0.000" },
                lines.Where(l => l == "(A)" || l == "(B)" || l.StartsWith("G0 X")));
        }

        [Fact]
        public void ProduceGCodeWritesTheProfilePassesWithTheirDepthsArcsAndFeeds()
        {
            string[] lines = Produce(new CADFile(), TwoPassProfile());

            Assert.Equal("%", lines[0]);
            Assert.Contains("G21 G90 G17", lines);
            int start = Array.IndexOf(lines, "(Outline)");
            Assert.Equal(new[]
            {
                "(Outline)", "T2 M6", "S12000 M3",
                "G0 Z5.000", "G0 X0.000 Y-3.000", "G1 Z-3.000 F30.000",
                "G1 X20.000 F300.000", "G3 X23.000 Y0.000 I0.000 J3.000", "G1 Y10.000",
                "G3 X20.000 Y13.000 I-3.000 J0.000", "G1 X0.000", "G3 X-3.000 Y10.000 I0.000 J-3.000",
                "G1 Y0.000", "G3 X0.000 Y-3.000 I3.000 J0.000",
                // the second pass starts where the first ended: down without a retract
                "G1 Z-6.000 F30.000", "G1 X20.000 F300.000",
            }, lines.Skip(start).Take(16));
            Assert.Equal(new[] { "G0 Z5.000", "M5", "M30", "%" }, lines.Skip(lines.Length - 4));
        }

        [Fact]
        public void DrillGCodeHasOneCycleAtEachPointAndReadsBackAsTheHoles()
        {
            ToolpathSequence s = new ToolpathSequence();
            foreach (double x in new[] { 5.0, 15.0 })
            {
                Polyline hole = new Polyline();
                hole.Add(x, 5, 0);
                s.Toolpaths.Add(new ToolpathSequenceItem(hole, 0));
            }
            DrillOp drill = new DrillOp(s) { Name = "Holes", TargetDepth = -4, ClearancePlane = 2, PlungeFeedrate = 50 };
            string[] lines = Produce(new CADFile(), drill);

            int start = Array.IndexOf(lines, "G0 Z2.000");
            Assert.Equal(new[] { "G0 Z2.000", "G81 X5.000 Y5.000 Z-4.000 R2.000 F50.000", "G81 X15.000 R2.000", "G80" },
                lines.Skip(start).Take(4));

            // An NC file read back gives the holes of the cycle.
            GCodeFile nc = new GCodeFile(Path.Combine(_Folder, "out.nc"));
            Assert.True(nc.Read());
            Assert.Single(nc.DrillPoints);
            Assert.Equal(new[] { "5,5,-4", "15,5,-4" }, nc.DrillPoints[0].Points.Select(p => p.ToString()));
        }

        [Fact]
        public void SkippedTabStretchIsPassedAtTheClearancePlane()
        {
            Polyline tp = new Polyline();
            tp.Add(0, 0, -2);
            tp.Add(10, 0, double.NaN);
            tp.Add(14, 0, double.NaN);
            tp.Add(20, 0, -2);
            ToolpathSequence s = new ToolpathSequence();
            s.Toolpaths.Add(new ToolpathSequenceItem(tp, 0));
            string[] lines = Produce(new CADFile(), new ProfileOp(s) { ClearancePlane = 5, ToolNumber = 1 });

            int start = Array.IndexOf(lines, "G1 Z-2.000 F30.000");
            Assert.Equal(new[] { "G1 Z-2.000 F30.000", "G0 Z5.000", "G0 X10.000", "G0 X14.000", "G0 X20.000", "G1 Z-2.000", "G0 Z5.000" },
                lines.Skip(start).Take(7));
        }

        private static void Click(ContextMenuStrip menu, string item, object tag)
        {
            menu.Tag = tag;
            menu.Items.OfType<ToolStripMenuItem>().Single(m => m.Name == item).PerformClick();
        }

        [Fact]
        public void PostProcessorSetAsDefaultWithAChangedHeaderChangesTheGCode()
        {
            PostProcessorCollection posts = ElroBexConfig.Defaults.PostProcessors;
            Assert.Equal(new[] { "Default" }, posts.NameIndex.Keys);
            ElroBexUI saved = ElroBexUI.MainUI;
            try
            {
                ElroBexUI ui = ElroBexUI.MainUI = new ElroBexUI();
                TreeNode node = ui.SystemTree.Nodes.Cast<TreeNode>().Single(n => n.Tag == posts);
                Assert.Equal("Post Processors", node.Text);
                Assert.Equal("Default", node.Nodes[0].Text);

                // A copy of the default, with another header, saved and made the default.
                Click(ui.ViewContextMenus.PostProcessorContextMenu, "mnuPostProcessorCopy", posts.DefaultPost);
                Click(ui.ViewContextMenus.PostProcessorContextMenu, "mnuPostProcessorPaste", posts.DefaultPost);
                PostProcessor shop = posts.Find("Default1");
                shop.Header = "(MY SHOP)\nG20 {DISTANCEMODE}";
                Click(ui.ViewContextMenus.PostProcessorContextMenu, "mnuPostProcessorSave", shop);
                Click(ui.ViewContextMenus.PostProcessorContextMenu, "mnuPostProcessorSetDefault", shop);
                Click(ui.ViewContextMenus.PostProcessorCollectionContextMenu, "mnuPostProcessorsRefresh", posts);
                Assert.Equal(new[] { "Default", "Default1" }, node.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Assert.Equal("Default1", posts.DefaultPost.Name);
                Assert.Equal(new[] { false, true }, node.Nodes.Cast<TreeNode>().Select(n => n.NodeFont != null && n.NodeFont.Bold));

                string[] lines = Produce(new CADFile(), TwoPassProfile());
                Assert.Equal(new[] { "(MY SHOP)", "G20 G90", "(Outline)" }, lines.Take(3));

                Click(ui.ViewContextMenus.PostProcessorContextMenu, "mnuPostProcessorDelete", posts.DefaultPost);
                Assert.False(File.Exists(Path.Combine(posts.Folder, "Default1.xml")));
                Assert.Equal("Default", posts.DefaultPost.Name);
            }
            finally
            {
                ElroBexUI.MainUI = saved;
            }
        }

        [Fact]
        public void PostFileThatFailsToReadIsReportedAndTheOthersLoad()
        {
            PostProcessorCollection posts = ElroBexConfig.Defaults.PostProcessors;
            File.WriteAllText(Path.Combine(posts.Folder, "Broken.xml"), "<PostProcessor><Decimals>three</Decimals></PostProcessor>");
            TextBoxBase log = ThisApplication.MessageLog;
            ThisApplication.MessageLog = new TextBox();
            try
            {
                posts.ScanFolder();
                Assert.Equal(new[] { "Default" }, posts.NameIndex.Keys);
                Assert.Contains("Broken.xml", ThisApplication.MessageLog.Text);
            }
            finally
            {
                ThisApplication.MessageLog = log;
            }
        }
    }
}
