/*
 * Builds a grid of top heights over a set of surfaces, then raises it to allow for a cutting
 * tool's shape. ComputeHeights must run first. For each cell it keeps the highest hit among
 * surfaces whose tree region holds the point, clamps that height into the grid's Z range (or
 * inverts it for a mold), adds the roughing allowance and stores it as a float. ApplyToolClearance
 * then reads a copy of that map and lifts each cell to its highest reachable neighbour, less the
 * tool's depth offset. The getters read the same row-major map.
 */
using System;
using System.Collections.Generic;

using SurfaceIndexing;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.CAM;
using System.Drawing;

namespace Milling
{
	class HeightMapCutter
	{
		/// <summary>
		/// Entries of surfaces and surface_bsp are paired by index. The map starts as zeros until
		/// ComputeHeights fills it.
		/// </summary>
		public HeightMapCutter(int cx, int cy, double xstep, double ystep, Point3F min, Point3F max, Point2F offset, double hitMinZ, double hitMaxZ, double roughing, bool mold, double moldZ, List<Entity> surfaces, List<SurfaceTree> surface_bsp)
		{
			columnCount = cx;
			rowCount = cy;
			stepX = xstep;			
			stepY = ystep;
			gridMin = min;
			gridMax = max;			
			gridOffset = offset;
			minHitZ = hitMinZ;
			maxHitZ = hitMaxZ;			
			roughingAllowance = roughing;
			isMold = mold;
			moldBaseZ = moldZ;
			surfaceList = surfaces;
			surfaceTrees = surface_bsp;
			heightMap = new float[columnCount * rowCount];
		}

		public double GetHeight(int column, int row) 
		{
			// Row-major index with no bounds check, so column and row must already be in range.
			return heightMap[columnCount * row + column];
		}		

		public double GetHeightAtX(double x, int row) 
		{
			// Only x is clamped to a valid column. The row is used as given.
			int cx = ColumnIndex(x);

			return heightMap[columnCount * row + cx];
		}

		public int ColumnIndex(double x)
		{
			// Rounds to the nearest column, with ties to even, then clamps to the grid. For
			// example, gridMin.X=0, stepX=0.5 and x=1.25 give 2.5, which rounds to column 2.
			int cx = (int)Math.Round((x - gridMin.X) / stepX, MidpointRounding.ToEven);
			if (cx < 0)
			{
				cx = 0;
			}
			else if (cx > columnCount - 1)
			{
				cx = columnCount - 1;
			}
			return cx;
		}

		public int RowIndex(double y)
		{			

			// Same rounding and clamping as ColumnIndex, applied to rows.
			int cy = (int)Math.Round((y - gridMin.Y) / (double)stepY, MidpointRounding.ToEven);
			if (cy < 0)
			{
				cy = 0;
			}
			else if (cy > rowCount - 1)
			{
				cy = rowCount - 1;
			}
			return cy;
		}

		public void ComputeHeights() 
		{
			ComputeHeightMap();			
		}

		protected void ComputeHeightMap() 
		{
			for (int cy = 0; cy < rowCount; cy++) 
			{				
				double y = gridMin.Y + gridOffset.Y + cy * stepY;

				for (int cx = 0; cx < columnCount; cx++) 
				{					
					double x = 0;
					if (isMold)//mold
					{
						// For a mold, X is mirrored: column 0 sits at gridMax.X and X decreases
						// with each column, with no offset added.
						x = gridMax.X - cx * stepX;
					}
					else
					{
						x = gridMin.X + gridOffset.X + cx * stepX;
					}

					// NaN marks that no surface has been hit yet at this point.
					double z = double.NaN;
					for (int i = 0; i < surfaceList.Count; i++) 
					{
						// Each entity must be a Surface, or the cast throws.
						Surface surface = (Surface)surfaceList[i];
						Point2F pt = new Point2F(x, y);
						// Surfaces whose tree region does not contain the point are skipped
						// without a height query.
						if (pt.IsInside(surfaceTrees[i].Region)) 
						{
							double zAtPoint = FindTopZ(surface, surfaceTrees[i], new Point2F(x, y), minHitZ, maxHitZ);
							if (!double.IsNaN(zAtPoint)) 
							{
								if (double.IsNaN(z) || zAtPoint > z) 
								{
									z = zAtPoint;
								}
							}
						}
					}

					if (isMold) 
					{
						// A mold cell with no hit, or a hit below the base, is set to moldBaseZ. A
						// hit is lifted to gridMin.Z only when gridMin.Z lies above the base.
						if (double.IsNaN(z))
						{
							z = moldBaseZ;
						}
						else if (z > gridMax.Z)
						{
							z = gridMax.Z;
						}
						else if (z < moldBaseZ)
						{
							z = moldBaseZ;
						}
						else if (gridMin.Z > moldBaseZ && z < gridMin.Z)
						{
							z = gridMin.Z;
						}
						// Inverts the height. With base 0, gridMax.Z 10 and z 3, the stored value
						// is 7.
						z = (float)(moldBaseZ + gridMax.Z - z);
					}
					else if (double.IsNaN(z))
					{
						z = gridMin.Z;
					}
					else if (z > gridMax.Z)
					{
						z = gridMax.Z;
					}
					else if (z < gridMin.Z) 
					{
						z = gridMin.Z;
					}
					// Adds the allowance but never lets the value exceed gridMax.Z.
					heightMap[columnCount * cy + cx] = (float)Math.Min(gridMax.Z, z + roughingAllowance);					
				}
			}
		}

		public void ApplyToolClearance(double toolDiameter, ToolProfiles toolProfile, Profile3DMethods method, Point[] offsets, double[] depthOffsets) 
		{
			int direction = 1;
			double clearance = toolDiameter + roughingAllowance;
			if (clearance > 0.0)
			{
				// Half the clearance in cells, rounded. With clearance 6 and step 1, floor(3.5)
				// gives 3. These counts only decide whether the pass runs, since the neighbour
				// pattern comes from offsets.
				int stepsY = (int) Math.Floor((clearance / 2.0 + 0.5*stepY) / stepY);
				int stepsX = (int)Math.Floor((clearance / 2.0 + 0.5*stepX) / stepX);
				// Neighbours are read from this unmodified copy, so the snake-order traversal does
				// not affect the result.
				float[] source = (float[])heightMap.Clone();
				if (stepsY > 0 || stepsX > 0)
				{
					if (method == Profile3DMethods.XforY)
					{
						for (int cy = 0; cy < rowCount; cy++)
						{
							int cx = direction > 0 ? 0 : columnCount - 1;
							while (cx >= 0 && cx < columnCount)
							{
								float maxZ = float.NaN;
								for (int i = 0; i < offsets.Length; i++)
								{
									Point offsetPoint = offsets[i];
									double depth = 0.0;
									if (toolProfile == ToolProfiles.BullNose || toolProfile == ToolProfiles.BallNose)
									{
										// Depth offsets apply only to bull-nose and ball-nose
										// tools. For these, depthOffsets must be at least as long
										// as offsets.
										depth = depthOffsets[i];
									}
									// Offsets that fall outside the grid are ignored.
									if (((cy + offsetPoint.Y) >= 0) && ((cy + offsetPoint.Y) < rowCount) && ((cx + offsetPoint.X) >= 0) && ((cx + offsetPoint.X) < columnCount))
									{
										float z = source[(columnCount * (cy + offsetPoint.Y)) + (cx + offsetPoint.X)] - ((float)depth);
										if (float.IsNaN(maxZ) || (z > maxZ))
										{
											maxZ = z;
										}
									}
								}
								// If every offset fell outside the grid, the cell keeps its value.
								if (!float.IsNaN(maxZ))
								{
									heightMap[(columnCount * cy) + cx] = maxZ;
								}
								cx += direction;
							}
							direction = -direction;
						}
					}
					else
					{
						// Any other method walks column by column, reversing direction on each
						// column.
						for (int cx = 0; cx < columnCount; cx++)
						{
							int cy = direction > 0 ? 0 : rowCount - 1;
							while (cy >= 0 && cy < rowCount)
							{
								float maxZ = float.NaN;
								for (int i = 0; i < offsets.Length; i++)
								{
									Point offsetPoint = offsets[i];
									double depth = 0.0;
									if (toolProfile == ToolProfiles.BullNose || toolProfile == ToolProfiles.BallNose)
									{
										depth = depthOffsets[i];
									}
									if (((cy + offsetPoint.Y) >= 0) && ((cy + offsetPoint.Y) < rowCount) && ((cx + offsetPoint.X) >= 0) && ((cx + offsetPoint.X) < columnCount))
									{
										float z = source[(columnCount * (cy + offsetPoint.Y)) + (cx + offsetPoint.X)] - ((float)depth);
										if (float.IsNaN(maxZ) || (z > maxZ))
										{
											maxZ = z;
										}
									}
								}
								if (!float.IsNaN(maxZ))
								{
									heightMap[(columnCount * cy) + cx] = maxZ;
								}
								cy += direction;
							}
							direction = -direction;
						}
					}
				}
			}
		}

		/// <summary>
		/// Recursively finds the highest hit at the point. It queries each item tagged in this
		/// node, then descends only into children whose region contains the point. It returns NaN
		/// when nothing is hit.
		/// </summary>
		private double FindTopZ(Surface surface, ElroBex.Geom.BSP.BSPNode node, Point2F point, double minZ, double maxZ)
		{
			double f = double.NaN;
			double h;
			if (node.Items.Count > 0)
			{
				foreach (ElroBex.Geom.BSP.BSPTaggedItem<int> item in node.Items)
				{
					// The Z limits are widened by 1 on each side for the query.
					h = surface.GetZAtPoint(item.Tag, point.X, point.Y, maxZ + 1, minZ - 1);
					if (!double.IsNaN(h))
					{
						if (double.IsNaN(f) || h > f)
						{
							f = h;
						}
					}
				}
			}
			double g;
			if (node.Child != null)
			{
				foreach (ElroBex.Geom.BSP.BSPNode item in node.Child)
				{
					if (point.IsInside(item.Region))
					{
						g = FindTopZ(surface, item, point, minZ, maxZ);
						if (!double.IsNaN(g))
						{
							if (double.IsNaN(f) || g > f)
							{
								f = g;
							}
						}
					}
				}
			}
			return f;
		}
		int columnCount;
		int rowCount;
		double stepX;
		double stepY;
		Point3F gridMin;
		Point3F gridMax;
		Point2F gridOffset;
		bool isMold;
		List<Entity> surfaceList;
		List<SurfaceTree> surfaceTrees;
		double moldBaseZ;
		double minHitZ;
		double maxHitZ;
		double roughingAllowance;
		/// <summary>
		/// Row-major: the cell at (column, row) is at index columnCount * row + column.
		/// </summary>
		float[] heightMap;
	}
}
