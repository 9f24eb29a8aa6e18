/*
 * Serves as the plugin entry point. InitPlugin keeps the host UI and adds a Toolkit submenu under
 * Plugins, with items that start the timing-pulley generator or open the involute-gear dialog.
 */
using System;
using ElroBex.UI;
using ElroBex.Geom;
using System.Windows.Forms;

namespace ElroBexPlus_Toolkit
{
	public class Toolkit
	{
		/// <summary>
		/// Set by InitPlugin. It stays null until the host calls that method.
		/// </summary>
		public static ElroBexUI cbui;
		public static void InitPlugin (ElroBex.UI.ElroBexUI ui)
		{
			cbui = ui;
			// add my menu items...
			ToolStripMenuItem toolkitmenu = new ToolStripMenuItem();
			toolkitmenu.Text = "Toolkit";
			ui.Menus.mnuPlugins.DropDownItems.Add(toolkitmenu);
			
			ToolStripMenuItem timingpulleymenu = new ToolStripMenuItem();
			timingpulleymenu.Text = "Timing Pulley";
			timingpulleymenu.Click += new System.EventHandler(TimingPulley_Click);
			toolkitmenu.DropDownItems.Add(timingpulleymenu);
			
			ToolStripMenuItem involutegearmenu = new ToolStripMenuItem();
			involutegearmenu.Text = "Involute Gear";
			involutegearmenu.Click += new System.EventHandler(InvoluteGear_Click);
			toolkitmenu.DropDownItems.Add(involutegearmenu);
			
		}
		
		private static void TimingPulley_Click (object sender, EventArgs e)
		{
			TimingPulleyGenerator.GeneratePulley();
		}
		
		private static void InvoluteGear_Click (object sender, EventArgs e)
		{
			InvoluteGearGeneratorUI involutegeneratortool = new InvoluteGearGeneratorUI();
			// Owning the dialog to the application's top window keeps it above that window.
			// Because it is shown modelessly, the host remains usable.
			involutegeneratortool.Owner = ElroBex.ThisApplication.TopWindow;
			involutegeneratortool.Show();
		}
	}
}
