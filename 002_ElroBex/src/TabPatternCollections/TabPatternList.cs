/*
 * Builds one tab pattern of type T for each holding tab along a shared path and applies it. The
 * constructor stores the path and its dimensions, and BuildAndApplyPattern uses them for every tab
 * in list order.
 */
using System.Collections.Generic;
using ElroBex.CAD;
using ElroBex.CAM;
using System.Xml.Serialization;
using System.Drawing.Design;
using ElroBex.Geom;
using System.Windows.Forms.Design;
using ElroBex.UI;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Microsoft.Win32;

namespace TabPatternCollections
{
	class TabPatternList<T>:List<T>,IPatternList where T:TabPattern,new()
	{
		private List<HoldingTab> tabs;

		private Polyline path;

		private double tabWidth;

		private double extent;

		private double toolDiameter;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TabPatternList(List<HoldingTab> tabs, Polyline path, double tabWidth, double extent, double toolDiameter)
		{
			this.tabs = tabs;
			this.path = path;
			this.tabWidth = tabWidth;
			this.extent = extent;
			this.toolDiameter = toolDiameter;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void BuildAndApplyPattern(double firstValue, double secondValue, bool invertNormals)
		{
			// Each tab takes the invertNormals flag before its pattern is built, so BuildPattern
			// sees the new setting.
			for (int i = 0; i < tabs.Count; i++)
			{
				HoldingTab holdingTab = tabs[i];
				holdingTab.NormalInverted = invertNormals;
				T val = new T();
				val.BuildPattern(holdingTab, path, tabWidth, extent, toolDiameter);
				// A pattern with zero or one candidate is dropped: it is not added, not applied,
				// and the tab's Broken flag keeps its old value. With two or more, it is added
				// before being applied.
				if (val.Count > 1)
				{
					Add(val);
					val.ApplyToToolpath(path, firstValue, secondValue);
					holdingTab.Broken = false;
				}
			}
		}
	}
}
