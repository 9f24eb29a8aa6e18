using System;
using System.Collections.Generic;

using ElroBex;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
using ElroBex.CAD;

namespace SurfaceSlicing
{
	/// <summary>
	/// Slices a Surface into contours at a series of Z levels.
	/// </summary>
	internal class SurfaceSlicer
	{
		/// <summary>
		/// Tolerance used when arc fitting the contours. If this is near zero a value
		/// is derived from the size of the model.
		/// </summary>
		public double ArcFitTolerance = 0;

		/// <summary>
		/// Tolerance used to find intersections and remove duplicates. If this is zero
		/// a value is derived from the average segment length.
		/// </summary>
		public double IntersectionTolerance = 0;

		/// <summary>
		/// If true, edge segments are dropped where the surface lies above the
		/// edge on both sides of it.
		/// </summary>
		public bool CheckBothSides = false;

		/// <summary>
		/// If true, faces are sliced directly with no hidden segment removal and
		/// the surface edges are not sliced.
		/// </summary>
		public bool UseSimpleSlicing = false;

		private Surface surface;
		private BSPNode bspTree;
		private double stepSize;
		private double startZ;
		private double endZ;

		private Point3F maxPoint;
		private Point3F minPoint;


		/// <summary>
		/// Shape lists that contain the segments found by slicing the surface edges.
		/// Each list contains all the line segments for one value of Z.
		/// </summary>
		public ShapeList[] EdgeSlices;
		/// <summary>
		/// Shape lists that contain the segments found by slicing the surface faces.
		/// Each list contains all the line segments for one value of Z.
		/// </summary>
		public ShapeList[] FaceSlices;
		/// <summary>
		/// Shape lists that contain the fully processed contours for each value of Z.
		/// </summary>
		public ShapeList[] FinalContours;
		/// <summary>
		/// The Z values that are used for the slice intersections.
		/// </summary>
		public double[] ZLevels;

		/// <summary>
		/// If true, only faces that point upwards are used.
		/// </summary>
		public bool UpwardFacesOnly = true;

		/// <summary>
		/// Distance either side of an edge segment that is probed for surface above it.
		/// </summary>
		public double SideProbeDistance = 100f * ElroBexConfig.Defaults.GeneralTolerance;

		/// <summary>
		/// Works on an untransformed copy when the surface has a transform, so the caller's surface
		/// is never changed. When it is already the identity, the caller's surface is used
		/// directly.
		/// </summary>
		public SurfaceSlicer(Surface surf, double step)
		{
			if (surf.Transform.IsIdentity())
			{
				this.surface = surf;
			}
			else
			{
				this.surface = new Surface(surf);
				if (this.surface.ApplyTransformation())
				{
					this.surface.Transform = Matrix4x4F.Identity;
				}
			}

			// GetExtrema widens these bounds, so they must start as Undefined.
			this.minPoint = Point3F.Undefined;
			this.maxPoint = Point3F.Undefined;
			this.surface.GetExtrema(ref this.minPoint,
										ref this.maxPoint);

			// Slices run from the top of the model down to its bottom, so the first Z level is
			// always the highest.
			InitializeZLevels(this.maxPoint.Z, this.minPoint.Z, step);
		}

		/// <summary>
		/// The caller supplies the bounds here, and they are used only to derive the tolerances in
		/// GenerateContours. Both Z values are taken as given; with start_z below end_z the loop
		/// adds nothing and the list holds just end_z.
		/// </summary>
		public SurfaceSlicer(Surface surf, double start_z, double end_z, double step, Point3F min, Point3F max)
		{
			if (surf.Transform.IsIdentity())
			{
				this.surface = surf;
			}
			else
			{
				this.surface = new Surface(surf);
				if (this.surface.ApplyTransformation())
				{
					this.surface.Transform = Matrix4x4F.Identity;
				}
			}

			this.minPoint = min;
			this.maxPoint = max;

			InitializeZLevels(start_z, end_z, step);
		}

		/// <summary>
		/// Initialize with start & end Z's and step for slicing.
		/// </summary>
		private void InitializeZLevels(double start_z, double end_z, double step)
		{
			startZ = start_z;
			endZ = end_z;
			stepSize = step;

			List<double> slicez = new List<double>();

			double ss = startZ;
			// A step that would land within step/50 of endZ is snapped onto endZ, so there is no
			// thin last slice. With start 10, end 0 and step 3 the levels are 10, 7, 4, 1, 0. With
			// step 3.3 they are 10, 6.7, 3.4, 0.1 snapped to 0.
			while (ss >= endZ)
			{
				if (ss - endZ < step/50f)
				{
					ss = endZ;
				}

				slicez.Add(ss);
				if (stepSize == 0f)
				{
					break; // only do one slice if step size is 0
				}
				// Math.Abs makes a negative step still walk downwards. A step of zero would never
				// end the loop, which is why the loop breaks after a single slice in that case.
				ss = ss - Math.Abs(stepSize);
			}
			// Makes sure the bottom level is always sliced, even when the steps stop short of endZ
			// or no level was added at all.
			if (slicez.Count == 0 || slicez[slicez.Count-1] > endZ)
			{
				slicez.Add(endZ);
			}

			this.ZLevels = slicez.ToArray();
			// These three arrays are indexed in parallel with ZLevels. They keep null entries for
			// levels that no face or edge reaches.
			this.FaceSlices = new ShapeList[this.ZLevels.Length];
			this.EdgeSlices = new ShapeList[this.ZLevels.Length];
			this.FinalContours = new ShapeList[this.ZLevels.Length];
		}

		/// <summary>
		/// Build a BSP tree of the geometry for faster processing.
		/// </summary>
        private void BuildBspTree()
        {
            // Created a parent size that is a box bounding the model
            Point3F minpt = Point3F.Undefined;
            Point3F maxpt = Point3F.Undefined;
            surface.GetExtrema(ref minpt, ref maxpt);
            bspTree = new BSPNode(minpt, maxpt);

	        double tolerance = ElroBexConfig.Defaults.GeneralTolerance;

	        for (Int32 i = 0; i < surface.Faces.Length; i++)
	        {
		        // check the normal. Include faces that are pointing upwards here only
		        Vector3F normal = surface.Normal(i);
		        if (this.UpwardFacesOnly)
		        {
			        // Keeps only faces whose normal Z is at least the tolerance. Faces facing
			        // downwards or standing vertical never enter the tree, so they can never hide
			        // anything.
			        if (normal.Z - tolerance < 0) continue;
		        }
		        else
		        {
			        // Without the upward-only restriction, downward faces are allowed too, but
			        // vertical ones are still left out.
			        if (Math.Abs(normal.Z) < tolerance) continue;
		        }

		        Triangle3F tri = surface.GetFace(i);
		        // Add triangle to BSPNode, tagged with the face index
		        bspTree.AddItem(new BSPTaggedItem<Int32>(tri, i));
	        }
        }

		/// <summary>
		/// Slice the surface and build the final contours for each Z level.
		/// </summary>
		public void GenerateContours()
		{
		    // If the BSP node is undefined then initialise it here.
			if (this.bspTree == null) BuildBspTree();

			// Generate the intersection lists
			SliceFaces();
			// Simple slicing does not slice the surface edges
			if (!UseSimpleSlicing)
			{
				SliceEdges();
			}

			// The fallback tolerances are based on the smaller XY extent. For a 100 by 40 model
			// the minimum shape size is 40/500 = 0.08, and the default arc fit tolerance is
			// 40/1000 = 0.04. Neither ever drops below 0.001.
			double minsizexy = Math.Min(maxPoint.X - minPoint.X, maxPoint.Y - minPoint.Y);
			double tolerance = Math.Max(minsizexy / 500f, .001);
			double distancetolerance = Math.Abs(ArcFitTolerance);
			if (distancetolerance < ElroBexConfig.Defaults.GeneralTolerance)
	        {
		        distancetolerance = Math.Max(minsizexy / 1000f, .001);
	        }
			// A zero value is passed through as is, and ProcessSlice then derives the tolerance
			// from the average segment length of each slice.
			double toptolerance = Math.Abs(IntersectionTolerance);

	        for (Int32 i = 0; i < ZLevels.Length; i++)  
	        {  
	            ShapeList sl1 = FaceSlices[i];
		        ShapeList sl2 = EdgeSlices[i];
		        // Either list can be null when nothing crossed that level, so an empty combined
		        // list is still processed.
		        ShapeList sl = new ShapeList((sl1?.Count ?? 0) + (sl2?.Count ?? 0));
		        if (sl1 != null)
		        {
			        sl.AddRange(sl1);
		        }
		        if (sl2 != null)
		        {
			        sl.AddRange(sl2);
		        }

		        // Process the combined shape list into the final contours
		        sl.Flatten(0f);
		        ShapeList sortedList = this.ProcessSlice(sl, toptolerance, tolerance,
                    distancetolerance);

		        FinalContours[i] = sortedList;

				// Free some memory so that out of memory errors are less likely when
				// calculating very large models.
				FaceSlices[i] = null;
				EdgeSlices[i] = null;
				// Each level is finished and its raw slices released before the next level starts.
				// This is why FaceSlices and EdgeSlices are null after this method returns.
				GC.Collect();
	        }
        }

		/// <summary>
		/// Slice the surface faces at each Z level.
		/// </summary>
		public bool SliceFaces()
		{
		    // If the BSP node is undefined then initialise it here.
			if (this.bspTree == null) BuildBspTree();

			double tolerance = ElroBexConfig.Defaults.GeneralTolerance;

			for (Int32 i = 0; i < surface.Faces.Length; i++)
			{
				Vector3F normal = surface.Normal(i);
				Triangle3F tri = surface.GetFace(i);
				// In simple mode every face is sliced, including horizontal and downward ones.
				if (!this.UseSimpleSlicing)
				{
					if (this.UpwardFacesOnly)
					{
						if (normal.Z - tolerance < 0) continue;

						// A horizontal face gives no usable Z slice line, so it is skipped.
						if ((Math.Abs(normal.X) < tolerance) && (Math.Abs(normal.Y) < tolerance))
						{
							continue;  // skip horizontal surfaces
						}
					}
					else
					{
						if ((Math.Abs(normal.Z) < tolerance) ||
							((Math.Abs(normal.X) < tolerance) && (Math.Abs(normal.Y) < tolerance)))
						{
							continue;	// skip horizontal surfaces
						}
					}
				}

				// Z range of the face
				double TriMaxZ = tri.MaxZ;
				double TriMinZ = tri.MinZ;

				// This is only passed by reference; nothing here reads it afterwards.
				Boolean lastLineUnion = true;
				// Iterate through all the sizes
				for (Int32 j = 0; j < this.ZLevels.Length; j++)
				{
					// Handle slight rounding issues
					double slicez = this.ZLevels[j];
					// The bottom level sits at the minimum Z of the model, so it only grazes the
					// lowest faces. Raising it by the tolerance gives them a real cross-section.
					if (UseSimpleSlicing && j == this.ZLevels.Length - 1)
					{
						// for the simple contour, using the very bottom
						// slice can leave off a portion of the model.
						slicez += tolerance; // the very last slice only
					}
					// Quick check for this to avoid lots of empty intersection lines
					if ((slicez > TriMaxZ) || (slicez < TriMinZ)) continue;

					Line3F zsl = tri.GetZSlice(slicez);
					if (zsl.IsUndefined) continue;

					// Get the shapelist at this Z point
					ShapeList zshapes = this.FaceSlices[j];
					if (zshapes == null)
					{
						zshapes = new ShapeList();
						zshapes.MinimumSize = ElroBexConfig.Defaults.GeneralTolerance;
						this.FaceSlices[j] = zshapes;
					}

					// Initial shapelist for simple lines
					if (UseSimpleSlicing)
					{
						zshapes.AddSegment(zsl);
						continue;
					}

					// Passes the face's own index so that its own slice is not treated as being
					// covered by itself.
					this.AddUncoveredSegments(zsl, slicez, false, zshapes, i, null, ref lastLineUnion, null);
				}

			}

			return true;
		}

		/// <summary>
		/// Split a line at the Z level where it crosses the nearby faces and add the parts
		/// that are not covered by the surface to the segment list.
		/// </summary>
		private bool AddUncoveredSegments(Line3F workingLine, double workingZ, bool flag, ShapeList segments,
			int ignoreFace, List<Line2F> allPolylines, ref bool allPolylinesAreLayercontour, ShapeList contSliceZPolylines)
		{
			bool result = false;
			// Only faces whose BSP cells lie near the line are tested; the whole surface is not
			// searched.
			List<int> containingFaces = GetFacesNearLine(workingLine);
			if (containingFaces == null) return false;

			SortedList<double, Point3F> inOrder = new SortedList<double, Point3F>();

			foreach (Int32 j in containingFaces)
			{
				if (ignoreFace == j) continue;

				Triangle3F pricelist2 = surface.GetFace(j);
				// A face lying wholly below the working Z can never cover the line.
				if (pricelist2.MaxZ < workingZ)
				{
					allPolylinesAreLayercontour = true;
					continue;
				}

				// Compare each subsequent point in a list with the height of the model above it to see if
				// there is model above it.
				foreach (Point3F point3F in this.FindLineCrossings(j, pricelist2, workingLine))
				{
					// The crossings are keyed by their XY distance from p1, so the SortedList
					// walks them along the line. When two crossings share a distance, the higher
					// one is kept.
					if (point3F.Z + ElroBexConfig.Defaults.GeneralTolerance >= workingZ)
					{
						double key = Point2F.Distance(workingLine.p1, point3F);
						if (inOrder.ContainsKey(key))
						{
							Point3F point3F2 = inOrder[key];
							if (point3F.Z > point3F2.Z)
							{
								inOrder[key] = point3F;
							}
						}
						else
						{
							inOrder.Add(key, point3F);
						}
					}
				}
			}

			// Points where the line crosses the face slice lines of the same level are added as
			// split points too. This lets edge segments break where they meet those lines.
			if (contSliceZPolylines != null)
			{
				Polyline polyline = new Polyline();
				polyline.Add(workingLine.p1);
				polyline.Add(workingLine.p2);
				Dictionary<Point2F, ShapeIntersection> intersections =
					contSliceZPolylines.GetIntersections(polyline, ElroBexConfig.Defaults.GeneralTolerance);
				if (intersections != null)
				{
					foreach (Point2F point2F4 in intersections.Keys)
					{
						double key2 = Point2F.Distance(workingLine.p1, point2F4);
						if (!inOrder.ContainsKey(key2))
						{
							inOrder.Add(key2, new Point3F(point2F4.X, point2F4.Y, workingZ));
						}
					}
				}
			}

			Line2F line = workingLine;
			double num = line.Length();
			// The end of the line is added so that the last piece, from the final crossing to p2,
			// is also tested.
			if (!inOrder.ContainsKey(num))
			{
				inOrder.Add(num, workingLine.p2);
			}

			Point3F previous = workingLine.p1;

			double previousOffset = 0.0;
			double inTriangleOffset = 0.0;

			foreach (Double item in inOrder.Keys)
			{
				double offset = item;
				Point3F point3F2 = inOrder[offset];

				// Pieces no longer than the tolerance are skipped, but they still move 'previous'
				// on below, so the next piece starts at the right place.
				if (offset - previousOffset > ElroBexConfig.Defaults.GeneralTolerance)
				{
					// A piece has no crossings inside it, so whether its midpoint is covered
					// decides whether the whole piece is covered.
					Point3F point = (previous + point3F2) * 0.5;

					bool faceIsClose = false;

					foreach (Int32 i in containingFaces)
					{
						if (ignoreFace != i)
						{
							Triangle3F pricelist2 = surface.GetFace(i);
							if (!(pricelist2.MaxZ < workingZ))
							{
								if (!flag)
								{
									Triangle2F faceXY = (Triangle2F)pricelist2;
									if (faceXY.PointInTriangleNew(point))
									{
										// The face lies above the working Z at this point
										double zAtPoint = GetZAtPoint(i, pricelist2, point);
										if (zAtPoint - ElroBexConfig.Defaults.GeneralTolerance > workingZ)
										{
											faceIsClose = true;
											break;
										}
									}
								}
								else
								{
									// The edge pass uses a tolerant point-in-triangle test, so a
									// midpoint lying on a shared edge still counts as covered.
									if (((Triangle2F)pricelist2).PointInTriangle(point, true, 0.0001, ref inTriangleOffset))
									{
										double zAtPoint2 = GetZAtPoint(i, pricelist2, point);
										if (zAtPoint2 - ElroBexConfig.Defaults.GeneralTolerance > workingZ)
										{
											faceIsClose = true;
											break;
										}
									}
								}
							}
						}
					}

					if (!faceIsClose)
					{
						Line2F item2 = new Line2F(previous, point3F2);
						bool flag2 = false;
						// Even an uncovered edge piece is dropped when the surface rises above the
						// working Z at both probe points, one on each side of the piece. In that
						// case the piece lies in a groove between higher surface.
						if (flag)
						{
							double num9 = SideProbeDistance;

							// Normal
							Vector2F vector = new Vector2F(workingLine).Normal().Unit();

							Point2F point2F = new Point2F(
								point.X + (num9 * vector.X), point.Y + (num9 * vector.Y));
							Point2F point2F2 = new Point2F(
								point.X - (num9 * vector.X), point.Y - (num9 * vector.Y));

							bool flag3 = false;
							bool flag4 = false;
							foreach (Int32 i in containingFaces)
							{
								if (ignoreFace != i)
								{
									Triangle3F pricelist2 = surface.GetFace(i);

									Triangle2F triangle2F = (Triangle2F)pricelist2;

									if ((!flag3) && (triangle2F.PointInTriangleNew(point2F)))
									{
										double zAtPoint3 = GetZAtPoint(i, pricelist2, point2F);
										if (zAtPoint3 > workingZ)
										{
											flag3 = true;
										}
									}
									if ((!flag4) && (triangle2F.PointInTriangleNew(point2F2)))
									{
										double zAtPoint4 = GetZAtPoint(i, pricelist2, point2F2);
										if (zAtPoint4 > workingZ)
										{
											flag4 = true;
										}
									}
									// Stops as soon as both sides are known to be covered.
									if ((flag3) && (flag4))
									{
										break;
									}
								}
							}
							if (flag3 && flag4)
							{
								flag2 = true;
							}
						}
						if (!flag2)
						{
							segments.AddSegment(item2);
						}
					}
				}
				previous = point3F2;
				previousOffset = offset;
			}
			return result;
		}

		/// <summary>
		/// Slices the surface edges where the faces on both sides of an edge lie on the same
		/// side of it, and adds the visible parts to the edge shape list of each Z level.
		/// </summary>
		public bool SliceEdges()
		{
			if (this.bspTree == null) BuildBspTree();

			// Perform this in edge mode, no point is repeated this way
			Dictionary<Line3F, List<Int32>> edgeList = surface.GetEdgeList3F(true);
	        foreach (Line3F l3 in edgeList.Keys)
	        {
		        Line3F workingLine = l3;
		        Line2F workingLine2 = workingLine;
		        // Ignore edges that are really short and of no particular concern 
		        Vector2F workingLine2Vector = new Vector2F(workingLine2);
		        // The Manhattan length is used as a cheap size test. Edges shorter than 10 times
		        // the tolerance in XY are skipped.
		        if (Math.Abs(workingLine2Vector.X) + Math.Abs(workingLine2Vector.Y) <
			        10 * ElroBexConfig.Defaults.GeneralTolerance)
		        {
			        continue;
		        }

		        Boolean faceBeyond = false;
		        Double threshold = ElroBexConfig.Defaults.GeneralTolerance;

		        List<Int32> containingFaces = edgeList[l3];
		        // Check the faces that share this edge
		        var step4 = false;
		        Int32 faceCount = 0;
		        Int32 mainFace = -1;
		        for (Int32 j = 0; !step4 && j < containingFaces.Count; j++)
		        {
			        Vector3F normal = surface.Normal(containingFaces[j]);
			        // If a face is vertical, step out now
			        if (Math.Abs(normal.Z) < threshold)
			        {
				        faceBeyond = true;
				        continue;
			        }

			        faceCount++;
			        mainFace = containingFaces[j];
			        Triangle3F tri1 = surface.GetFace(containingFaces[j]);
			        Point3F m31 = this.GetThirdVertex(tri1, l3.p1, l3.p2);
			        if (m31.IsUndefined)
			        {
				        faceBeyond = true;
				        continue;
			        }

			        // Advancing j here means each pass of the outer loop pairs a face with the
			        // faces after it and then skips one. The outer j++ adds a further step.
			        j++;
			        for (Int32 k = j; !step4 && k < containingFaces.Count; k++)
			        {
				        normal = surface.Normal(containingFaces[k]);
				        // If a face is vertical, step out now
				        if (Math.Abs(normal.Z) < threshold)
				        {
					        faceBeyond = true;
					        continue;
				        }

				        faceCount++;
				        mainFace = containingFaces[k];
				        Triangle3F tri2 = surface.GetFace(containingFaces[k]);
				        Point3F point3Found = this.GetThirdVertex(tri2, l3.p1, l3.p2);
				        if (point3Found.IsUndefined)
				        {
					        faceBeyond = true;
					        continue;
				        }

					    // The 'v' vectors are the direction of the points 'v1' and 'v2' from l3.p1
				        Vector2F v = new Vector2F(workingLine2.p1, m31);
				        Vector2F v2 = new Vector2F(workingLine2.p1, point3Found);
				        if (Math.Abs(v.X) + Math.Abs(v.Y) <
					        10 * ElroBexConfig.Defaults.GeneralTolerance ||
					        Math.Abs(v2.X) + Math.Abs(v2.Y) <
					        10 * ElroBexConfig.Defaults.GeneralTolerance)
				        {
					        faceBeyond = true;
					        continue;
				        }

				        // Get the direction of the second vector down the face from the start vector.
				        workingLine2Vector = workingLine2Vector.Unit();
				        v = v.Unit();
				        v2 = v2.Unit();
				        // The signs of the determinants show which side of the edge in XY each
				        // face's third vertex lies on.
				        double determinant = Vector2F.Determinant(workingLine2Vector, v);
				        double determinant2 = Vector2F.Determinant(workingLine2Vector, v2);
				        if (double.IsNaN(determinant)) determinant = 0;
				        if (double.IsNaN(determinant2)) determinant2 = 0;
				        if (Math.Abs(determinant) < ElroBexConfig.Defaults.GeneralTolerance ||
				            Math.Abs(determinant2) < ElroBexConfig.Defaults.GeneralTolerance)
				        {
					        faceBeyond = true;
					        continue;
				        }
				        // One must be clockwise, the other counter-clockwise
				        if (Math.Sign(determinant) != Math.Sign(determinant2))
				        {
					        // Step out
					        step4 = true;
					        break;
				        }
			        }
		        }

		        // Skip edges with no usable face or with faces on opposite sides
		        if (faceCount == 0 || step4) continue;

		        Boolean checkForLayerContourLines = true;
		        for (Int32 j = 0; j < ZLevels.Length; j++)
		        {
			        Double FormZ = ZLevels[j];
			        // The line would not be visible and so is skipped
			        if (FormZ > workingLine.p1.Z) continue;

			        ShapeList lineList1 = this.EdgeSlices[j];
			        if (lineList1 == null)
			        {
				        lineList1 = new ShapeList();
				        lineList1.MinimumSize = ElroBexConfig.Defaults.GeneralTolerance;
				        this.EdgeSlices[j] = lineList1;
			        }

			        ShapeList lineList2 = null;
			        if (FaceSlices != null)
			        {
				        lineList2 = this.FaceSlices[j];
			        }

			        // Clip the edge at this Z level and flatten it onto it
			        Line3F sliceLine = workingLine;
			        // When the level is above p2, the edge is cut where it crosses that Z.
			        // Otherwise the whole edge is flattened onto it.
			        if (FormZ > workingLine.p2.Z)
			        {
				        Point3F point3Found = workingLine.ZIntercept(FormZ);
				        sliceLine.p2 = point3Found;
			        }
			        else
			        {
				        sliceLine.p2.Z = FormZ;
			        }
			        sliceLine.p1.Z = FormZ;

			        checkForLayerContourLines = false;
			        // When more than one usable face shares the edge, none of them is excluded
			        // from the coverage tests.
			        if (faceCount > 1)
			        {
				        mainFace = -1;
			        }
			        this.AddUncoveredSegments(sliceLine, FormZ, (faceBeyond || this.CheckBothSides), lineList1,
				        mainFace, null, ref checkForLayerContourLines, lineList2);
		        }
	        }

	        return true;
        }

		/// <summary>
		/// Take a list of shapes (one z-axis slice from the model) and process them
		/// so they are ready for G-Code: break at intersections, join, close,
		/// remove small shapes, fix backtracks and arc fit.
		/// </summary>
		/// <param name="sourcelist">Shapes of one slice.</param>
		/// <param name="num">Intersection and duplicate tolerance, derived if zero.</param>
		/// <param name="minLineLength">Shapes smaller than this are removed.</param>
		/// <param name="arcFitTolerance">Tolerance used for arc fitting.</param>
		/// <returns>The processed shape list.</returns>
		private ShapeList ProcessSlice(ShapeList sourcelist, double num, double minLineLength, double arcFitTolerance)
		{
			double avgSegmentLength = sourcelist.GetAverageSegmentLength();

			// With a zero tolerance it is derived from the slice. An average segment length of 2
			// gives 0.002, and it never drops below 0.0001.
			if (num == 0f)
			{
				num = Math.Max(avgSegmentLength / 1000f, .0001);
			}

			// The arc fit tolerance is capped at a thirtieth of the average segment length. With
			// segments of 0.6 it is at most 0.02, and never less than 0.0001.
			arcFitTolerance = Math.Max(Math.Min(arcFitTolerance, avgSegmentLength / 30f), .0001);

			Dictionary<Point2F, ShapeIntersection> dictionary;
			if ((dictionary = sourcelist.GetIntersections(num)) != null)
			{
				Dictionary<Int32, ShapeList> dictionary2 = sourcelist.BreakAtIntersections(dictionary, num);
				if (dictionary2 != null)
				{
					ShapeList shapeList = new ShapeList();
					// Each broken shape takes the place of its original at the same position, so
					// the order is kept.
					for (Int32 i = 0; i < sourcelist.Count; i++)
					{
						if (dictionary2.ContainsKey(i))
						{
							shapeList.AddRange(dictionary2[i]);
						}
						else
						{
							shapeList.Add(sourcelist[i]);
						}
					}

					sourcelist = shapeList;
				}
			}

			sourcelist = sourcelist.RemoveDuplicates(num);
			sourcelist.MinimumSize = 0.001;
			sourcelist = sourcelist.Join(ElroBexConfig.Defaults.GeneralTolerance);

			// Make small open shapes join - this can happen because polylines with small
			// segments don't always join
			double num2 = minLineLength;
			double num3 = num2;
			// The join distance grows each pass: minLineLength, then 3, 9 and 27 times it. This
			// stops early once no open polyline is at least minLineLength in size.
			for (Int32 i = 0; i < 4; i++)
			{
				bool flag = false;
				foreach (ShapeListItem shapeListItem in sourcelist)
				{
					if (shapeListItem.Shape is Polyline)
					{
						Polyline polyline = (Polyline)shapeListItem.Shape;
						if (!polyline.Closed && !polyline.SmallerThan(num3))
						{
							flag = true;
							break;
						}
					}
				}
				if (!flag)
				{
					break;
				}
				sourcelist = sourcelist.Join(num2);
				num3 = num2;
				num2 *= 3.0;
			}

			var listToRemove = new List<ShapeListItem>();

			for (Int32 i = 0; i < sourcelist.Count; i++)
			{
				ShapeListItem shapeListItem = sourcelist[i];
				if (shapeListItem.Shape is Polyline polyline)
				{
					Boolean isSmall = false;
					if (polyline.SmallerThan(minLineLength))
					{
						listToRemove.Add(shapeListItem);
						isSmall = true;
					}
					if (!isSmall && !polyline.Closed)
					{
						// Every polyline that is kept is forced closed, even if it could not be
						// joined into a loop.
						polyline.Closed = true;
					}
				}
			}

			// Removal waits until the loop has finished, so the list is never changed while it is
			// being walked.
			foreach (var itemToRemove in listToRemove)
			{
				sourcelist.Remove(itemToRemove);
			}

			foreach (ShapeListItem shapeListItem in sourcelist)
			{
				if (shapeListItem.Shape is Polyline)
				{
					XPolylineOverlaps xpolylineOverlaps = new XPolylineOverlaps(new XPolyline((Polyline)shapeListItem.Shape));
					if (xpolylineOverlaps.FixBacktracks())
					{
						shapeListItem.Shape = xpolylineOverlaps.Source.ToPolyline();
					}
				}
			}
			sourcelist = sourcelist.ArcFit(arcFitTolerance);
			return sourcelist;
		}

		/// <summary>
		/// Return a point in the triangle, that is not for LineLine or LineLine2
		/// </summary>
		/// <param name="triangle">The triangle.</param>
		/// <param name="LineLine">First point of the edge.</param>
		/// <param name="LineLine2">Second point of the edge.</param>
		/// <returns>The third vertex, or Point3F.Undefined if none is found.</returns>
		private Point3F GetThirdVertex(Triangle3F triangle, Point3F LineLine, Point3F LineLine2)
		{
			Double threshold = ElroBexConfig.Defaults.GeneralTolerance;

			Point3F[] prices = { triangle.A, triangle.B, triangle.C };

			foreach (Point3F point3F in prices)
			{
				// Vertices within the tolerance of either edge end are treated as those ends. This
				// returns Undefined for a degenerate triangle.
				if (Math.Abs(LineLine.X - point3F.X) < threshold &&
					Math.Abs(LineLine.Y - point3F.Y) < threshold &&
					Math.Abs(LineLine.Z - point3F.Z) < threshold) continue;
				if (Math.Abs(LineLine2.X - point3F.X) < threshold &&
					Math.Abs(LineLine2.Y - point3F.Y) < threshold &&
					Math.Abs(LineLine2.Z - point3F.Z) < threshold) continue;
				return point3F;
			}
			return Point3F.Undefined;
		}

		/// <summary>
		/// Take a triangle and a 2D point in that triangle and work out the Z of the
		/// surface at that point.
		/// </summary>
		/// <param name="triangleNum">Index of the face.</param>
		/// <param name="tri">The face.</param>
		/// <param name="point">The point in XY.</param>
		/// <returns>The Z at the point.</returns>
		private double GetZAtPoint(Int32 triangleNum, Triangle3F tri, Point2F point)
		{
			double res2 = surface.GetZAtPoint2(triangleNum, tri, point);
			return res2;
		}

		private double InterpolateEdgeZ(Point3F cutoff, Point3F cutoff2, Point2F distance)
		{
			// This works from the lower end of the edge and adds the Z rise in proportion to the
			// XY distance. For ends at Z 2 and 6 that are 4 apart, a point 1 from the lower end
			// gives Z 3.
			Point3F point3F = (cutoff.Z < (cutoff2.Z) ? cutoff : cutoff2);
			double ZTravel = Math.Abs(cutoff.X - cutoff2.X);
			double YTravel = Math.Abs(cutoff.Y - cutoff2.Y);
			double TravelLength = Math.Sqrt(ZTravel * ZTravel + YTravel * YTravel);
			// With the ends stacked in XY there is no slope to use, so the higher Z is returned,
			// which favours coverage.
			if (TravelLength == 0f)
			{
				return Math.Max(cutoff.Z, cutoff2.Z);
			}
			double dif = Math.Abs(cutoff.Z - cutoff2.Z);
			double X = Math.Abs(point3F.X - distance.X);
			double Y = Math.Abs(point3F.Y - distance.Y);
			double len = Math.Sqrt(X * X + Y * Y);
			double frn = point3F.Z + ((len) / TravelLength) * dif;
			return frn;
		}

		/// <summary>
		/// Find the points where a line crosses the edges of a triangle in XY, with the
		/// Z of the triangle edge, plus the point where the line meets the triangle's plane.
		/// </summary>
		/// <param name="triangleNum">Index of the face.</param>
		/// <param name="triangle">The face.</param>
		/// <param name="originalLine">The line to test.</param>
		/// <returns>The crossing points.</returns>
		private List<Point3F> FindLineCrossings(Int32 triangleNum, Triangle3F triangle, Line3F originalLine)
		{
			List<Point3F> pointList = new List<Point3F>();

			Line2F triangleTrace = new Line2F(triangle.A, triangle.B);
			Line2F triangleInStep = Line2F.Intersect(triangleTrace, originalLine,
				ElroBexConfig.Defaults.GeneralTolerance);

			if (!triangleInStep.p1.IsUndefined)
			{
				pointList.Add(new Point3F(triangleInStep.p1.X, triangleInStep.p1.Y, InterpolateEdgeZ(
					triangle.A, triangle.B, triangleInStep.p1)));
			}

			if (!triangleInStep.p2.IsUndefined)
			{
				pointList.Add(new Point3F(triangleInStep.p2.X, triangleInStep.p2.Y, InterpolateEdgeZ(
					triangle.A, triangle.B, triangleInStep.p2)));
			}

			triangleTrace = new Line2F(triangle.B, triangle.C);
			triangleInStep = Line2F.Intersect(triangleTrace, originalLine,
				ElroBexConfig.Defaults.GeneralTolerance);

			if (!triangleInStep.p1.IsUndefined)
			{
				pointList.Add(new Point3F(triangleInStep.p1.X, triangleInStep.p1.Y, InterpolateEdgeZ(
					triangle.B, triangle.C, triangleInStep.p1)));
			}

			if (!triangleInStep.p2.IsUndefined)
			{
				pointList.Add(new Point3F(triangleInStep.p2.X, triangleInStep.p2.Y, InterpolateEdgeZ(
					triangle.B, triangle.C, triangleInStep.p2)));
			}

			triangleTrace = new Line2F(triangle.C, triangle.A);
			triangleInStep = Line2F.Intersect(triangleTrace, originalLine,
				ElroBexConfig.Defaults.GeneralTolerance);

			if (!triangleInStep.p1.IsUndefined)
			{
				pointList.Add(new Point3F(triangleInStep.p1.X, triangleInStep.p1.Y, InterpolateEdgeZ(
					triangle.C, triangle.A, triangleInStep.p1)));
			}

			if (!triangleInStep.p2.IsUndefined)
			{
				pointList.Add(new Point3F(triangleInStep.p2.X, triangleInStep.p2.Y, InterpolateEdgeZ(
					triangle.C, triangle.A, triangleInStep.p2)));
			}

			// A line that crosses the triangle's plane inside the triangle is counted as well,
			// which catches surface that passes through the line between the edge crossings.
			Point3F triangleAsPoint3F = triangle.LinePlaneIntersection(originalLine.p1, originalLine.p2);

			double startOffset = 0.0;
			if (!triangleAsPoint3F.IsUndefined)
			{
				if (((Triangle2F)triangle).PointInTriangle(triangleAsPoint3F, true, 0.00000001, ref startOffset))
				{
					Vector2F vector = new Vector2F(originalLine);
					Vector2F vector2 = new Vector2F(originalLine.p1, triangleAsPoint3F);
					double num3 = Vector2F.DotProduct(vector2, vector.Unit());
					// Only crossings strictly between the ends of the line are kept, because the
					// ends are already handled as endpoints by the caller.
					if (num3 > 0f && num3 < vector.Length)
					{
						pointList.Add(triangleAsPoint3F);
					}
				}
			}

			return pointList;
		}

		/// <summary>
		/// Return the indexes of the faces near a line.
		/// </summary>
		/// <param name="line">The line.</param>
		/// <returns>The face indexes.</returns>
		private List<int> GetFacesNearLine(Line2F line)
		{
			return this.GetNearFaces(line.p1, line.p2);
		}

		private List<Int32> GetNearFaces(Point2F v, Point2F p01)
		{
			IBSPItem bspitem = null;
			// An undefined second point means a query for a single point rather than a line.
			if (p01.IsUndefined)
			{
				bspitem = v;
			}
			else
			{
				bspitem = new Line2F(v, p01);
			}

			var iitemsList = this.bspTree.GetNearItems(bspitem);
			var list = new List<int>(iitemsList.Count);
			foreach (BSPTaggedItem<Int32> bspitemItem in iitemsList)
			{
				list.Add(bspitemItem.Tag);
			}
			return list;
		}
	}
}
