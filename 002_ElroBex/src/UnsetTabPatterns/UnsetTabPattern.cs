/*
 * Builds tab candidates where a path crosses the tab edges at plus and minus half of tabWidth plus
 * toolDiameter. Their Height is left NaN. Unlike the conditional pattern, it has no endpoint case
 * for open paths.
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

namespace UnsetTabPatterns
{
	class UnsetTabPattern:TabPattern
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void BuildPattern(HoldingTab tab, Polyline path, double tabWidth, double extent, double toolDiameter)
		{
			double span = tabWidth + toolDiameter;
			double halfSpan = span / 2.0;
			Line2F line2F = tab._GetTabEdge(extent, halfSpan);
			TabCandidate candidate = tab._GetTabLineIntersection(path, line2F);
			if (candidate != null)
			{
				// Each crossing is marked with NaN rather than a height, and W records which side
				// of the tab it is on.
				candidate.Height = double.NaN;
				candidate.W = halfSpan;
				Add(candidate);
			}
			line2F = tab._GetTabEdge(extent, -halfSpan);
			candidate = tab._GetTabLineIntersection(path, line2F);
			if (candidate != null)
			{
				candidate.Height = double.NaN;
				candidate.W = -halfSpan;
				Add(candidate);
			}
			if (Count != 0)
			{
				// A lone crossing is paired with the nearest path end; if none is found, the
				// pattern keeps its single candidate.
				if (Count == 1)
				{
					candidate = tab._GetTabLineIntersectionClosestEnd(path, span, extent);
					if (candidate == null)
					{
						return;
					}
					candidate.Height = double.NaN;
					candidate.W = halfSpan;
					Add(candidate);
				}
				_CheckOrder(path.Closed);
				// Both outer candidates are copied with Height 0 without checking their Edge, so a
				// pattern of two crossings ends with four candidates.
				candidate = new TabCandidate(base[0]);
				candidate.Height = 0.0;
				Insert(0, candidate);
				candidate = new TabCandidate(base[Count - 1]);
				candidate.Height = 0.0;
				Add(candidate);
			}
		}
	}
}
