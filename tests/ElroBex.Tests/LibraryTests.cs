using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using ElroBex.UI;
using Xunit;

namespace ElroBex.Tests
{
    /// <summary>
    /// Libraries in the system tree (tools, CAM styles) and the part and operation menus of the
    /// drawing tree, through the menus as the program joins them. The libraries live in a
    /// folder of their own; the settings' libraries are put back afterwards.
    /// </summary>
    [Collection("MainUI")]
    public class LibraryTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly ToolLibraryCollection _oldTools = ElroBexConfig.Defaults.ToolLibraries;
        private readonly CAMStyleLibraryFolder _oldStyles = ElroBexConfig.Defaults.CAMStyleFolder;
        private readonly CAMTemplate _oldStyle = ElroBexUI.ActiveCAMTemplate;
        private readonly ElroBexUI _ui;

        public LibraryTests()
        {
            ElroBexConfig.Defaults.ToolLibraries = new ToolLibraryCollection(Path.Combine(_dir, "Tools"));
            ElroBexConfig.Defaults.CAMStyleFolder = new CAMStyleLibraryFolder(Path.Combine(_dir, "Styles"));
            ElroBexUI.ActiveCAMTemplate = null;
            _ui = new ElroBexUI();
            ElroBexUI.MainUI = _ui;
        }

        public void Dispose()
        {
            ElroBexConfig.Defaults.ToolLibraries = _oldTools;
            ElroBexConfig.Defaults.CAMStyleFolder = _oldStyles;
            ElroBexUI.ActiveCAMTemplate = _oldStyle;
            CBFileTreeView.MenuTree = null;
            if (Directory.Exists(_dir))
            {
                Directory.Delete(_dir, true);
            }
        }

        private static void Click(ContextMenuStrip menu, object tag, string item)
        {
            menu.Tag = tag;
            ((ToolStripMenuItem)menu.Items.Find(item, true)[0]).PerformClick();
        }

        /// <summary>
        /// Selects the nodes of the objects in the tree as a right click on them does.
        /// </summary>
        private static void Select(CBFileTreeView tree, params object[] tags)
        {
            List<TreeNode> nodes = new List<TreeNode>();
            Walk(tree.Nodes, n => { if (tags.Contains(n.Tag)) nodes.Add(n); });
            typeof(CBFileTreeView).GetMethod("_SelectNodes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(tree, new object[] { nodes });
            CBFileTreeView.MenuTree = tree;
        }

        private static void Walk(TreeNodeCollection nodes, Action<TreeNode> a)
        {
            foreach (TreeNode n in nodes)
            {
                a(n);
                Walk(n.Nodes, a);
            }
        }

        [Fact]
        public void ToolLibrarySavedReloadedAndRenamedKeepsItsTools()
        {
            MenuManagerViewContext m = _ui.ViewContextMenus;
            ToolLibraryCollection tools = ElroBexConfig.Defaults.ToolLibraries;
            Click(m.ToolLibraryCollectionContextMenu, tools, "mnuToolLibraryCollectionNewLibrary");
            ToolLibrary lib = tools[0];
            Click(m.ToolLibraryContextMenu, lib, "mnuToolLibraryAddTool");
            Click(m.ToolLibraryContextMenu, lib, "mnuToolLibraryAddTool");
            lib[1].Diameter = 6;
            Click(m.ToolLibraryContextMenu, lib, "mnuToolLibrarySaveToXml");
            // The system tree shows collection, library and tools.
            TreeNode libNode = _ui.SystemTree.Nodes.Cast<TreeNode>().Single(n => n.Tag == tools).Nodes[0];
            Assert.Equal(new[] { "Tool", "Tool1" }, libNode.Nodes.Cast<TreeNode>().Select(n => n.Text));

            Click(m.ToolLibraryCollectionContextMenu, tools, "mnuToolLibraryCollectionRefresh");
            lib = tools[0];
            Assert.True(lib.Rename("Cutters"));
            Assert.True(File.Exists(Path.Combine(_dir, "Tools", "Cutters.xml")));
            Click(m.ToolLibraryContextMenu, lib, "mnuToolLibraryRenameAllTools");
            Click(m.ToolLibraryContextMenu, lib, "mnuToolLibrarySaveToXml");
            Click(m.ToolLibraryContextMenu, lib, "mnuToolLibraryReload");
            Assert.Equal(2, lib.Count);
            Assert.Equal("T2 6mm BullNose", lib.Find("T2 6mm BullNose").Name);
            Assert.Equal(6, lib.Find("T2 6mm BullNose").Diameter);
        }

        [Fact]
        public void StyleVariantTakesItsParentsValuesAndNewOperationTheActiveStyle()
        {
            MenuManagerViewContext m = _ui.ViewContextMenus;
            CAMStyleLibrary styles = new CAMStyleLibrary(Path.Combine(_dir, "Styles", "templates.xml"));
            ElroBexConfig.Defaults.CAMStyleFolder.Add(styles);
            Click(m.CAMTemplateLibraryContextMenu, styles, "mnuCAMTemplateLibraryAddTemplate");
            CAMStyle parent = styles.Find("Style");
            parent.TargetDepth = -5;
            parent.DepthIncrement = 2.5;
            parent.ToolNumber = 3;
            parent.ToolDiameter = 6;
            parent.CutFeedrate = 800;
            parent.InsideOutside_Profile = InsideOutsideOptions.Inside;
            Click(m.CAMTemplateContextMenu, parent, "mnuCAMTemplateAddCAMTemplate");
            CAMStyle variant = styles.Find("Style1");
            Assert.Equal("Style", variant.Style);
            variant.DepthIncrement = 0.5;
            // Saved and read again, the variant still inherits.
            Assert.True(styles.SaveToXml());
            Assert.True(styles.ReadFromXml(true));
            Click(m.CAMTemplateContextMenu, styles.Find("Style1"), "mnuCAMTemplateSetActive");

            MOPProfile mop = new MOPProfile();
            CAMUtils.ApplyActiveDefaults(mop);
            Assert.Equal(-5, mop.TargetDepth);
            Assert.Equal(0.5, mop.DepthIncrement);
            Assert.Equal(3, mop.ToolNumber);
            Assert.Equal(6, mop.ToolDiameter);
            Assert.Equal(800, mop.CutFeedrate);
            Assert.Equal(InsideOutsideOptions.Inside, mop.InsideOutside);
        }

        [Fact]
        public void NewPartSetActivePartAndDisableAreKeptAndUndone()
        {
            CADFile doc = _ui.ActiveView.CADFile;
            MenuManagerViewContext m = _ui.ViewContextMenus;
            Click(m.MachiningContextMenu, doc.MachiningOptions, "mnuMachiningNewPart");
            Click(m.MachiningContextMenu, doc.MachiningOptions, "mnuMachiningNewPart");
            CAMPart first = doc.Parts[0];
            Assert.Same(doc.Parts[1], doc.ActivePart);
            Click(m.PartContextMenu, first, "mnuPartSetActive");
            Assert.Same(first, doc.ActivePart);
            Click(m.PartContextMenu, first, "mnuPartEnableDisable");
            Assert.False(first.Enabled);
            _ui.UndoBuffer.RollBack();
            Assert.True(first.Enabled);

            first.MachineOps.Add(new MOPPocket { Name = "P" });
            string path = Path.Combine(_dir, "parts.ebx");
            Directory.CreateDirectory(_dir);
            doc.SaveAs(path);
            CADFile read = CADFile.Open(path);
            Assert.Equal(new[] { "Part1", "Part2" }, read.Parts.Select(p => p.Name));
            Assert.Equal("P", Assert.Single(read.Parts[0].MachineOps).Name);
            Assert.Same(read.Parts[0], read.ActivePart);
            Assert.Same(read, read.ActivePart.CADFile);

            _ui.UndoBuffer.RollBack();
            Assert.Same(doc.Parts[1], doc.ActivePart);
        }

        [Fact]
        public void PasteFormatCopiesSettingsAndDeleteRemovesTheOperation()
        {
            CADFile doc = _ui.ActiveView.CADFile;
            MOPPocket from = new MOPPocket { Name = "A", TargetDepth = -7, StepOver = 0.25 };
            MOPPocket to = new MOPPocket { Name = "B" };
            doc.MachineOps.Add(from);
            doc.MachineOps.Add(to);
            _ui.CADFileTree.RefreshTree();
            MenuManagerViewContext m = _ui.ViewContextMenus;
            Select(_ui.CADFileTree, from);
            Click(m.MOPContextMenu, from, "mnuMOPCopy");
            Select(_ui.CADFileTree, to);
            Click(m.MOPContextMenu, to, "mnuMOPPasteFormat");
            Assert.Equal(-7, to.TargetDepth);
            Assert.Equal(0.25, to.StepOver);
            Assert.Equal("B", to.Name);

            Click(m.MOPContextMenu, to, "mnuMOPPaste");
            Assert.Equal(3, doc.MachineOps.Count);
            Assert.NotSame(from, doc.MachineOps[2]);
            Assert.Equal(-7, ((MOPPocket)doc.MachineOps[2]).TargetDepth);
            Select(_ui.CADFileTree, to);
            Click(m.MOPContextMenu, to, "mnuMOPDelete");
            Assert.DoesNotContain(to, doc.MachineOps);
            _ui.UndoBuffer.RollBack();
            Assert.Contains(to, doc.MachineOps);
        }

        /// <summary>
        /// An operation with a toolpath of its own, made without generation.
        /// </summary>
        private class MOPWithToolpath : MOPEngrave
        {
            public MOPWithToolpath(Polyline p)
            {
                _ToolPaths = new[] { p };
            }
        }

        [Fact]
        public void ExportToDxfWritesTheToolpathsOfEnabledOperations()
        {
            CAMPart part = new CAMPart(_ui.ActiveView.CADFile);
            Polyline p = new Polyline();
            p.Add(new Point3F(0, 0, -1));
            p.Add(new Point3F(20, 0, -1));
            p.Add(new Point3F(20, 10, -1));
            part.MachineOps.Add(new MOPWithToolpath(p));
            Polyline off = new Polyline();
            off.Add(new Point3F(5, 5, 0));
            off.Add(new Point3F(6, 5, 0));
            part.MachineOps.Add(new MOPWithToolpath(off) { Enabled = false });
            Directory.CreateDirectory(_dir);
            string path = Path.Combine(_dir, "toolpaths.dxf");
            Assert.True(CAMUtils.ExportToolpathsToDXF(part, path));

            CADFile read = new CADFile();
            Assert.True(CADFileIO.ImportFile(path, read));
            Polyline back = (Polyline)read.Layers.Cast<Layer>().SelectMany(l => l.Entities.Cast<Entity>()).Single();
            Assert.Equal(new Point3F(20, 10, -1), back.Points[2].Point);
        }
    }
}
