/*
 * Builds one tab pattern of type T for each holding tab along one toolpath and keeps the usable
 * ones. The constructor stores the tabs, the path and the widths. BuildAndApplyPattern then visits
 * the tabs in order: it sets each tab's normal inversion, builds a fresh pattern, and applies each
 * kept pattern to the path at the given level and height.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ElroBex.CAD;
using ElroBex.CAM;
using sttP77hZk1V9FgtOLNa;

namespace TabPatterns
{
	internal class TabPatternList<T> : List<T>, ITabPatternList where T : TabPatternBase, new()
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TabPatternList(List<HoldingTab> tabs, Polyline path, double tabWidth, double distance, double toolWidth)
		{
			this.tabs = tabs;
			this.path = path;
			this.tabWidth = tabWidth;
			this.distance = distance;
			this.toolWidth = toolWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BuildAndApplyPattern(double level, double height, bool invertNormals)
		{
			for (int i = 0; i < this.tabs.Count; i++)
			{
				HoldingTab holdingTab = this.tabs[i];
				holdingTab.NormalInverted = invertNormals;
				T pattern = new T();
				pattern.BuildPattern(holdingTab, this.path, this.tabWidth, this.distance, this.toolWidth);
				// A pattern of one segment or none is dropped, as when TabPatternBuilder's
				// closest-end fallback finds nothing, and that tab's Broken flag stays as it was.
				if (pattern.Count > 1)
				{
					base.Add(pattern);
					pattern.ApplyToToolpath(this.path, level, height);
					holdingTab.Broken = false;
				}
			}
		}

		private List<HoldingTab> tabs;

		private Polyline path;

		private double tabWidth;

		private double distance;

		private double toolWidth;
	}
}
