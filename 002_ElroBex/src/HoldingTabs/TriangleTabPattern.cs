using System;

using ElroBex.Geom;

namespace HoldingTabs
{
	internal class TriangleTabPattern : TabPattern
	{
		public TriangleTabPattern()
		{
		}

		public override void BuildPattern(ElroBex.CAM.HoldingTab htab, ElroBex.CAD.Polyline pline, double lineOffset, double distance, double thickness)
		{
			// Outer offsets are half of lineOffset plus thickness, and inner ones are half the
			// thickness. For example, lineOffset 2 and thickness 2 give offsets 2, 1, -1, -2 with
			// path distances 0, 1, 1, 0.
			double num = lineOffset + thickness;
			double num2 = num / 2.0;
			double num3 = thickness / 2.0;
			double[] array = new double[]
			{
				num2,
				num3,
				-num3,
				-num2
			};
			double[] array2 = new double[]
			{
				0.0,
				1.0,
				1.0,
				0.0
			};
			for (int i = 0; i < array.Length; i++)
			{
				ElroBex.Geom.Line2F line = htab.GetLine(distance, array[i]);
				TabPoint point3 = htab.GetPoint(pline, line);
				if (point3 != null)
				{
					point3.PathDistance = array2[i];
					point3.LineOffset = array[i];
				}
				// Misses are added as null so the list indices stay aligned with array and array2.
				this.Add(point3);
			}
			// With both outer points missing there is nothing to build the tab from.
			if (base[0] == null && base[this.Count - 1] == null)
			{
				this.Clear();
				return;
			}
			if (!pline.Closed)
			{
				if (base[0] == null || base[this.Count - 1] == null)
				{
					int num4 = this.Count - 1;
					int num5 = 0;
					int num6 = -1;
					// Walks inward from the missing end, replacing each null until a found point
					// is reached.
					if (base[0] == null)
					{
						num4 = 0;
						num5 = this.Count - 1;
						num6 = 1;
					}
					int num7 = num4;
					for (;;)
					{
						if (base[num7] != null)
						{
							break;
						}
						TabPoint point2 = htab.GetPointAtWidth(pline, 2.0 * Math.Abs(array[num7]), distance);
						if (point2 == null)
						{
							this.Clear();
							return;
						}
						TabPoint holdingPoint = new TabPoint(point2);
						holdingPoint.PathDistance = array2[num7];
						// Signed distance of the substitute point from htab.Point across the
						// normal, keeping the sign of the intended offset.
						holdingPoint.LineOffset = Math.Sign(array[num7]) * Math.Abs(Vector2F.DotProduct(new Vector2F((Point2F) htab.Point, (Point2F) holdingPoint.FinalPoint), htab.Normal.Normal()));
						int num8 = 0;
						if (num7 < array.Length / 2)
						{
							num8 = num7 + 1;
						}
						else
						{
							num8 = num7 - 1;
						}
						// A point that falls short of its intended offset gets a PathDistance
						// interpolated toward its inner neighbour. For example, intended 2, actual
						// 1.5 and neighbour 1 give 0 + 1 × 0.5 / 1 = 0.5.
						double num9 = Math.Abs(array[num7]) - Math.Abs(holdingPoint.LineOffset);
						double num10 = Math.Abs(array[num7] - array[num8]);
						if (num9 > 0.0 && num10 > 0.0)
						{
							holdingPoint.PathDistance = array2[num7] + (array2[num8] - array2[num7]) * num9 / num10;
						}
						base[num7] = holdingPoint;
						if (num7 == num5)
						{
							break;
						}
						num7 += num6;
					}
				}
			}
			// Any gap still left, such as one on a closed polyline, discards the whole pattern.
			for (int j = 0; j < this.Count; j++)
			{
				if (base[j] == null)
				{
					this.Clear();
				}
			}
			base.RemoveInvalidPoints(pline.Closed);
		}
	}
}
