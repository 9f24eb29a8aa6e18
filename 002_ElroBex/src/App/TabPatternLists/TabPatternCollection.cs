/*
 * Builds one pattern of type T for each holding tab along a single path and applies the usable
 * ones to the toolpath. The path, tab width, normal length and tool diameter are fixed at
 * construction and shared by every pattern built.
 */
using System.Collections.Generic;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using RF889cjJKSN4CwLo7IT;
using UBLwYvjFEjlqZt2URg1;

namespace App.TabPatternLists
{
	class TabPatternCollection<T> : List<T>, IPatternCollection where T : TabPatternBase, new()
	{
		#region Fields
		private List<HoldingTab> holdingTabs;
		private Polyline path;
		private double tabWidth;
		private double normalLength;
		private double toolDiameter;

		#endregion

		#region Constructor

		public TabPatternCollection (List<HoldingTab> tabs, Polyline polyline, double width, double length, double diameter)
		{
			holdingTabs = tabs;
			path = polyline;
			tabWidth = width;
			normalLength = length;
			toolDiameter = diameter;
		}
		#endregion

		#region Public Members

		public void BuildAndApplyPattern (double tabHeight, double targetDepth, bool normalInverted)
		{
			for (int index = 0; index < holdingTabs.Count; index++) {
				HoldingTab tab = holdingTabs[index];
				// The inversion flag is set on each tab before its pattern is built from it.
				tab.NormalInverted = normalInverted;
				T pattern = new T ();
				pattern.BuildPattern (tab, path, tabWidth, normalLength, toolDiameter);
				// A pattern needs at least two anchors. With zero or one it is neither stored nor
				// applied, and the tab's Broken flag keeps its previous value.
				if (pattern.Count > 1) {
					Add (pattern);
					pattern.ApplyToToolpath (path, tabHeight, targetDepth);
					tab.Broken = false;
				}
			}
		}
		#endregion
	}
}
