using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using Xunit;

// Windows Forms under Mono hangs when test classes build windows on several threads at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElroBex.Tests
{
    /// <summary>
    /// The program's start and exit, on the real main window. The settings go
    /// to a scratch folder: Mono takes the user's settings folder from XDG_CONFIG_HOME.
    /// </summary>
    public class StartTests : IDisposable
    {
        private readonly string _Settings = Path.Combine(Path.GetTempPath(), "elrobex-start-" + Guid.NewGuid().ToString("N"));

        public StartTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", _Settings);
            ElroBexConfig.Defaults = new ElroBexConfig();
        }

        public void Dispose()
        {
            ElroBexConfig.Defaults = new ElroBexConfig();
            if (Directory.Exists(_Settings))
                Directory.Delete(_Settings, true);
        }

        private static ElroBexMain Start()
        {
            ElroBexMain main = new ElroBexMain();
            main.Show();
            Application.DoEvents();
            return main;
        }

        private static ToolStripMenuItem Menu(string name)
        {
            return ElroBexUI.MainUI.Menus.mnuMain.Items.Cast<ToolStripMenuItem>().Single(m => m.Name == name);
        }

        [Fact]
        public void StartBuildsMenusPanesToolbarsAndAnEmptyDrawing()
        {
            using (ElroBexMain main = Start())
            {
                ElroBexUI ui = ElroBexUI.MainUI;
                Assert.Same(ui.Menus.mnuMain, main.MainMenuStrip);
                Assert.Equal(new[] { "New", "Open...", "Save", "Save As...", "Print Preview", "Exit" },
                    Menu("mnuFile").DropDownItems.OfType<ToolStripMenuItem>().Select(m => m.Text.Replace("&", "")));
                Assert.Contains(Menu("mnuTools").DropDownItems.Cast<ToolStripItem>(), m => m.Text == "&Scripts");
                Assert.Contains(Menu("mnuHelp").DropDownItems.Cast<ToolStripItem>(), m => m.Text == "About");

                // Every pane is on the window, the status bar panels are published.
                foreach (Control c in new Control[] { ui.ActiveView, ui.CADFileTree, ui.SystemTree, ui.ObjectProperties, ThisApplication.MessageLog })
                    Assert.Same(main, c.FindForm());
                Assert.NotNull(ElroBexUI.UndoStatus);
                Assert.NotNull(ElroBexUI.StatusBarCoordinates);
                Assert.Equal(1, ui.ActiveView.CADFile.Layers.Count);

                ToolStripContainer container = main.Controls.OfType<ToolStripContainer>().Single();
                Assert.Equal(4, container.TopToolStripPanel.Controls.OfType<ToolStrip>().Count());
                Assert.Same(ElroBexUI.FileToolBar, container.TopToolStripPanel.Controls.OfType<FileToolStrip>().Single());

                // With no network the version check logs its failure.
                ui.CheckForNewVersion();
                Assert.Contains("Version Check Error", ThisApplication.MessageLog.Text);
            }
        }

        [Fact]
        public void ClosingSavesTheWindowAndTheNextStartRestoresIt()
        {
            using (ElroBexMain first = Start())
            {
                first.Bounds = new System.Drawing.Rectangle(40, 30, 700, 500);
                first.Close();
            }
            Assert.True(File.Exists(ElroBexConfig.ConfigFilename));

            ElroBexConfig.Defaults = new ElroBexConfig();
            ElroBexConfig.ReadConfigFile();
            using (ElroBexMain second = Start())
            {
                Assert.Equal(700, second.Width);
                Assert.Equal(500, second.Height);
            }
        }

        [Fact]
        public void SettingsRoundTripThroughTheConfigFile()
        {
            ElroBexConfig.Defaults.ShowGrid = false;
            ElroBexConfig.Defaults.GeneralTolerance = 0.005;
            FormMetrics fm = new FormMetrics { Name = "ElroBexMain", Width = 640, Height = 480 };
            fm.UserMetrics.AddRange(new[] { 120, 80, 260 });
            ElroBexConfig.Defaults.FormMetricList.Add(fm);
            Assert.True(ElroBexConfig.WriteConfigFile());

            ElroBexConfig.Defaults = new ElroBexConfig();
            ElroBexConfig.ReadConfigFile();
            Assert.False(ElroBexConfig.Defaults.ShowGrid);
            Assert.Equal(0.005, ElroBexConfig.Defaults.GeneralTolerance);
            FormMetrics read = ElroBexConfig.Defaults.FormMetricList["ElroBexMain"];
            Assert.Equal(640, read.Width);
            Assert.Equal(new[] { 120, 80, 260 }, read.UserMetrics);

            // A file that is not a config leaves the settings in force.
            File.WriteAllText(ElroBexConfig.ConfigFilename, "not xml");
            ElroBexConfig.ReadConfigFile();
            Assert.False(ElroBexConfig.Defaults.ShowGrid);
        }

        [Fact]
        public void MetricsListReplacesTheEntryOfTheSameForm()
        {
            FormMetricList list = new FormMetricList();
            list.Add(new FormMetrics { Name = "A", Width = 300 });
            list.Add(new FormMetrics { Name = "B", Width = 400 });
            list.Add(new FormMetrics { Name = "A", Width = 500 });
            Assert.Equal(2, list.Count);
            Assert.Equal(500, list["A"].Width);
            Assert.Null(list["C"]);
        }
    }
}
