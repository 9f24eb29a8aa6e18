using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CutViewer;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.UI;
using ElroBexPlus_Toolkit;
using Xunit;

namespace ElroBex.Tests
{
    /// <summary>
    /// The plug-ins through the menus they add to the program's main menu.
    /// </summary>
    [Collection("MainUI")]
    public class PluginTests
    {
        private static CADFile NewDrawing(out ElroBexUI ui)
        {
            ui = new ElroBexUI();
            ElroBexUI.MainUI = ui;
            // No main window here: one left by another test may be disposed.
            ThisApplication.TopWindow = null;
            CADFile doc = new CADFile();
            ui.ActiveView.CADFile = doc;
            return doc;
        }

        private static ToolStripMenuItem Item(ToolStripMenuItem menu, string text)
        {
            return menu.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == text);
        }

        private static Control Field(Form form, string name)
        {
            return form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks the item; the value prompt it opens is answered with the given text.
        /// </summary>
        private static void ClickAndAnswer(ToolStripMenuItem item, string prompt, string answer)
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == prompt);
                    if (form == null)
                        return;
                    timer.Stop();
                    form.Controls.OfType<TextBox>().Single().Text = answer;
                    ((Button)form.AcceptButton).PerformClick();
                };
                timer.Start();
                item.PerformClick();
            }
        }

        private static double MaxRadius(Polyline p)
        {
            return p.Points.Cast<PolylineItem>().Max(pi => Math.Sqrt(pi.Point.X * pi.Point.X + pi.Point.Y * pi.Point.Y));
        }

        [Fact]
        public void TimingPulleyAddsTheOutlineInTheDrawingUnits()
        {
            ElroBexUI ui;
            CADFile doc = NewDrawing(out ui);
            doc.DrawingUnits = Units.Inches;
            TextBox log = new TextBox();
            ThisApplication.MessageLog = log;
            try
            {
                Toolkit.InitPlugin(ui);
                ToolStripMenuItem pulley = Item(Item(ui.Menus.mnuPlugins, "Toolkit"), "Timing Pulley");

                // Fewer than 6 teeth is refused with the generator's message.
                ClickAndAnswer(pulley, "Number of Teeth", "5");
                Assert.Contains("Invalid number of teeth. (6 to 999)", log.Text);
                Assert.Empty(doc.ActiveLayer.Entities.Cast<Entity>());

                ClickAndAnswer(pulley, "Number of Teeth", "20");
            }
            finally
            {
                ThisApplication.MessageLog = null;
            }
            Polyline p = Assert.IsType<Polyline>(Assert.Single(doc.ActiveLayer.Entities.Cast<Entity>()));
            Assert.True(p.Closed);
            Assert.True(p.Transform.IsIdentity());
            // Outer radius: half of the pitch diameter 20 x 5 / pi less twice 0.5715, in inches.
            Assert.Equal((100 / Math.PI - 1.143) / 2 / 25.4, MaxRadius(p), 9);

            // Turned by one tooth the outline lies on itself: every vertex meets one with its bulge.
            int n = p.Points.Count;
            Assert.Equal(0, n % 20);
            Matrix4x4F turn = Matrix4x4F.RotationZ(2 * Math.PI / 20);
            foreach (PolylineItem pi in p.Points)
            {
                Point3F q = pi.Point * turn;
                Assert.Single(p.Points.Cast<PolylineItem>(), o => Point3F.Distance(o.Point, q) < 1e-9 && Math.Abs(o.Bulge - pi.Bulge) < 1e-9);
            }
        }

        [Fact]
        public void InvoluteGearDialogCalculatesAndAddsAClosedOutline()
        {
            ElroBexUI ui;
            CADFile doc = NewDrawing(out ui);
            Toolkit.InitPlugin(ui);
            Item(Item(ui.Menus.mnuPlugins, "Toolkit"), "Involute Gear").PerformClick();
            Form dialog = Application.OpenForms.OfType<InvoluteGearGeneratorUI>().Single();
            try
            {
                // Module 0.5 (diametral pitch 2) and 40 teeth give a pitch diameter of 20.
                ((ComboBox)Field(dialog, "toothsizetype")).SelectedIndex = 1;
                Field(dialog, "toothsize").Text = "0.5";
                Field(dialog, "teeth").Text = "40";
                ((Button)Field(dialog, "calcpitchdiameter")).PerformClick();
                Assert.Equal(20.0, double.Parse(Field(dialog, "pitchdiameter").Text), 9);

                ((Button)Field(dialog, "generatebutton")).PerformClick();
                Assert.Contains("Outside Diameter: 21.000000", Field(dialog, "infobox").Text);
            }
            finally
            {
                dialog.Close();
            }
            Polyline gear = Assert.IsType<Polyline>(Assert.Single(doc.ActiveLayer.Entities.Cast<Entity>()));
            Assert.True(gear.Closed);
            Assert.Equal(10.5, MaxRadius(gear), 6);
        }

        [Fact]
        public void FileUtilsExpandsTheCommonFolderMacro()
        {
            string common = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            Assert.Equal(Path.Combine(common + @"\ElroBex plus 0.9.8\", "CutViewer.config"),
                FileUtils.GetFullPath(@"{$common}\ElroBex plus 0.9.8\", "CutViewer.config"));
        }

        [Fact]
        public void SimulateStartsTheSimulatorOfTheConfigOnTheDrawingsGCode()
        {
            string root = Path.Combine(Path.GetTempPath(), "elrobex plugin " + Guid.NewGuid().ToString("N"));
            string simulator = Path.Combine(root, "CutViewer Mill", "CutViewer_Mill.exe");
            string gcode = Path.Combine(root, "my parts", "part 1.nc");
            Directory.CreateDirectory(Path.GetDirectoryName(simulator));
            Directory.CreateDirectory(Path.GetDirectoryName(gcode));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CutViewer_Mill.exe"), simulator);
            File.WriteAllText(gcode, "(part)\nG21 G90\nT2 M6\nG0 X0 Y0 Z5\nG1 Z-1 F100\nX20\nG2 X30 Y10 I0 J10\nM30\n");

            // The plug-in reads the simulator's path from its config file at load.
            string config = CutViewerConfig.UserConfigFilename;
            bool hadConfig = File.Exists(config);
            string saved = hadConfig ? File.ReadAllText(config) : null;
            try
            {
                CutViewerConfig.Defaults = new CutViewerConfig { CutViewerMillPath = simulator };
                Assert.True(CutViewerConfig.WriteConfigFile());
                CutViewerConfig.Defaults = null;

                ElroBexUI ui;
                CADFile doc = NewDrawing(out ui);
                doc.Filename = Path.Combine(root, "my parts", "part.ebx");
                doc.MachiningOptions.OutFile = "part 1.nc";
                CutViewerPlugin.InitPlugin(ui);
                Item(ui.Menus.mnuTools, "Simulate with CutViewer Mill").PerformClick();

                // The stand-in writes its report in the folder it was started in.
                string report = Path.Combine(root, "CutViewer Mill", "CutViewer_Mill.report.txt");
                for (int i = 0; i < 300 && !File.Exists(report); i++)
                    Thread.Sleep(100);
                Thread.Sleep(200);
                string text = File.ReadAllText(report);
                Assert.Contains("Arguments: 1\n", text.Replace("\r", ""));
                Assert.Contains("File: " + gcode + "\n", text.Replace("\r", ""));
                Assert.Contains("Feed moves (G1): 2", text);
                Assert.Contains("Tool changes: 1 (T2)", text);
            }
            finally
            {
                if (hadConfig)
                    File.WriteAllText(config, saved);
                else if (File.Exists(config))
                {
                    File.Delete(config);
                    Directory.Delete(Path.GetDirectoryName(config));
                }
                Directory.Delete(root, true);
            }
        }
    }
}
