/*
 * Builds a holding-tab pattern from two radial cuts placed half the cutter-widened distance on
 * either side of the tab. When only one cut lands on the polyline, a line intersection supplies
 * the second. The segments are then ordered and bracketed with zero-scale copies at both ends.
 */
using ElroBex.CAM;
using ElroBex.CAD;
using ElroBex.UI;
using ElroBex.Util;
using ElroBex.Geom;
using System.Windows.Forms;
using ayoVVO9EarDn9pYVJt5;
using Wp7nWu9lxlO4LJ8CRr7;

namespace HoldingTabPatterns
{
	class StaggeredTabPattern: TabPattern
	{
		public StaggeredTabPattern()
		{
			;
		}

		public override void BuildPattern(HoldingTab ht, Polyline thePoly, double d, double dTabDepth, double dDiaOfCutter)
		{
			// Example: d 4 and cutter 6 give myRadius 10 and radial offsets of +5 and -5.
			double myRadius = d + dDiaOfCutter;
			double r = myRadius / 2.0; 
			Line2F line = ht.RadialLine(dTabDepth, r);
			TabSegment pi = ht.AddPatternItem(thePoly, line);
			if (pi != null)
			{
				pi.Scale = 1;
				pi.Tangent = r;
				this.Add(pi);
			}
			line = ht.RadialLine(dTabDepth, -r);
			pi = ht.AddPatternItem(thePoly, line);
			if (pi != null)
			{
				pi.Scale = 1;
				pi.Tangent = -r;
				this.Add(pi);
			}
			if (this.Count == 0)
				return;
			if(this.Count == 1)
			{
				pi = ht.LineLineIntersect(thePoly, myRadius, dTabDepth);
				if (pi == null) return;
				pi.Scale = 1;
				pi.Tangent = r;
				this.Add(pi);
			}


			FixOrder(thePoly.Closed);
			pi = new TabSegment(this[0]);
			pi.Scale = 0;
			this.Insert(0, pi);
			pi = new TabSegment(this[this.Count - 1]);
			pi.Scale = 0;
			this.Add(pi);
		}

	}
}
