/*
 * Places a holding tab on a polyline by intersecting it with lines from the tab, offset by plus
 * and minus half of depth plus tab thickness. Each hit becomes a TabPosition with that offset in Z
 * and Y set to NaN. If only one side hits, a vertical intersection supplies a second hit. The hits
 * are then sorted and bracketed by copies of the first and last, with Y set to zero.
 */
using ElroBex;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.CAM;

namespace HoldingTabPatterns
{
    internal class HoldingTabNormal : TabPatternBase
    {
        public override void BuildPattern(HoldingTab tab, Polyline pl,
            double depth, double width, double tabThickness)
        {

            // Example: depth 3 and tabThickness 1 give a thickness of 4, so the two lines lie at
            // +2 and -2.
            double thickness = depth + tabThickness;
            double halfThickness = thickness / 2.0;
            // first try at either side of toolpath
            Line2F ln = tab.GetInclinedLine(width, halfThickness);

            TabPosition li = tab.FindIntersections(pl, ln);
            if (li != null)
            {
                li.Y = double.NaN;
                li.Z = halfThickness;
                Add(li);
            }

            // figure out the other side
            ln = tab.GetInclinedLine(width, -halfThickness);
            li = tab.FindIntersections(pl, ln);
            if (li != null)
            {
                li.Y = double.NaN;
                li.Z = -halfThickness;
                Add(li);
            }

            if (Count == 0)
                return;

            // If there is one hit and the vertical intersection also fails, the single entry stays
            // unsorted and unbracketed.
            if (Count == 1)
            {
                // form a vertical line relative to the
                // longitudinal axiz of the polyline
                li = tab.FindVerticalIntersections(pl, thickness, width);
                if (li == null)
                    return;

                li.Y = double.NaN;
                li.Z = halfThickness;
                Add(li);
            }

            // include the start and end of the polyline
            SortPoints(pl.Closed);

            li = new TabPosition(this[0]);
            li.Y = 0.0;
            Insert(0, li);
            li = new TabPosition(this[Count - 1]);
            li.Y = 0;
            Add(li);
        }
    }
}
