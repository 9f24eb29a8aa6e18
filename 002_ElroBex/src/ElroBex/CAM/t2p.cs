/*
 * Finds where a toolpath polyline crosses the edges of a holding tab and raises the toolpath's Z
 * there so that material is left standing under the tab. Each pattern subclass's BuildPattern
 * fills the list with ordered _TabLineIntersection records, then ApplyToToolpath inserts those
 * points into the polyline and lifts the vertices between consecutive records. BuildPattern must
 * run first because it sets _tab, which ApplyToToolpath reads when ramping. Square patterns step
 * straight up, triangle patterns ramp between outer and inner edges, and the skip pattern gives
 * its edge crossings NaN heights.
 */
using System;
using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.CAD;

namespace ElroBex.CAM
{
	/// <summary>
	/// One crossing of the toolpath with a tab edge line, or a synthetic point at a path end.
	/// </summary>
	class _TabLineIntersection
	{
		public Point3F P = Point3F.Undefined;
		/// <summary>
		/// Position along the toolpath; the ordering code treats it as wrapping at 1.0 on closed
		/// paths, and 0.0 and 1.0 as the two ends.
		/// </summary>
		public double Parametric = 0;
		public Line2F Edge = Line2F.Undefined;
		/// <summary>
		/// Fraction of tab_height to lift to: 0 is the cut depth, 1 is full tab height, and NaN
		/// marks a skipped span.
		/// </summary>
		public double Height = 0;
		/// <summary>
		/// Signed offset of the crossing from the tab centre line; differences between consecutive
		/// records give the ramp width.
		/// </summary>
		public double W;

		public _TabLineIntersection()
		{
		}

		public _TabLineIntersection(_TabLineIntersection src)
		{
			this.P = src.P;
			this.Parametric = src.Parametric;
			this.Height = src.Height;
			this.W = src.W;
			this.Edge = src.Edge;
		}
	}

	/// <summary>
	/// List of tab crossings in toolpath order, which ApplyToToolpath turns into Z changes on the
	/// polyline.
	/// </summary>
	class _TabIntersectionPattern : List<_TabLineIntersection>
	{
		protected HoldingTab _tab;

		/// <summary>
		/// Orders the list so that it runs forward along the shorter way between its ends. On a
		/// closed path with first 0.1 and last 0.9, the wrap distance 0.2 beats 0.8, so the list is
		/// reversed to go 0.9 through 1.0 to 0.1.
		/// </summary>
		protected void _CheckOrder(bool toolpath_closed)
		{
			if (this.Count < 2)
				return;
			bool reverse = false;
			if (this[0].Parametric < this[this.Count - 1].Parametric)
			{
				reverse = toolpath_closed &&
						(this[0].Parametric + 1.0 - this[this.Count - 1].Parametric) <
									(this[this.Count - 1].Parametric - this[0].Parametric);
			}
			else
			{
				// Ends out of order: an open path must always be reversed, while a closed path is
				// reversed only if going forward is longer than wrapping.
				reverse = !toolpath_closed ||
					((this[this.Count - 1].Parametric + 1.0 - this[0].Parametric) >
					(this[0].Parametric - this[this.Count - 1].Parametric));
			}
			if (reverse)
				this.Reverse();
		}

		public virtual void BuildPattern(HoldingTab tab, Polyline tp,
			double tab_width, double tab_length, double tool_diameter)
		{
		}

		/// <summary>
		/// For each record, inserts a vertex at its point, then walks forward from the previous
		/// record's vertex to this one and raises Z; no vertex is ever lowered. Height 1 with
		/// target_depth -5 and tab_height 2 gives -3.
		/// </summary>
		public virtual void ApplyToToolpath(Polyline tp, double target_depth, double tab_height)
		{
			double a = ElroBexConfig.Defaults.GeneralTolerance;
			_TabLineIntersection prev = null;
			int prev_index = -1;
			double last_height = 0.0;
			for (int i = 0; i < this.Count; i++)
			{
				_TabLineIntersection t = this[i];
				double height = double.NaN;

				if (!double.IsNaN(t.Height))
					height = target_depth + tab_height * t.Height;

				int start_index = -1;
				int prev_count = tp.Points.Count;
				double W2 = 0;
				if (prev != null)
				{
					// Two records at the same position, which the zero-height copies made by
					// BuildPattern produce, get a zero-length segment so Z can step vertically at
					// one XY point.
					if (t.Parametric == prev.Parametric)
					{
						if (prev_index != -1)
						{
							tp.InsertSegmentBefore(prev_index);
							start_index = prev_index;
							start_index++;
							Point3F pt = tp.Points[start_index].Point;
							pt.Z = t.P.Z;
							tp.Points[start_index] = new PolylineItem(
								pt, tp.Points[start_index].Bulge);
						}
					}
					else
					{
						// Width of the ramp between the two crossings, the divisor for height
						// interpolation below.
						W2 = Math.Abs(prev.W - t.W);
					}
				}

				if (start_index < 0)
				{
					start_index = tp.InsertPoint((Point2F)t.P, a);
					if (start_index >= 0)
					{
						Point3F pt = tp.Points[start_index].Point;
						pt.Z = t.P.Z;
						tp.Points[start_index] = new PolylineItem(
							pt, tp.Points[start_index].Bulge);
					}
				}

				// adjust prev_index
				if (tp.Points.Count > prev_count && start_index >= 0 &&
									start_index < prev_index)
				{
					// An insertion before the previous vertex shifts it, so its index is moved by
					// the number of points added.
					prev_index += tp.Points.Count - prev_count;
				}

				// set points
				if (start_index >= tp.Points.Count)
				{
					if (tp.Closed == false)
					{
						start_index = tp.Points.Count - 1;
					}
					else
					{
						start_index = 0;
					}
				}
				// No vertex could be placed; only the path ends can still be used, otherwise the
				// record is dropped and prev stays on the earlier one.
				if (start_index < 0)
				{
					if (t.Parametric == 0.0)
						start_index = 0;
					else if (t.Parametric == 1.0)
						start_index = tp.Points.Count - 1;
					else
					{
						continue;
					}
				}
				// With no previous record, only the new vertex itself is adjusted.
				int index = prev_index;
				if (index == -1)
				{
					index = start_index;
				}
				else
				{
					index = tp.NextSegment(index);
					if (index < 0)
						index = 0;
				}

				// loop through segments from index to start
				while (true)
				{
					Point3F tp_pt = tp.Points[index].Point;
					// Skip records write NaN into Z for every vertex in the span.
					if (double.IsNaN(height))
					{
						tp_pt.Z = height;
						tp.Points[index] = new PolylineItem(tp_pt, tp.Points[index].Bulge);
					}
					else
					{
						double tab_z = height;
						// Intermediate vertices get a linear ramp from the last height toward the
						// target, scaled by how far they lie across the tab from the previous
						// crossing.
						if (index != start_index && W2 > 0.0)
						{
							// adjust height for width
							double deltaH = 0.0;
							if (start_index < index && tp.Closed == false)
							{
								// polyline has start and end
								deltaH = tab_z - last_height;
							}
							else
							{
								deltaH = Math.Max(tab_z, tp.Points[start_index].Point.Z) - last_height;
							}

							if (deltaH != 0.0)
							{
								// produce a tab taking into account the tool radius
								Vector2F v = new Vector2F((Point2F)prev.P, (Point2F)tp_pt);
								Vector2F v2 = _tab.Normal.Normal();
								double hw = Math.Abs(Vector2F.DotProduct(v, v2));
								// Example: last_height -5, deltaH 2, W2 4, hw 1 gives tab_z = -5 +
								// 2 * 1 / 4 = -4.5.
								tab_z = last_height + deltaH * hw / W2;
							}
						}
						if (tp_pt.Z < tab_z)
						{
							tp_pt.Z = tab_z;
							tp.Points[index] = new PolylineItem(tp_pt, tp.Points[index].Bulge);
						}
					}

					// Reaching this record's vertex ends the walk and records its Z as the base
					// for the next ramp.
					if (index == start_index)
					{
						last_height = tp_pt.Z;
						break;
					}

					// next segment
					index = tp.NextSegment(index);
					if (index < 0)
					{
						index = 0;
					}
				}

				// get ready for next point
				prev_index = start_index;
				prev = t;
			}
			// close up
			tp.Update();
		}
	}

	/// <summary>
	/// Flat tab: both edges at full height, with zero-height copies added at the ends for vertical
	/// steps.
	/// </summary>
	class _SquareTabIntersectionPattern : _TabIntersectionPattern
	{
		public override void  BuildPattern(HoldingTab tab, Polyline tp,
 double tab_width, double tab_length, double tool_diameter)
		{
			_tab = tab;
			_TabLineIntersection i;
			// Tab width is widened by one tool diameter, half on each side of the centre line.
			double W = tab_width + tool_diameter;
			double W2 = W / 2.0;

			// special case for line toolpath of unclosed polyline
			if (tp.ID == -1 && tp.Closed == false)
			{
				// An open line path whose end lies in the tab area gets full-height records at
				// both ends; a non-empty Tag swaps their order and the signs of W.
				if (tab._PointInTabArea((Point2F)tp.FirstPoint, W, tab_length) ||
						tab._PointInTabArea((Point2F)tp.LastPoint, W, tab_length))
				{
					// line intersects tab
					Line2F l = tab._GetTabEdge(tab_length, 0.0);
					if (string.IsNullOrEmpty(tp.Tag))
					{
						i = new _TabLineIntersection();
						i.P = tp.FirstPoint;
						i.Parametric = 0.0;
						i.Height = 1.0;
						i.W = l.DistanceToLine((Point2F)tp.FirstPoint);
						this.Add(i);
						i = new _TabLineIntersection();
						i.P = tp.LastPoint;
						i.Parametric = 1.0;
						i.Height = 1.0;
						i.W = -l.DistanceToLine((Point2F)tp.LastPoint);
						this.Add(i);
					}
					else
					{
						_TabLineIntersection i2 = new _TabLineIntersection();
						i2.P = tp.LastPoint;
						i2.Parametric = 1.0;
						i2.Height = 1.0;
						i2.W = l.DistanceToLine((Point2F)tp.LastPoint);
						this.Add(i2);
						i2 = new _TabLineIntersection();
						i2.P = tp.FirstPoint;
						i2.Parametric = 0.0;
						i2.Height = 1.0;
						i2.W = -l.DistanceToLine((Point2F)tp.FirstPoint);
						this.Add(i2);
					}
					return;
				}
			}

			Line2F tl = tab._GetTabEdge(tab_length, W2);
			i = tab._GetTabLineIntersection(tp, tl);
			if (i != null)
			{
				i.Height = 1.0;
				i.W = W2;
				this.Add(i);
			}
			tl = tab._GetTabEdge(tab_length, -W2);
			i = tab._GetTabLineIntersection(tp, tl);
			if (i != null)
			{
				i.Height = 1.0;
				i.W = -W2;
				this.Add(i);
			}

			if (this.Count == 0)
				return;

			// Only one edge was crossed, so the toolpath end nearest the tab stands in for the
			// other.
			if (this.Count == 1)
			{
				i = tab._GetTabLineIntersectionClosestEnd(tp, W, tab_length);
				if (i == null)
					return;
				i.Height = 1.0;
				i.W = W2;
				this.Add(i);
			}

			this._CheckOrder(tp.Closed);

			// The copies at height 0 share their neighbour's position, which sends ApplyToToolpath
			// into its zero-length-segment branch; records with an undefined Edge get no copy.
			i = new _TabLineIntersection(this[0]);
			if (i.Edge.IsUndefined == false)
			{
				i.Height = 0.0;
				this.Insert(0, i);
			}
			i = new _TabLineIntersection(this[this.Count - 1]);
			if (i.Edge.IsUndefined == false)
			{
				i.Height = 0.0;
				this.Add(i);
			}
		}
	}

	/// <summary>
	/// Same edge search as the square pattern, but the edge records get NaN heights and both end
	/// copies are always added.
	/// </summary>
	class _SkipTabIntersectionPattern : _TabIntersectionPattern
	{
		public override void  BuildPattern(HoldingTab tab, Polyline tp,
 double tab_width, double tab_length, double tool_diameter)
		{
			_tab = tab;
			double W = tab_width + tool_diameter;
			double W2 = W / 2.0;

			Line2F tl = tab._GetTabEdge(tab_length, W2);
			_TabLineIntersection i = tab._GetTabLineIntersection(tp, tl);
			if (i != null)
			{
				i.Height = double.NaN;
				i.W = W2;
				this.Add(i);
			}
			tl = tab._GetTabEdge(tab_length, -W2);
			i = tab._GetTabLineIntersection(tp, tl);
			if (i != null)
			{
				i.Height = double.NaN;
				i.W = -W2;
				this.Add(i);
			}

			if (this.Count == 0)
				return;

			if (this.Count == 1)
			{
				i = tab._GetTabLineIntersectionClosestEnd(tp, W, tab_length);
				if (i == null)
					return;
				i.Height = double.NaN;
				i.W = W2;
				this.Add(i);
			}

			this._CheckOrder(tp.Closed);

			i = new _TabLineIntersection(this[0]);
			i.Height = 0.0;
			this.Insert(0, i);
			i = new _TabLineIntersection(this[this.Count - 1]);
			i.Height = 0.0;
			this.Add(i);
		}
	}

	/// <summary>
	/// Sloped tab: full height between the inner edges, one tool radius from the centre, falling to
	/// zero at the outer edges.
	/// </summary>
	class _TriangleTabIntersectionPattern : _TabIntersectionPattern
	{
		public override void BuildPattern(HoldingTab tab, Polyline tp, double tab_width,
																double tab_length, double tool_diameter)
		{
			_tab = tab;
			double cut_width = tab_width + tool_diameter;
			double width1 = cut_width / 2.0;
			double width2 = tool_diameter / 2.0;

			// Slot i keeps the crossing for Width[i], so null entries below still tell which edge
			// was missed.
			double[] Width = { width1, width2, -width2, -width1 };
			double[] Height = { 0.0, 1.0, 1.0, 0.0 };

			for (int i = 0; i < Width.Length; i++)
			{
				Line2F tl = tab._GetTabEdge(tab_length, Width[i]);
				_TabLineIntersection tli = tab._GetTabLineIntersection(tp, tl);
				if (tli != null)
				{
					tli.Height = Height[i];
					tli.W = Width[i];
				}

				// set index just to be able to tell which intersection
				this.Add(tli);
			}

			// Neither outer edge was crossed; only an open line path inside the tab area keeps any
			// records.
			if ((this[0] == null) && (this[this.Count - 1] == null))
			{
				this.Clear();
				if (tp.ID == -1 && tp.Closed == false)
				{
					if (tab._PointInTabArea((Point2F)tp.FirstPoint, cut_width, tab_length) ||
							tab._PointInTabArea((Point2F)tp.LastPoint, cut_width, tab_length))
					{
						// line intersects tab
						Line2F l = tab._GetTabEdge(tab_length, 0.0);
						if (string.IsNullOrEmpty(tp.Tag))
						{
							_TabLineIntersection i = new _TabLineIntersection();
							i.P = tp.FirstPoint;
							i.Parametric = 0.0;
							i.Height = 1.0;
							i.W = l.DistanceToLine((Point2F)tp.FirstPoint);
							this.Add(i);
							i = new _TabLineIntersection();
							i.P = tp.LastPoint;
							i.Parametric = 1.0;
							i.Height = 1.0;
							i.W = -l.DistanceToLine((Point2F)tp.LastPoint);
							this.Add(i);
						}
						else
						{
							_TabLineIntersection i2 = new _TabLineIntersection();
							i2.P = tp.LastPoint;
							i2.Parametric = 1.0;
							i2.Height = 1.0;
							i2.W = l.DistanceToLine((Point2F)tp.LastPoint);
							this.Add(i2);
							i2 = new _TabLineIntersection();
							i2.P = tp.FirstPoint;
							i2.Parametric = 0.0;
							i2.Height = 1.0;
							i2.W = -l.DistanceToLine((Point2F)tp.FirstPoint);
							this.Add(i2);
						}
					}
				}
				return;
			}

			// Exception: handle lines with 2 intersections
			if (tp.Closed == false && (this[0] == null || this[this.Count - 1] == null))
			{
				// build missing synthetic point
				int first = this.Count - 1;
				int last = 0;
				int increment = -1;

				// Missing slots are filled from the outside inward, starting at whichever outer
				// end is null and stopping at the first crossing found.
				if (this[0] == null)
				{
					first = 0;
					last = this.Count - 1;
					increment = 1;
				}

				for (int i = first; ; i += increment)
				{
					if (this[i] != null)
						break;

					_TabLineIntersection intersection = tab._GetTabLineIntersectionClosestEnd(tp,
						Math.Abs(Width[i]) * 2.0, tab_length);
					if (intersection == null)
					{
						// won't work - beam is outside toolpath
						this.Clear();
						return;
					}

					_TabLineIntersection l = new _TabLineIntersection(intersection);
					l.Height = Height[i];

					// calculate the distance from the tab centre
					Vector2F v2 = tab.Normal.Normal();
					// W is the distance of the substitute point from the tab centre, measured
					// along the tab direction, with the sign of the slot it fills.
					double d2 = Vector2F.DotProduct(new Vector2F((Point2F)tab.Point, (Point2F)l.P), v2);
					l.W = Math.Sign(Width[i]) * Math.Abs(d2);

					// adjust height according to distance to other end
					int i2 = 0;
					if (i < Width.Length / 2)
						i2 = i + 1;
					else
						i2 = i - 1;
					double Wx = Math.Abs(Width[i]) - Math.Abs(l.W);
					double Wy = Math.Abs(Width[i] - Width[i2]);
					if (Wx > 0.0 && Wy > 0.0)
					{
						// Height is interpolated toward the inner neighbour slot. With widths 5
						// and 2 and the point 3.5 from the centre, Wx 1.5 and Wy 3 give height 0 +
						// 1 * 1.5 / 3 = 0.5.
						l.Height = Height[i] + (Height[i2] - Height[i]) * Wx / Wy;
					}

					// store it
					this[i] = l;

					if (i == last)
						break;
				}
			}

			// Any slot still empty, such as on a closed path or for a missed inner edge, discards
			// the whole pattern.
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i] == null)
					this.Clear();
			}

			this._CheckOrder(tp.Closed);
		}
	}
}
