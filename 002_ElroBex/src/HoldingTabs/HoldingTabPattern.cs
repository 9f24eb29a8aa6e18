using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;

namespace HoldingTabs
{
    /// <summary>
    /// Builds a double-sided holding tab pattern.
    /// </summary>
    internal class HoldingTabPattern : XsaMpe9EZqYQIBpYYap.PatternBase
    {
        public HoldingTabPattern()
        {
        }

        /// <summary>
        /// Builds a pattern for the supplied polyline and parameters.
        /// </summary>
        public override void BuildPattern(ElroBex.CAM.HoldingTab t, Polyline p, double tabwidth, double offset, double supportwidth)
        {
            // calculate tab distance from polyline
            var tabdistance = tabwidth + supportwidth;
            // Each side line sits half the tab distance from the offset, e.g. width 4 plus support
            // 2 gives 6, so ±3.
            var tabHalfDiff = tabdistance / 2.0;

            // try to add two holding tabs to polyline
            var line = t.CalculateLine(offset, tabHalfDiff);
            // A null result means this side line does not meet the outline and no tab is added.
            var newPrimTab = t.CalculatePrimaryTab(p, line);
            if (newPrimTab != null)
            {
                // NaN marks the area width as not yet set for side tabs.
                newPrimTab.AreaWidth = double.NaN;
                // The sign of the stored width records which side the tab came from.
                newPrimTab.TabWidth = tabHalfDiff;
                this.Add(newPrimTab);
            }

            // Same as above on the opposite side, at minus half the distance.
            line = t.CalculateLine(offset, -tabHalfDiff);
            newPrimTab = t.CalculatePrimaryTab(p, line);
            if (newPrimTab != null)
            {
                newPrimTab.AreaWidth = double.NaN;
                newPrimTab.TabWidth = -tabHalfDiff;
                this.Add(newPrimTab);
            }

            // if only one holding tab could be drawn, try to add a holding tab in the center
            if (this.Count == 0)
            {
                // With no tab on either side the pattern stays empty and is not marked.
                return;
            }
            else if (this.Count == 1)
            {
                // One side only: a single tab is placed in the centre of the outline instead.
                newPrimTab = t.CalculateInnerPrimaryTab(p, tabdistance, offset);
                if (newPrimTab == null)
                {
                    // Without a centre tab the single side tab is left unmarked and unwrapped.
                    return;
                }
                newPrimTab.AreaWidth = double.NaN;
                newPrimTab.TabWidth = tabHalfDiff;
                this.Add(newPrimTab);
            }

            // add 'holding tab 0' at the beginning and the end of the list of
            // holding tab positions.
            this.MarkOpen(p.Closed);

            // enumeration should first start with holding tab 0
            newPrimTab = new vaQ6qf9r3whfSalJIIE.HoldingTab(this[0]);
            // A zero area width marks the copied first tab as the leading tab 0.
            newPrimTab.AreaWidth = 0;
            this.Insert(0, newPrimTab);

            // now add a trailing holding tab 0 at the end
            newPrimTab = new vaQ6qf9r3whfSalJIIE.HoldingTab(this[this.Count - 1]);
            // The trailing copy is taken after the leading insert, so it duplicates the last tab,
            // also with zero width.
            newPrimTab.AreaWidth = 0;
            this.Add(newPrimTab);
        }
    }
}
