/*
 * Builds holding-tab candidates where a toolpath crosses a tab, each raised with Height 1. An open
 * path with ID -1 whose first or last point lies in the tab area gets its two endpoints as
 * candidates. Any other path is intersected with the tab's edges on both sides, and its first and
 * last candidates are then copied with Height 0.
 */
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

namespace HoldingTabPatterns
{
	class ConditionalTabPattern:TabPattern
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void BuildPattern(HoldingTab tab, Polyline path, double tabWidth, double extent, double toolDiameter)
		{
			// The tab's width is widened by the tool's diameter, so for tabWidth 10 and
			// toolDiameter 6, span is 16 and each edge lies 8 from the centre.
			double span = tabWidth + toolDiameter;
			double halfSpan = span / 2.0;
			if (path.ID == -1 && !path.Closed)
			{
				if (tab._PointInTabArea((Point2F)path.FirstPoint, span, extent) || tab._PointInTabArea((Point2F)path.LastPoint, span, extent))
				{
					// Edge at offset 0 is the tab's centre line; W holds each endpoint's distance
					// to it, with opposite signs on the two ends.
					Line2F line2F2 = tab._GetTabEdge(extent, 0.0);
					// An empty Tag puts the first point first; otherwise the last point comes
					// first and takes the positive distance.
					if (string.IsNullOrEmpty(path.Tag))
					{
						TabCandidate item = new TabCandidate
						{
							P = path.FirstPoint,
							Parametric = 0.0,
							Height = 1.0,
							W = line2F2.DistanceToLine((Point2F)path.FirstPoint)
						};
						Add(item);
						item = new TabCandidate
						{
							P = path.LastPoint,
							Parametric = 1.0,
							Height = 1.0,
							W = -line2F2.DistanceToLine((Point2F)path.LastPoint)
						};
						Add(item);
						return;
					}
					TabCandidate item2 = new TabCandidate
					{
						P = path.LastPoint,
						Parametric = 1.0,
						Height = 1.0,
						W = line2F2.DistanceToLine((Point2F)path.LastPoint)
					};
					Add(item2);
					item2 = new TabCandidate
					{
						P = path.FirstPoint,
						Parametric = 0.0,
						Height = 1.0,
						W = -line2F2.DistanceToLine((Point2F)path.FirstPoint)
					};
					Add(item2);
					return;
				}
			}
			// Intersect the path with the edge at +halfSpan, then with the edge at -halfSpan, and
			// record each hit's signed offset in W.
			Line2F line2F = tab._GetTabEdge(extent, halfSpan);
			TabCandidate candidate = tab._GetTabLineIntersection(path, line2F);
			if (candidate != null)
			{
				candidate.Height = 1.0;
				candidate.W = halfSpan;
				Add(candidate);
			}
			line2F = tab._GetTabEdge(extent, -halfSpan);
			candidate = tab._GetTabLineIntersection(path, line2F);
			if (candidate != null)
			{
				candidate.Height = 1.0;
				candidate.W = -halfSpan;
				Add(candidate);
			}
			// Neither edge crossed the path, so the pattern stays empty.
			if (Count == 0)
			{
				return;
			}
			// With only one crossing, the end nearest the tab supplies the second point; without
			// it the pattern keeps its single candidate.
			if (Count == 1)
			{
				candidate = tab._GetTabLineIntersectionClosestEnd(path, span, extent);
				if (candidate == null)
				{
					return;
				}
				candidate.Height = 1.0;
				candidate.W = halfSpan;
				Add(candidate);
			}
			// Order must be fixed before copying, since index 0 and Count-1 are taken as the outer
			// candidates.
			_CheckOrder(path.Closed);
			candidate = new TabCandidate(base[0]);
			// Candidates whose Edge is undefined get no Height 0 copy.
			if (!candidate.Edge.IsUndefined)
			{
				candidate.Height = 0.0;
				Insert(0, candidate);
			}
			candidate = new TabCandidate(base[Count - 1]);
			if (!candidate.Edge.IsUndefined)
			{
				candidate.Height = 0.0;
				Add(candidate);
			}
		}
	}
}
