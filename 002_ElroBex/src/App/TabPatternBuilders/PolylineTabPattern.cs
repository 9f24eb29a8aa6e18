/*
 * Builds the anchor list for one holding tab on a polyline. An open polyline with ID -1 whose
 * first or last point lies in the tab area gets two end anchors, and building stops there.
 * Otherwise the tab's two edge lines, offset half the widened width to either side, are
 * intersected with the path. A single hit is paired with an anchor from the closest end, then
 * _CheckOrder sorts them, and zero-height copies of the first and last anchors are added.
 */
using System;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.Geom;
using UBLwYvjFEjlqZt2URg1;

namespace App.TabPatternBuilders
{
	class PolylineTabPattern : TabPatternBase
	{
		public override void BuildPattern (HoldingTab tab, Polyline polyline, double tabWidth, double normalLength, double toolDiameter)
		{
			_tab = tab;
			// The width includes the tool diameter: a tab width of 4 and a tool of 2 give a width
			// of 6 and edge offsets of +3 and -3.
			double width = tabWidth + toolDiameter;
			double halfWidth = width / 2;
			App.TabPatterns.TabAnchor anchor;
			if (polyline.ID == -1 && !polyline.Closed) {
				if (tab._PointInTabArea ((Point2F)polyline.FirstPoint, width, normalLength) || tab._PointInTabArea ((Point2F)polyline.LastPoint, width, normalLength)) {
					Line2F centreLine = tab._GetTabEdge (normalLength, 0);
					App.TabPatterns.TabAnchor endAnchor;
					// The Tag decides the order. With an empty tag, the first point is added at
					// position 0 and then the last point at 1. Otherwise the last point is added
					// first. In both cases the anchor added first gets the positive centre-line
					// distance.
					if (String.IsNullOrEmpty (polyline.Tag)) {
						endAnchor = new App.TabPatterns.TabAnchor ();
						endAnchor.Location = polyline.FirstPoint;
						endAnchor.Position = 0;
						endAnchor.Height = 1;
						endAnchor.Distance = centreLine.DistanceToLine ((Point2F)polyline.FirstPoint);
						Add (endAnchor);
						endAnchor = new App.TabPatterns.TabAnchor ();
						endAnchor.Location = polyline.LastPoint;
						endAnchor.Position = 1;
						endAnchor.Height = 1;
						endAnchor.Distance = -centreLine.DistanceToLine ((Point2F)polyline.LastPoint);
						Add (endAnchor);
					} else {
						endAnchor = new App.TabPatterns.TabAnchor ();
						endAnchor.Location = polyline.LastPoint;
						endAnchor.Position = 1;
						endAnchor.Height = 1;
						endAnchor.Distance = centreLine.DistanceToLine ((Point2F)polyline.LastPoint);
						Add (endAnchor);
						endAnchor = new App.TabPatterns.TabAnchor ();
						endAnchor.Location = polyline.FirstPoint;
						endAnchor.Position = 0;
						endAnchor.Height = 1;
						endAnchor.Distance = -centreLine.DistanceToLine ((Point2F)polyline.FirstPoint);
						Add (endAnchor);
					}
					return;
				}
			}

			Line2F normal = tab._GetTabEdge (normalLength, halfWidth);
			anchor = tab._GetTabLineIntersection (polyline, normal);
			if (anchor != null) {
				anchor.Height = 1d;
				anchor.Distance = halfWidth;
				Add (anchor);
			}

			normal = tab._GetTabEdge (normalLength, -halfWidth);
			anchor = tab._GetTabLineIntersection (polyline, normal);
			if (anchor != null) {
				anchor.Height = 1d;
				anchor.Distance = -halfWidth;
				Add (anchor);
			}

			// Neither edge line met the path, so the pattern stays empty and the collection will
			// not keep it.
			if (Count == 0) {
				return;
			}

			// With one hit, _GetTabLineIntersectionClosestEnd supplies the second anchor. If it
			// returns null, the single anchor remains and the collection discards the pattern.
			if (Count == 1) {
				anchor = tab._GetTabLineIntersectionClosestEnd (polyline, width, normalLength);
				if (anchor == null) {
					return;
				}
				anchor.Height = 1d;
				anchor.Distance = halfWidth;
				Add (anchor);
			}
			
			_CheckOrder (polyline.Closed);

			// A zero-height copy is added before the first anchor and after the last, but only
			// when that anchor has a defined segment.
			anchor = new App.TabPatterns.TabAnchor (this[0]);
			if (!anchor.Segment.IsUndefined) {
				anchor.Height = 0d;
				Insert (0, anchor);
			}

			anchor = new App.TabPatterns.TabAnchor (this[Count - 1]);
			if (!anchor.Segment.IsUndefined) {
				anchor.Height = 0d;
				Add (anchor);
			}
		}
	}
}
