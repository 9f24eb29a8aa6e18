using System.Collections.Generic;
using System.IO;
using System.Xml;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using ElroBex.UI;
using Xunit;

namespace ElroBex.Tests
{
    /// <summary>
    /// Tests that set ElroBexUI.MainUI run alone: a main window closing in a parallel test would
    /// otherwise ask about their changed drawing.
    /// </summary>
    [CollectionDefinition("MainUI", DisableParallelization = true)]
    public class MainUICollection
    {
    }

    [Collection("MainUI")]
    public class FileTests
    {
        /// <summary>
        /// A drawing on two layers with one entity of every type, each with a transform, and
        /// one machining operation.
        /// </summary>
        private static CADFile MakeDrawing()
        {
            CADFile doc = new CADFile();
            Polyline pl = new Polyline();
            pl.Add(new Point3F(0, 0, 0), 0.5);
            pl.Add(new Point3F(10, 0, 0));
            pl.Add(new Point3F(10, 5, 1));
            pl.Closed = true;
            pl.Transform.Translate(1, 2, 3);
            doc.Add(pl);
            PolyRectangle rect = new PolyRectangle(new Point3F(1, 1, 0), 4, 3);
            rect.CornerRadius = 0.5;
            doc.Add(rect);
            doc.Add(new Region(new Polyline(rect)));
            doc.Add(new Circle(5, 6, 2.5));
            doc.Add(new Arc(new Point2F(0, 0), new Point2F(1, 0), new Point2F(0, 1), Arc.Direction.CCW));
            doc.Add(new Line(0, 0, 3, 4));

            doc.ActiveLayer = doc.CreateLayer("Second");
            doc.ActiveLayer.Color = System.Drawing.Color.Red;
            doc.ActiveLayer.Visible = false;
            PointList pts = new PointList();
            pts.Add(1, 2, 3);
            pts.Add(0.1, 0.2, 0.3);
            doc.Add(pts);
            Surface s = new Surface();
            s.Points = new Point3FArray { new Point3F(0, 0, 0), new Point3F(1, 0, 0), new Point3F(0, 1, 1) };
            s.Faces = new[] { new TriangleFace(0, 1, 2) };
            s.Transform.RotZ(30);
            doc.Add(s);
            Spline sp = new Spline();
            sp.ControlPoints.AddRange(new[] { new Point3F(0, 0, 0), new Point3F(1, 1, 0), new Point3F(2, 0, 0) });
            sp.Knots = new double[] { 0, 0, 0, 1, 1, 1 };
            sp.Weights = new double[] { 1, 0.7, 1 };
            sp.Degree = 2;
            doc.Add(sp);
            SplineSurface ss = new SplineSurface();
            ss.ControlPoints.Add(new Point3FArray { new Point3F(0, 0, 0), new Point3F(1, 0, 0) });
            ss.ControlPoints.Add(new Point3FArray { new Point3F(0, 1, 0), new Point3F(1, 1, 1) });
            ss.UKnots = new double[] { 0, 0, 1, 1 };
            ss.VKnots = new double[] { 0, 0, 1, 1 };
            ss.Weights = new[] { new double[] { 1, 1 }, new double[] { 1, 1 } };
            ss.UDegree = 1;
            ss.VDegree = 1;
            doc.Add(ss);
            MText text = new MText();
            text.Text = "Ab";
            text.Height = 7.5;
            text.Position = new Point3F(2, 3, 0);
            doc.Add(text);

            doc.MachineOps.Add(new MOPProfile());
            doc.MachiningOptions.OutFile = "out.nc";
            return doc;
        }

        private static string ToXml(CADFile doc)
        {
            StringWriter sw = new StringWriter();
            using (XmlWriter w = XmlWriter.Create(sw, new XmlWriterSettings { Indent = true }))
            {
                CBXmlSerializer.Write(w, "CADFile", doc, typeof(CADFile));
            }
            return sw.ToString();
        }

        private static string WithoutIDs(string xml)
        {
            return System.Text.RegularExpressions.Regex.Replace(xml, "<ID>[0-9]+</ID>", "");
        }

        private static ElroBexUI NewMainUI(CADFile doc)
        {
            ElroBexUI ui = new ElroBexUI();
            ElroBexUI.MainUI = ui;
            ui.ActiveView.CADFile = doc;
            ui.CADFileTree.CADFile = doc;
            return ui;
        }

        [Fact]
        public void DrawingWithEveryEntityTypeSurvivesSaveAndOpen()
        {
            CADFile doc = MakeDrawing();
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ebx");
            try
            {
                doc.SaveAs(path);
                Assert.False(doc.Modified);
                CADFile read = CADFile.Open(path);

                Assert.Equal(ToXml(doc), ToXml(read));
                Assert.Equal(2, read.Layers.Count);
                Assert.Equal(11, read.Layers[0].Entities.Count + read.Layers[1].Entities.Count);
                Assert.IsType<PolyRectangle>(read.Layers[0].Entities[1]);
                Assert.Same(read.Layers[1], read.Layers[1].Entities[0].Parent);
                Assert.Equal(new Point3F(1, 2, 3), new Point3F(0, 0, 0) * read.Layers[0].Entities[0].Transform);
                Assert.IsType<MOPProfile>(read.MachineOps[0]);
                Assert.NotNull(read.ActiveLayer);
                Assert.Equal(path, read.Filename);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void FileThatIsNotADrawingIsRefused()
        {
            string path = Path.GetTempFileName();
            try
            {
                File.WriteAllText(path, "<Tools><Tool/></Tools>");
                Assert.Throws<CBXmlFileUnexpectedElementException>(() => CADFile.Open(path));
                File.WriteAllText(path, "<CADFile><Colour>red</Colour></CADFile>");
                Assert.Throws<CBXmlFileUnexpectedElementException>(() => CADFile.Open(path));
                File.WriteAllText(path, "not xml at all");
                Assert.Throws<XmlException>(() => CADFile.Open(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MoveIsUndoneAndRedone()
        {
            CADFile doc = new CADFile();
            Circle c = new Circle(0, 0, 1);
            doc.Add(c);
            UndoBuffer undo = new UndoBuffer();

            // As MoveSelectionEditMode records a move.
            undo.AddUndoPoint("Move");
            undo.Add(c, "Transforms for Moved Entity");
            Matrix4x4F moved = new Matrix4x4F(c.Transform);
            moved.Translate(5, 0, 0);
            c.Transform = moved;

            undo.RollBack();
            Assert.True(c.Transform.IsIdentity());
            Assert.Same(doc.Layers[0], c.Parent);
            undo.RollForward();
            Assert.Equal(5.0, (new Point3F(0, 0, 0) * c.Transform).X, 9);
        }

        [Fact]
        public void LayerDeletionIsUndoneAndRedone()
        {
            CADFile doc = MakeDrawing();
            Layer second = doc.ActiveLayer;
            ElroBexUI ui = NewMainUI(doc);

            ui.DeleteLayers(false);
            Assert.Single(doc.Layers);
            Assert.Same(doc.Layers[0], doc.ActiveLayer);

            ui.UndoBuffer.RollBack();
            Assert.Equal(2, doc.Layers.Count);
            Assert.Same(second, doc.ActiveLayer);
            Assert.Equal(5, second.Entities.Count);

            ui.UndoBuffer.RollForward();
            Assert.DoesNotContain(second, doc.Layers);
        }

        [Fact]
        public void CutAndPasteKeepsTheEntities()
        {
            CADFile doc = MakeDrawing();
            ElroBexUI ui = NewMainUI(doc);
            Layer first = doc.Layers[0];
            string before = ToXml(doc);

            ui.ActiveView.SelectAllLayerGeometry(first);
            ui.EditCut();
            Assert.Empty(first.Entities);
            Assert.Equal(0, ui.ActiveView.Selection.Count);

            doc.ActiveLayer = doc.CreateLayer("Pasted");
            ui.EditPaste();
            Layer pasted = doc.ActiveLayer;
            Assert.Equal(6, pasted.Entities.Count);
            Assert.Equal(pasted.Entities, ui.ActiveView.Selection.ToEntityArray());
            Assert.IsType<Region>(pasted.Entities[2]);

            // Move them back: the drawing equals the one before the cut.
            foreach (Entity e in new List<Entity>(pasted.Entities))
            {
                first.Entities.Add(e);
            }
            doc.Layers.Remove(pasted);
            Assert.Equal(WithoutIDs(before), WithoutIDs(ToXml(doc)));
        }

        [Fact]
        public void NewOnAnUnchangedDrawingAsksNothing()
        {
            // CheckModified asks through a message box only once the drawing was changed; an
            // unchanged or just saved drawing is replaced by New without a question.
            CADFile doc = new CADFile();
            Assert.False(doc.Modified);
            ElroBexUI ui = NewMainUI(doc);
            ElroBexUI.UndoStatus = new System.Windows.Forms.StatusBarPanel { Text = "Move" };
            ui.NewFile();
            Assert.NotSame(doc, ui.ActiveView.CADFile);
            // The old drawing's last step is no longer in the status bar.
            Assert.Equal("", ElroBexUI.UndoStatus.Text);
            ElroBexUI.UndoStatus = null;

            doc.Add(new Circle(0, 0, 1));
            Assert.True(doc.Modified);
        }

        [Fact]
        public void TreeShowsLayersEntitiesAndMachiningAndFollowsNewEntities()
        {
            CADFile doc = MakeDrawing();
            ElroBexUI ui = NewMainUI(doc);
            System.Windows.Forms.TreeNode layers = ui.CADFileTree.Nodes[0];
            Assert.Same(doc.Layers, layers.Tag);
            Assert.Equal(new object[] { doc.Layers[0], doc.Layers[1] }, new object[] { layers.Nodes[0].Tag, layers.Nodes[1].Tag });
            Assert.Equal(6, layers.Nodes[0].Nodes.Count);
            Assert.Same(doc.MachineOps[0], ui.CADFileTree.Nodes[1].Nodes[0].Tag);

            Circle c = new Circle(1, 1, 1);
            doc.Add(c);
            Assert.Same(c, layers.Nodes[1].Nodes[5].Tag);
            doc.RemovePrimitive(c);
            Assert.Equal(5, layers.Nodes[1].Nodes.Count);
        }

        [Fact]
        public void LayerMenuActsOnTheClickedLayerAndUndoPutsItBack()
        {
            CADFile doc = MakeDrawing();
            ElroBexUI ui = NewMainUI(doc);
            Layer first = doc.Layers[0];
            System.Windows.Forms.ContextMenuStrip menu = ui.ViewContextMenus.LayerContextMenu;
            menu.Tag = first;
            ((System.Windows.Forms.ToolStripMenuItem)menu.Items["mnuLayerSelectAllOnLayer"]).PerformClick();
            Assert.Equal(first.Entities, ui.ActiveView.Selection.ToEntityArray());

            ((System.Windows.Forms.ToolStripMenuItem)menu.Items["mnuLayerSetAsActive"]).PerformClick();
            Assert.Same(first, doc.ActiveLayer);
            // The active layer's node, and no other, is bold.
            System.Windows.Forms.TreeNodeCollection nodes = ui.CADFileTree.Nodes[0].Nodes;
            Assert.True(nodes[0].NodeFont.Bold);
            Assert.Null(nodes[1].NodeFont);

            ui.UndoBuffer.RollBack();
            Assert.Same(doc.Layers[1], doc.ActiveLayer);
        }

        [Fact]
        public void DeleteKeyInTheTreeDeletesTheSelectedEntityOrLayer()
        {
            CADFile doc = MakeDrawing();
            ElroBexUI ui = NewMainUI(doc);
            System.Reflection.BindingFlags hidden = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            System.Reflection.MethodInfo click = typeof(System.Windows.Forms.TreeView).GetMethod("OnNodeMouseClick", hidden);
            System.Reflection.MethodInfo keyDown = typeof(System.Windows.Forms.Control).GetMethod("OnKeyDown", hidden);
            System.Windows.Forms.TreeNode layers = ui.CADFileTree.Nodes[0];
            Entity circle = doc.Layers[0].Entities[3];

            click.Invoke(ui.CADFileTree, new object[] { new System.Windows.Forms.TreeNodeMouseClickEventArgs(layers.Nodes[0].Nodes[3], System.Windows.Forms.MouseButtons.Left, 1, 0, 0) });
            keyDown.Invoke(ui.CADFileTree, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete) });
            Assert.DoesNotContain(circle, doc.Layers[0].Entities);
            Assert.Equal(5, doc.Layers[0].Entities.Count);

            Layer second = doc.Layers[1];
            click.Invoke(ui.CADFileTree, new object[] { new System.Windows.Forms.TreeNodeMouseClickEventArgs(layers.Nodes[1], System.Windows.Forms.MouseButtons.Left, 1, 0, 0) });
            keyDown.Invoke(ui.CADFileTree, new object[] { new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Delete) });
            Assert.DoesNotContain(second, doc.Layers);
            Assert.Single(doc.Layers);
        }

        [Fact]
        public void OpenSetsTheViewMenuChecksFromTheOpenedDrawing()
        {
            CADFile saved = new CADFile();
            saved.ShowToolpaths = false;
            saved.ShowCutWidths = true;
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ebx");
            try
            {
                saved.SaveAs(path);
                ElroBexUI ui = NewMainUI(new CADFile());
                ui.ViewContextMenus.RefreshCheckedMenus();
                ui.OpenFile(path);
                System.Windows.Forms.ToolStripItemCollection view = ((System.Windows.Forms.ToolStripMenuItem)ui.ViewContextMenus.ViewContextMenu.Items[0]).DropDownItems;
                Assert.False(((System.Windows.Forms.ToolStripMenuItem)view["mnuShowToolpaths"]).Checked);
                Assert.True(((System.Windows.Forms.ToolStripMenuItem)view["mnuShowCutWidths"]).Checked);
                Assert.True(ui.ActiveView.CADFile.ShowCutWidths);
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void PropertyGridEditIsWrittenToEverySelectedObjectAndUndone()
        {
            CADFile doc = MakeDrawing();
            ElroBexUI ui = NewMainUI(doc);
            ui.ObjectProperties.SelectedObjects = new List<Entity>(doc.Layers[0].Entities).ToArray();
            XPropertyGridItem item = new XPropertyGridItem("Tag");
            item.PropertyDescriptor = System.ComponentModel.TypeDescriptor.GetProperties(typeof(Entity))["Tag"];
            ui.ObjectProperties.SetItemValue(item, "cut me");
            Assert.All(doc.Layers[0].Entities, e => Assert.Equal("cut me", e.Tag));

            ui.UndoBuffer.RollBack();
            Assert.All(doc.Layers[0].Entities, e => Assert.Null(e.Tag));
        }
    }
}
