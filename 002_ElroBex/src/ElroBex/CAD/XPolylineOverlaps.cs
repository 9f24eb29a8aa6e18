using System;
using System.Collections.Generic;
using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Finds and removes the places where an XPolyline runs back over itself.
	/// </summary>
	public class XPolylineOverlaps
	{
		public XPolyline Source;

		public XPolylineOverlaps(XPolyline source)
		{
			this.Source = source;
		}

		/// <summary>
		/// Removes the backtracks from Source; true when Source was changed. Two following
		/// segments that run back along the same line, or round the same circle, become the one
		/// segment from the start of the first to the end of the second, or go when that is
		/// nothing.
		/// </summary>
		public bool FixBacktracks()
		{
			double tol = ElroBexConfig.Defaults.GeneralTolerance;
			List<XPolySegment> segs = this.Source.Segments();
			bool changed = false;
			bool found = true;
			while (found && segs.Count > 1)
			{
				found = false;
				int last = this.Source.Closed ? segs.Count : segs.Count - 1;
				for (int i = 0; i < last && !found; i++)
				{
					int j = (i + 1) % segs.Count;
					XPolySegment merged;
					if (!_Backtrack(segs[i], segs[j], tol, out merged))
					{
						continue;
					}
					found = true;
					changed = true;
					segs.RemoveAt(Math.Max(i, j));
					segs.RemoveAt(Math.Min(i, j));
					if (merged != null)
					{
						segs.Insert(j == 0 ? segs.Count : i, merged);
					}
				}
			}
			if (changed)
			{
				this.Source.SetSegments(segs);
			}
			return changed;
		}

		/// <summary>
		/// True when b runs back over a; merged is then what replaces both, or null.
		/// </summary>
		private static bool _Backtrack(XPolySegment a, XPolySegment b, double tol, out XPolySegment merged)
		{
			merged = null;
			if (a is XPolySegArc || b is XPolySegArc)
			{
				XPolySegArc p = a as XPolySegArc;
				XPolySegArc q = b as XPolySegArc;
				if (p == null || q == null || Math.Sign(p.Sweep) == Math.Sign(q.Sweep)
					|| Point2F.Distance(p.Center, q.Center) > tol || Math.Abs(p.Radius - q.Radius) > tol)
				{
					return false;
				}
				double sweep = p.Sweep + q.Sweep;
				if (Math.Abs(sweep) * p.Radius > tol)
				{
					merged = new XPolySegArc(p.Center, p.P1, q.P2, sweep);
				}
				return true;
			}
			Vector2F u = new Vector2F(a.P1, a.P2).Unit();
			Vector2F v = new Vector2F(b.P1, b.P2).Unit();
			if (Math.Abs(Vector2F.Determinant(u, v)) > 1E-9 || Vector2F.DotProduct(u, v) >= 0.0)
			{
				return false;
			}
			if (Point2F.Distance(a.P1, b.P2) > tol)
			{
				merged = new XPolySegment(a.P1, b.P2);
			}
			return true;
		}
	}
}
