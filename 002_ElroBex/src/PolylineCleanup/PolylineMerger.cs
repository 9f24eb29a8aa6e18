/*
 * Turns a set of CAD curves into one flat list of outline items and rebuilds their combined
 * outline. Polylines, region outers and holes, circles, text regions and splines become
 * OutlineItem entries, and each entry's list index later serves as the Parent of its pieces.
 * FindIntersections pairs nearby items through a bounding-box tree and records crossing points or
 * full containment on the items. SplitOutlines then cuts items at those points, filters that share
 * one containment rule drop pieces lying inside another shape or doubling a border, and
 * PolylineJoiner chains the survivors into joinedPolylines. ProcessOutlines, RunPipeline and
 * JoinOutlines each reset outlines and joinedPolylines and run these steps in their own order.
 */
#region	Using directives

using System;
using System.Collections.Generic;

using ElroBex;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Geom.BSP;

#endregion

namespace PolylineCleanup
{
	#region	Class PolylineMerger
	/// <summary>
	/// Splits polyline outlines at their intersections, filters the pieces and joins them again
	/// </summary>
	internal class PolylineMerger
	{
		#region	Nested Types

		/// <summary>
		/// Tags an entry of the map built in BuildPolylineMap: Source 0 marks an index into items
		/// and Source 1 an index into joinedPolylines.
		/// </summary>
		private class SourceKey
		{
			public int	Source;
			public int	Index;
			
			public SourceKey (int src, int id)
			{
				Source = src;
				Index = id;
			}
		}
		
		/// <summary>
		/// A piece filed under its rounded start point: Point holds its rounded end and
		/// SegmentIndex its index in outlines, so two entries under one key with equal Point share
		/// both ends.
		/// </summary>
		private struct NodePoint
		{
			public Point3F	Point;
			public int	SegmentIndex;		// End segment index
			
			public NodePoint (Point3F _p2, int _iseg)
			{
				Point = _p2;
				SegmentIndex = _iseg;
			}
		}

		#endregion

		#region	Constructors and Initializers

		/// <summary>
		/// Creates a new <see cref="PolylineMerger"/>
		/// </summary>
		public PolylineMerger ()
		{
			this.items = new List<OutlineItem> ();
			this.outlines = new List<Polyline> ();
			this.joinedPolylines = new List<Polyline> ();
		}

		/// <summary>
		/// Creates a new <see cref="PolylineMerger"/>
		/// </summary>
		public PolylineMerger (object[] sources)
			: this ()
		{
			// Objects that are not Entity instances are skipped without notice.
			foreach (object o in sources)
			{
				if (o is Entity)
					AddEntity ((Entity) o);
			}
		}

		/// <summary>
		/// Creates a new <see cref="PolylineMerger"/>
		/// </summary>
		public PolylineMerger (ShapeList shapes)
			: this ()
		{
			foreach (ShapeListItem sli in shapes)
			{
				// Each shape keeps the identifier from the list; AddEntityWithId replaces it only
				// when it is undefined or has EntityID 0.
				AddEntityWithId (sli.Shape, false, sli.EntityID);
			}
		}

		#endregion

		#region	Public Instance Methods

		public void AddEntity (Entity ent)
		{
			AddEntityFlagged (ent, false);
		}
		
		public void AddEntityFlagged (Entity ent, bool closed)
		{
			AddEntityWithId (ent, closed, EntityIdentifier.Undefined);
		}

		/// <summary>
		/// Turns one entity into one or more OutlineItem entries; entity types not tested here add
		/// nothing. The identifier falls back to the entity's own ID and then to items.Count + 1,
		/// so with two items listed and an entity ID of 0 the EntityID becomes 3. Later filters
		/// read SurfaceID.SubItem2 of -1 as an outer curve and any other value as a hole of the
		/// shape with the same EntityID and SubItem1.
		/// </summary>
		public void AddEntityWithId (Entity ent, bool closed, EntityIdentifier id0)
		{
			EntityIdentifier id = id0;
			if (id.IsUndefined || id.EntityID == 0)
			{
				id.EntityID = ent.ID;
				id.SubItem1 = 0;
			}
			if (id.EntityID == 0)
				id.EntityID = (items.Count + 1);

			if (ent is Polyline)
				items.Add (new OutlineItem ((Polyline) ent, -1, ent, ent.Transform, closed, id));
			else if (ent is Region)
			{
				items.Add (new OutlineItem (((Region) ent).OuterCurve, -1, ent, ent.Transform, closed, id));
				// Holes get the outer's EntityID as second argument and a running SubItem2 from 0,
				// so an outer and its holes share EntityID and SubItem1 and differ only in
				// SubItem2.
				int region_id = id.EntityID;
				int region_hole_index = 0;
				foreach (Polyline plHole in ((Region) ent).HoleCurves)
				{
					id.SubItem2 = region_hole_index++;
					items.Add (new OutlineItem (plHole, region_id, ent, ent.Transform, closed, id));
				}
			}
			else if (ent is Circle)
				items.Add (new OutlineItem (((Circle) ent).ToPolyline (), -1, ent, ent.Transform, closed, id));
			else if (ent is MText)
			{
				int i;
				i = 0;
				// Each text region gets its own SubItem1 (0, 1, ...), which makes it a separate
				// shape for the containment filters, and its outer is set to SubItem2 -1.
				foreach (Region rgn in ((MText) ent).ToRegions ())
				{
					id.SubItem1 = i++;
					id.SubItem2 = -1;
					items.Add (new OutlineItem (rgn.OuterCurve, -1, ent, ent.Transform, closed, id));
					int region_id = id.EntityID;
					int region_hole_index = 0;
					foreach (Polyline plHole in rgn.HoleCurves)
					{
						id.SubItem2 = region_hole_index++;
						items.Add (new OutlineItem (plHole, region_id, ent, ent.Transform, closed, id));
					}
				}
			}
			else if (ent is Spline)
				items.Add (new OutlineItem (((Spline) ent).ToPolyline (ElroBexConfig.Defaults.SplineToPolylineTolerance), -1, ent, ent.Transform, closed, id));
		}

		/// <summary>
		/// Returns 1/500 of the larger side of the overall bounding box, never below 0.0001; a 200
		/// by 50 drawing gives 0.4, and one of zero size gives 0.0001.
		/// </summary>
		private double ComputeSimplificationDistance ()
		{
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			GetBounds (ref min, ref max);
			double delta = Math.Max (max.X - min.X, max.Y - min.Y);

			return Math.Max (delta / 500, 0.0001);
		}

		/// <summary>
		/// Only closed items are intersected and only non-outliner items are split; pieces are
		/// filtered and unsplit items flagged before the surviving pieces are joined. Always
		/// returns true.
		/// </summary>
		public bool ProcessOutlines ()
		{
			outlines = new List<Polyline> ();
			joinedPolylines = new List<Polyline> ();

			FindIntersections (true);
			SplitOutlines ();
			// RemoveCoincidentOutlines is what fills outlines from the pieces, so it has to run
			// before the duplicate pass.
			RemoveCoincidentOutlines ();
			RemoveDuplicateOutlines ();

			if (!this.skipNestedRemoval)
			{
				// Flags unsplit items lying inside another shape so their original outline can be
				// skipped; pieces are not touched.
				MarkUncontainedOutlines ();
			}

			if (this.outlines.Count > 0)
			{
				// Join the outline pieces into polylines
				PolylineJoiner decomp = new PolylineJoiner (outlines);
				double simplificationDist = ComputeSimplificationDistance ();
				// UsedCurves is keyed by index into outlines and lists the pieces consumed by some
				// joined curve; the rest stay in outlines as loose curves.
				if (decomp.Join (simplificationDist))
				{
					// Remove the joined curves from the outline list
					List<Polyline> simpleCurves = new List<Polyline> ();
					for (int i = 0; i < outlines.Count; i++)
					{
						if (!decomp.UsedCurves.ContainsKey (i))
						{
							simpleCurves.Add (outlines[i]);
						}
					}
					outlines = simpleCurves;

					// Make created outline orientations to match original curve orientations
					foreach (Polyline plNew in decomp.JoinedCurves)
					{
						// When a joined curve carries an items index as Parent, a closed result
						// whose Direction differs from its closed source item is reversed to match
						// it.
						if (plNew.Closed && plNew.Parent is int)
						{
							Polyline plOld = this.items[(int) plNew.Parent].plPolyline;
							if (plOld.Closed && plNew.Direction != plOld.Direction)
							{
								plNew.Reverse ();
							}
						}
					}

					this.joinedPolylines.AddRange (decomp.JoinedCurves);
				}
			}

			return true;
		}

		/// <summary>
		/// Removes the duplicate split shapes
		/// </summary>
		protected void RemoveDuplicateShapes ()
		{
			// Deduplicates the pieces of all items together. Each piece is tagged with its item
			// index as EntityID so the survivors of ShapeList.RemoveDuplicates can be sent back to
			// their items. Nothing changes when no duplicate is found; otherwise every
			// PolyCollection is rebuilt, and an item left with no pieces ends with a null
			// PolyCollection.
			ShapeList shapes = new ShapeList ();

			for (int iRegion = 0; iRegion < this.items.Count; iRegion++)
			{
				OutlineItem rgn = this.items[iRegion];
				if (rgn.PolyCollection != null && rgn.PolyCollection.Count > 0)
				{
					for (int i = 0; i < rgn.PolyCollection.Count; i++)
					{
						shapes.Add (new ShapeListItem (new EntityIdentifier (iRegion, i, 0), rgn.PolyCollection[i]));
					}
				}
			}

			ShapeList shapesF = shapes.RemoveDuplicates (ElroBexConfig.Defaults.GeneralTolerance);

			if (shapesF.Count < shapes.Count)
			{
				// Remove poly collections
				foreach (OutlineItem rgn in this.items)
				{
					rgn.PolyCollection = null;
				}

				// Reconstruct
				foreach (ShapeListItem sli in shapesF)
				{
					OutlineItem rgn = this.items[sli.EntityID.EntityID];
					if (rgn.PolyCollection == null)
						rgn.PolyCollection = new List<Polyline> ();
					rgn.PolyCollection.Add ((Polyline) sli.Shape);
				}
			}
		}

		/// <summary>
		/// Removes the duplicate outlines
		/// </summary>
		protected void RemoveDuplicateOutlines ()
		{
			// The same duplicate removal over the flat outlines list, which is replaced only when
			// at least one piece was dropped.
			ShapeList shapes = new ShapeList ();

			for (int k = 0; k < this.outlines.Count; k++)
			{
				shapes.Add (new ShapeListItem (new EntityIdentifier (k, 0, 0), this.outlines[k]));
			}

			ShapeList shapesF = shapes.RemoveDuplicates (ElroBexConfig.Defaults.GeneralTolerance);

			if (shapesF.Count < shapes.Count)
			{
				this.outlines = new List<Polyline> ();

				foreach (ShapeListItem sli in shapesF)
				{
					outlines.Add ((Polyline) sli.Shape);
				}
			}
		}

		/// <summary>
		/// Converts the source point coordinates to a rounded tolerance value
		/// </summary>
		private Point3F RoundPointTol (Point3F pt)
		{
			// Snaps each coordinate to a grid of step 1/floor(1/GeneralTolerance); with a factor
			// of 1000, x = 1.23456 becomes 1235 / 1000 = 1.235. Endpoints on the same grid point
			// then compare equal as dictionary keys, while two close points straddling a rounding
			// boundary land on neighbouring grid points.
			double NCoordPerMillimeter = Math.Floor (1.0 / ElroBexConfig.Defaults.GeneralTolerance);

			return new Point3F (
				Math.Round (pt.X * NCoordPerMillimeter) / NCoordPerMillimeter,
				Math.Round (pt.Y * NCoordPerMillimeter) / NCoordPerMillimeter,
				Math.Round (pt.Z * NCoordPerMillimeter) / NCoordPerMillimeter);
		}

		/// <summary>
		/// Checks whether the midpoint of every segment of the first polyline lies on the second polyline
		/// </summary>
		private bool PolylinePolylineCommonPoint (Polyline plFirst, Polyline plSecond)
		{
			// Returns true only when every segment midpoint of plFirst lies within
			// GeneralTolerance of some segment of plSecond. The test is one-sided: a short piece
			// lying on a longer one passes, the reverse call can fail, and a first polyline with
			// no segments passes.
			for (int i = 0; i < plFirst.NumSegments; i++)
			{
				PolySegment seg = new PolySegment (plFirst, i);
				Point2F ptMid = (Point2F) seg.Midpoint;
				bool bFound = false;
				for (int j = 0; j < plSecond.NumSegments; j++)
				{
					PolySegment segOther = new PolySegment (plSecond, j);
					if (segOther.DistanceTo (ptMid) < ElroBexConfig.Defaults.GeneralTolerance)
					{
						bFound = true;
						break;
					}
				}
				if (!bFound)
					return false;
			}
			return true;
		}

		/// <summary>
		/// Removes the split pieces which lie on other pieces or are inside other shapes
		/// </summary>
		protected void RemoveCoincidentOutlines ()
		{
			// Appends the split pieces to outlines (unsplit items are not added), then drops
			// pieces that ShouldKeepOutline rejects and pieces that share both rounded ends with
			// an earlier piece and lie on it. Indices are collected first and removed at the end
			// so they stay valid during the scan.
			CollectOutlines (false);

			// Maps a rounded start point to every piece starting there, so a later piece can find
			// earlier ones by either of its ends.
			Dictionary<Point3F, List<NodePoint>> htNodes = new Dictionary<Point3F, List<NodePoint>> ();
			SortedList<int, object> lstDeadendCurves = new SortedList<int, object> ();

			for (int i = 0; i < this.outlines.Count; i++)
			{
				Polyline plSimple = this.outlines[i];
				Point3F	ptOrg = RoundPointTol (plSimple.Points[0].Point),
						ptEnd = RoundPointTol (plSimple.Points[plSimple.Points.Count - 1].Point);

				List<NodePoint> nodeEnds = null;
				if (htNodes.ContainsKey (ptOrg))
				{
					nodeEnds = htNodes[ptOrg];
				}
				else
				{
					nodeEnds = new List<NodePoint> ();
					htNodes.Add (ptOrg, nodeEnds);
				}
				nodeEnds.Add (new NodePoint (ptEnd, i));

				if (!ShouldKeepOutline (i))
				{
					lstDeadendCurves.Add (i, null);
				}

				// Test for Combine common opposite-directions curves (remove them)
				for (int j = 0; j < nodeEnds.Count - 1; j++)		// This finds all previous occurences
				{
					NodePoint NodeTest = nodeEnds[j];
					if (Point3F.Match (ptEnd, NodeTest.Point))	// Opposite directions
					{
						Polyline plTest = this.outlines[NodeTest.SegmentIndex];
						if (PolylinePolylineCommonPoint (plSimple, plTest))
						{
							// Opposite directions or same direction?
							bool bOpposite = (this.items[(int) plSimple.Parent].plPolyline.Direction == this.items[(int) plTest.Parent].plPolyline.Direction);
							if (this.items[(int) plSimple.Parent].SurfaceID.SubItem2 != -1)
								bOpposite = !bOpposite;
							if (this.items[(int) plTest.Parent].SurfaceID.SubItem2 != -1)
								bOpposite = !bOpposite;

							if (!bOpposite)
							{
								if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex))
									lstDeadendCurves.Add (NodeTest.SegmentIndex, null);
								if (!lstDeadendCurves.ContainsKey (i))
									lstDeadendCurves.Add (i, null);
							}
							else if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex) &&
								!lstDeadendCurves.ContainsKey (i))
							{
								lstDeadendCurves.Add (i, null);
							}
						}
					}
				}

				// A registered piece here starts at this piece's end and ends at its start, so the
				// two run opposite ways, and the flag rule is mirrored: true drops both, as for an
				// edge shared by two touching outers of equal Direction, and false drops only the
				// current one.
				if (htNodes.ContainsKey (ptEnd))
				{
					nodeEnds = htNodes[ptEnd];
					for (int j = 0; j < nodeEnds.Count; j++)		// This finds all previous occurences
					{
						NodePoint NodeTest = nodeEnds[j];
						// The index check keeps a closed piece, whose start and end share one key,
						// from matching itself.
						if (NodeTest.SegmentIndex != i &&
							Point3F.Match (ptOrg, NodeTest.Point))		// Same directions
						{
							Polyline plTest = this.outlines[NodeTest.SegmentIndex];
							if (PolylinePolylineCommonPoint (plSimple, plTest))
							{
								// Opposite directions or same direction?
								bool bOpposite = (this.items[(int) plSimple.Parent].plPolyline.Direction == this.items[(int) plTest.Parent].plPolyline.Direction);
								if (this.items[(int) plSimple.Parent].SurfaceID.SubItem2 != -1)
									bOpposite = !bOpposite;
								if (this.items[(int) plTest.Parent].SurfaceID.SubItem2 != -1)
									bOpposite = !bOpposite;
							
								if (bOpposite)
								{
									if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex))
										lstDeadendCurves.Add (NodeTest.SegmentIndex, null);
									if (!lstDeadendCurves.ContainsKey (i))
										lstDeadendCurves.Add (i, null);
								}
								else if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex) &&
									!lstDeadendCurves.ContainsKey (i))
								{
									lstDeadendCurves.Add (i, null);
								}
							}
						}
					}
				}
			}

			// Remove deadend curves
			for (int i = lstDeadendCurves.Keys.Count - 1; i >= 0; i--)
			{
				// Keys are ascending, so walking backwards removes the highest index first; dead
				// pieces {1, 4} go as 4 then 1, and index 1 still names the right piece.
				int idxCurve = lstDeadendCurves.Keys[i];
				outlines.RemoveAt (idxCurve);
			}
		}

		/// <summary>
		/// Collects the split pieces of every item, and optionally a copy of the unsplit outlines
		/// </summary>
		protected void CollectOutlines (bool bAddUnsplit)
		{
			// Appends without clearing, so callers reset outlines first. Unsplit copies get Parent
			// set to their item index, as pieces do in SplitOutlines, because later filters cast
			// Parent back to an items index.
			for (int i = 0; i < this.items.Count; i++)
			{
				if (this.items[i].PolyCollection != null &&
					this.items[i].PolyCollection.Count > 0)
				{
					this.outlines.AddRange (this.items[i].PolyCollection);
				}
				else
				{
					if (bAddUnsplit)
					{
						Polyline plCopy = new Polyline (this.items[i].plPolyline);
						plCopy.Parent = i;
						this.outlines.Add (plCopy);
					}
				}
			}
		}

		/// <summary>
		/// Used by JoinOutlines: a piece is dead when IsOutsideAllRegions rejects it. A rejected
		/// closed piece is not filed as a node and so cannot knock out another piece; a rejected
		/// open one still is. The endpoint pairing runs as in RemoveCoincidentOutlines but with the
		/// flag tests swapped: same-way pieces both go on a true flag, opposite-way pieces both go
		/// on a false flag.
		/// </summary>
		protected void RemoveNestedOutlines ()
		{
			CollectOutlines (false);

			Dictionary<Point3F, List<NodePoint>> htNodes = new Dictionary<Point3F, List<NodePoint>> ();
			SortedList<int, object> lstDeadendCurves = new SortedList<int, object> ();

			for (int i = 0; i < this.outlines.Count; i++)
			{
				Polyline plSimple = this.outlines[i];

				if (!IsOutsideAllRegions (plSimple, (int) plSimple.Parent))
				{
					lstDeadendCurves.Add (i, null);
					if (plSimple.Closed)
						continue;
				}

				Point3F	ptOrg = RoundPointTol (plSimple.Points[0].Point),
						ptEnd = RoundPointTol (plSimple.Points[plSimple.Points.Count - 1].Point);

				List<NodePoint> nodeEnds = null;
				if (htNodes.ContainsKey (ptOrg))
				{
					nodeEnds = htNodes[ptOrg];
				}
				else
				{
					nodeEnds = new List<NodePoint> ();
					htNodes.Add (ptOrg, nodeEnds);
				}
				nodeEnds.Add (new NodePoint (ptEnd, i));

				// Test for Combine common opposite-directions curves (remove them)
				for (int j = 0; j < nodeEnds.Count - 1; j++)		// This finds all previous occurences
				{
					NodePoint NodeTest = nodeEnds[j];
					if (Point3F.Match (ptEnd, NodeTest.Point))	// Opposite directions
					{
						Polyline plTest = this.outlines[NodeTest.SegmentIndex];
						if (PolylinePolylineCommonPoint (plSimple, plTest))
						{
							// Opposite directions or same direction?
							bool bOpposite = (this.items[(int) plSimple.Parent].plPolyline.Direction == this.items[(int) plTest.Parent].plPolyline.Direction);
							if (this.items[(int) plSimple.Parent].SurfaceID.SubItem2 != -1)
								bOpposite = !bOpposite;
							if (this.items[(int) plTest.Parent].SurfaceID.SubItem2 != -1)
								bOpposite = !bOpposite;
							
							if (bOpposite)
							{
								if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex))
									lstDeadendCurves.Add (NodeTest.SegmentIndex, null);
								if (!lstDeadendCurves.ContainsKey (i))
									lstDeadendCurves.Add (i, null);
							}
							else if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex) &&
								!lstDeadendCurves.ContainsKey (i))
							{
								lstDeadendCurves.Add (i, null);
							}
						}
					}
				}

				if (htNodes.ContainsKey (ptEnd))
				{
					nodeEnds = htNodes[ptEnd];
					for (int j = 0; j < nodeEnds.Count; j++)		// This finds all previous occurences
					{
						NodePoint NodeTest = nodeEnds[j];
						if (NodeTest.SegmentIndex != i &&
							Point3F.Match (ptOrg, NodeTest.Point))		// Same directions
						{
							Polyline plTest = this.outlines[NodeTest.SegmentIndex];
							if (PolylinePolylineCommonPoint (plSimple, plTest))
							{
								// Opposite directions or same direction?
								bool bOpposite = (this.items[(int) plSimple.Parent].plPolyline.Direction == this.items[(int) plTest.Parent].plPolyline.Direction);
								if (this.items[(int) plSimple.Parent].SurfaceID.SubItem2 != -1)
									bOpposite = !bOpposite;
								if (this.items[(int) plTest.Parent].SurfaceID.SubItem2 != -1)
									bOpposite = !bOpposite;

								if (!bOpposite)
								{
									if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex))
										lstDeadendCurves.Add (NodeTest.SegmentIndex, null);
									if (!lstDeadendCurves.ContainsKey (i))
										lstDeadendCurves.Add (i, null);
								}
								else if (!lstDeadendCurves.ContainsKey (NodeTest.SegmentIndex) &&
										 !lstDeadendCurves.ContainsKey (i))
								{
									lstDeadendCurves.Add (i, null);
								}
							}
						}
					}
				}
			}

			// Remove deadend curves
			for (int i = lstDeadendCurves.Keys.Count - 1; i >= 0; i--)
			{
				int idxCurve = lstDeadendCurves.Keys[i];
				outlines.RemoveAt (idxCurve);
			}
		}

		/// <summary>
		/// Checks whether the outline at the given index lies outside the other shapes
		/// </summary>
		protected bool ShouldKeepOutline (int index)
		{
			// Decides on one piece by the shapes around it. Every other item whose polyline
			// contains the piece is noted, outers under their SurfaceID and holes under their
			// shape's key with SubItem2 -1, limited to split items when onlySplitSources is set.
			// The piece is rejected when another shape's outer contains it without that shape's
			// hole also containing it, when a hole piece is outside its own outer or inside a
			// sibling hole, or when an outer piece lies in a hole of its own shape.
			Polyline plCurve = this.outlines[index];
			int idxRegion = (int) plCurve.Parent;
			bool bAdd = true;
			bool bInverseRule = false;
			
			if (this.items[idxRegion].SurfaceID.SubItem2 == -1)
			{
				bInverseRule = false;
			}
			else
			{
				bInverseRule = true;
			}

			Dictionary<EntityIdentifier, object> dicIncludes = new Dictionary<EntityIdentifier, object> ();
			Dictionary<EntityIdentifier, object> dicHoleIncludes = new Dictionary<EntityIdentifier, object> ();

			for (int i = 0; i < this.items.Count; i++)
			{
				if (idxRegion != i)
				{
					if (this.onlySplitSources && 
						(this.items[i].PolyCollection == null ||
						 this.items[i].PolyCollection.Count == 0))
					{
						// Only test against the split items
						continue;
					}
					
					bool resInclude = this.items[i].plPolyline.PolylineInsidePolyline (plCurve);

					if (resInclude)
					{
						if (this.items[i].SurfaceID.SubItem2 == -1)
						{
							if (!dicIncludes.ContainsKey (this.items[i].SurfaceID))
								dicIncludes.Add (this.items[i].SurfaceID, null);
						}
						else
						{
							EntityIdentifier id = this.items[i].SurfaceID;
							id.SubItem2 = -1;
							if (!dicHoleIncludes.ContainsKey (id))
								dicHoleIncludes.Add (id, null);
						}
					}
				}
			}

			foreach (EntityIdentifier id in dicIncludes.Keys)
			{
				// Shapes are compared by EntityID and SubItem1 only, so an outer and its holes
				// count as one shape while text regions with different SubItem1 count as separate
				// shapes.
				if (id.EntityID != this.items[idxRegion].SurfaceID.EntityID ||
					id.SubItem1 != this.items[idxRegion].SurfaceID.SubItem1)
				{
					if (!dicHoleIncludes.ContainsKey (id))
					{
						bAdd = false;	// Is strictly inside
					}
				}
			}

			if (bInverseRule)
			{
				EntityIdentifier idRegion = this.items[idxRegion].SurfaceID;
				idRegion.SubItem2 = -1;
				if (!dicIncludes.ContainsKey (idRegion))
					bAdd = false;
				if (dicHoleIncludes.ContainsKey (idRegion))
					bAdd = false;
			}
			else
			{
				if (dicHoleIncludes.ContainsKey (this.items[idxRegion].SurfaceID))
				{
					bAdd = false;
				}
			}

			return bAdd;
		}

		/// <summary>
		/// Keeps the split pieces which lie outside the other shapes
		/// </summary>
		protected virtual void KeepOuterSplits ()
		{
			// Applies the ShouldKeepOutline rule to every piece of every split item and appends
			// the kept ones to outlines; unsplit items are neither tested nor added.
			for (int i = 0; i < this.items.Count; i++)
			{
				if (this.items[i].PolyCollection != null &&
					this.items[i].PolyCollection.Count > 0)
				{
					for (int k = 0; k < this.items[i].PolyCollection.Count; k++)
					{
						Polyline plCurve = this.items[i].PolyCollection[k];

						bool bAdd = true;
						bool bInverseRule = false;
						if (this.items[i].SurfaceID.SubItem2 == -1)
							bInverseRule = false;
						else
							bInverseRule = true;

						Dictionary<EntityIdentifier, object> dicIncludes = new Dictionary<EntityIdentifier, object> ();
						Dictionary<EntityIdentifier, object> dicHoleIncludes = new Dictionary<EntityIdentifier, object> ();

						for (int j = 0; j < this.items.Count; j++)
						{
							if (i != j)
							{
								if (this.onlySplitSources &&
									(this.items[j].PolyCollection == null ||
									 this.items[j].PolyCollection.Count == 0))
								{
									// Only test against the split items
									continue;
								}

								bool resInclude = this.items[j].plPolyline.PolylineInsidePolyline (plCurve);
								if (resInclude)
								{
									if (this.items[j].SurfaceID.SubItem2 == -1)
									{
										if (!dicIncludes.ContainsKey (this.items[j].SurfaceID))
											dicIncludes.Add (this.items[j].SurfaceID, null);
									}
									else
									{
										EntityIdentifier id = this.items[j].SurfaceID;
										id.SubItem2 = -1;
										if (!dicHoleIncludes.ContainsKey (id))
											dicHoleIncludes.Add (id, null);
									}
								}
							}
						}

						foreach (EntityIdentifier id in dicIncludes.Keys)
						{
							if (id.EntityID != this.items[i].SurfaceID.EntityID ||
								id.SubItem1 != this.items[i].SurfaceID.SubItem1)
							{
								if (!dicHoleIncludes.ContainsKey (id))
								{
									bAdd = false;	// Is strictly inside
								}
							}
						}

						if (bInverseRule)
						{
							EntityIdentifier idRegion = this.items[i].SurfaceID;
							idRegion.SubItem2 = -1;
							if (!dicIncludes.ContainsKey (idRegion))
								bAdd = false;
							if (dicHoleIncludes.ContainsKey (idRegion))
								bAdd = false;
						}
						else
						{
							if (dicHoleIncludes.ContainsKey (this.items[i].SurfaceID))
							{
								bAdd = false;
							}
						}

						if (bAdd)
						{
							this.outlines.Add (plCurve);
						}
					}
				}
			}
		}

		/// <summary>
		/// Marks the unsplit outlines which are inside other shapes
		/// </summary>
		protected void MarkUncontainedOutlines ()
		{
			// Applies the containment rule to whole unsplit items and sets SkipOriginalOutline on
			// rejected ones. Unlike ShouldKeepOutline it ignores onlySplitSources, and a hole is
			// rejected only for lying outside its own outer, not for lying inside a sibling hole.
			for (int i = 0; i < this.items.Count; i++)
			{
				if (this.items[i].PolyCollection == null ||
					this.items[i].PolyCollection.Count == 0)
				{
					bool bAdd = true;
					bool bInverseRule = false;
					if (this.items[i].SurfaceID.SubItem2 == -1)
						bInverseRule = false;
					else
						bInverseRule = true;

					Dictionary<EntityIdentifier, object> dicIncludes = new Dictionary<EntityIdentifier, object> ();
					Dictionary<EntityIdentifier, object> dicHoleIncludes = new Dictionary<EntityIdentifier, object> ();

					for (int j = 0; j < this.items.Count; j++)
					{
						if (i != j)
						{
							bool resInclude = this.items[j].plPolyline.PolylineInsidePolyline (this.items[i].plPolyline);
							if (resInclude)
							{
								if (this.items[j].SurfaceID.SubItem2 == -1)
								{
									if (!dicIncludes.ContainsKey (this.items[j].SurfaceID))
										dicIncludes.Add (this.items[j].SurfaceID, null);
								}
								else
								{
									EntityIdentifier id = this.items[j].SurfaceID;
									id.SubItem2 = -1;
									if (!dicHoleIncludes.ContainsKey (id))
										dicHoleIncludes.Add (id, null);
								}
							}
						}
					}

					foreach (EntityIdentifier id in dicIncludes.Keys)
					{
						if (id.EntityID != this.items[i].SurfaceID.EntityID ||
							id.SubItem1 != this.items[i].SurfaceID.SubItem1)	// Two different shapes
						{
							if (!dicHoleIncludes.ContainsKey (id))
								bAdd = false;	// Is strictly inside
						}
					}

					if (bInverseRule)
					{
						EntityIdentifier idRegion = this.items[i].SurfaceID;
						idRegion.SubItem2 = -1;
						if (!dicIncludes.ContainsKey (idRegion))
							bAdd = false;
					}
					else
					{
						if (dicHoleIncludes.ContainsKey (this.items[i].SurfaceID))
						{
							bAdd = false;
						}
					}

					if (!bAdd)
					{
						this.items[i].SkipOriginalOutline = true;
					}
				}
			}
		}

		/// <summary>
		/// Splits the outlines and selects the pieces according to the mode ('o' inverts the selection)
		/// </summary>
		public bool RunPipeline (char mode)
		{
			// Every item, open ones included, takes part in the intersection search, but only
			// non-outliner items are split. Pieces are then judged against the outliner items,
			// with no joining; results are left in outlines and in the items' SkipOriginalOutline
			// flags.
			this.outlines = new List<Polyline> ();
			this.joinedPolylines = new List<Polyline> ();

			FindIntersections ();
			SplitOutlines ();
			SelectOutlinesByMode (mode);

			return true;
		}

		/// <summary>
		/// Intersects closed items only, splits outliners too, and filters pieces through
		/// IsOutsideAllRegions before joining at a fixed 0.0001 rather than the bounds-based
		/// distance ProcessOutlines uses.
		/// </summary>
		public bool JoinOutlines ()
		{
			this.outlines = new List<Polyline> ();
			this.joinedPolylines = new List<Polyline> ();

			FindIntersections (true);
			SplitOutlines (true);
			RemoveNestedOutlines ();

			// Unsplit items get the same check on their whole polyline; IsOutsideAllRegions
			// already flags an unsplit item it rejects.
			for (int i = 0; i < this.items.Count; i++)
			{
				if (this.items[i].PolyCollection == null ||
					this.items[i].PolyCollection.Count == 0)
				{
					if (!IsOutsideAllRegions (this.items[i].plPolyline, i))
						this.items[i].SkipOriginalOutline = true;
				}
			}

			if (this.outlines.Count > 0)
			{
				// A piece's ID becomes its index in outlines, the same index used to look it up in
				// UsedCurves below.
				for (int i = 0; i < this.outlines.Count; i++)
				{
					outlines[i].ID = i;
				}
				PolylineJoiner decomp = new PolylineJoiner (outlines);
				if (decomp.Join (0.0001))
				{
					// Remove the joined curves from the outline list
					List<Polyline> OutlineCurves = new List<Polyline> ();
					for (int i = 0; i < outlines.Count; i++)
					{
						if (!decomp.UsedCurves.ContainsKey (i))
							OutlineCurves.Add (outlines[i]);
					}
					outlines = OutlineCurves;

					this.joinedPolylines.AddRange (decomp.JoinedCurves);
				}
			}

			return true;
		}

		#endregion

		#region	Protected Instance Methods

		private void FindIntersections ()
		{
			FindIntersections (false);
		}

		/// <summary>
		/// Collects the intersection points of close outlines and registers the outlines lying inside others
		/// </summary>
		private void FindIntersections (bool bIsOutlining)
		{
			// Visits each unordered pair of items whose boxes, widened by GeneralTolerance,
			// overlap: the tree returns neighbours and only higher indices are taken, so a pair is
			// handled once. With bIsOutlining set, open items are left out on both sides. The tree
			// and per-item extrema are built on first use and kept, so they describe the items
			// present at that time.
			if (this.bspTree == null)
				BuildBspTree ();

			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			double	tol = ElroBexConfig.Defaults.GeneralTolerance;

			for (int iPrimaPolyIndex = 0; iPrimaPolyIndex < this.items.Count - 1; iPrimaPolyIndex++)
			{
				if (!bIsOutlining || this.items[iPrimaPolyIndex].plPolyline.Closed)
				{
					min = minPoints[iPrimaPolyIndex];
					max = maxPoints[iPrimaPolyIndex];

					BSPRegion rgnbox = new BSPRegion (new Point2F (min.X - tol, min.Y - tol), new Point2F (max.X + tol, max.Y + tol));
					List<IBSPItem> lstClosePrimitives = this.bspTree.GetNearItems (rgnbox);
					if (lstClosePrimitives != null)
					{
						foreach (BSPTaggedRegion<int> primitiveBoundingBox in lstClosePrimitives)
						{
							int iSecondPolyIndex = primitiveBoundingBox.Tag;
							if (iSecondPolyIndex > iPrimaPolyIndex)
							{
								if (!bIsOutlining || this.items[iSecondPolyIndex].plPolyline.Closed)
								{
									Point2F[] arrTmpIntersection =
										Polyline.PolylineIntersections (this.items[iPrimaPolyIndex].plPolyline,
											this.items[iSecondPolyIndex].plPolyline,
											ElroBexConfig.Defaults.GeneralTolerance);

									if (arrTmpIntersection != null && arrTmpIntersection.Length > 0)	// There are intersections
									{
										// Exactly one point between two closed curves counts as a
										// touch and splits neither; any other count splits both
										// curves at all the points.
										bool bSingleOverlap = (arrTmpIntersection.Length == 1 &&
											this.items[iPrimaPolyIndex].plPolyline.Closed &&
											this.items[iSecondPolyIndex].plPolyline.Closed);
										if (!bSingleOverlap)
										{
											RegisterIntersection (iPrimaPolyIndex, arrTmpIntersection, iSecondPolyIndex);
											RegisterIntersection (iSecondPolyIndex, arrTmpIntersection, iPrimaPolyIndex);
										}
									}
									else	// There are no intersections, so check if one is inside the other
									{
										// Without crossings one curve may still enclose the other;
										// the inner item records the outer as a container, which
										// IsOutsideAllRegions later counts without testing again.
										if (this.items[iPrimaPolyIndex].plPolyline.PolylineInsidePolyline (this.items[iSecondPolyIndex].plPolyline))
										{
											RegisterOutsider (iSecondPolyIndex, iPrimaPolyIndex);
										}
										else if (this.items[iSecondPolyIndex].plPolyline.PolylineInsidePolyline (this.items[iPrimaPolyIndex].plPolyline))
										{
											RegisterOutsider (iPrimaPolyIndex, iSecondPolyIndex);
										}
									}
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Stores crossing points as split points on one item and records the other item as a split
		/// partner; items with fewer than two points record nothing. On an open polyline a point
		/// within tolerance of either end is dropped, since a split there gives an almost empty
		/// piece: distances are compared squared, so with a tolerance of 0.01 a point 0.005 from
		/// the start gives 0.000025 &lt; 0.0001. The partner is recorded even when all points were
		/// dropped.
		/// </summary>
		private void RegisterIntersection (int idxRegion, Point2F[] arrPts, int idxRegionOther)
		{
			Polyline pl = this.items[idxRegion].plPolyline;

			if (pl.Points.Count < 2)
				return;

			double tol = ElroBexConfig.Defaults.GeneralTolerance * ElroBexConfig.Defaults.GeneralTolerance;

			foreach (Point2F pt in arrPts)
			{
				if (!pl.Closed)
				{
					// Check if intersection is extremity point
					Point3F ptOrg = pl.Points[0].Point,
							ptEnd = pl.Points[pl.Points.Count - 1].Point;

					if ((pt.X - ptOrg.X) * (pt.X - ptOrg.X) +
						(pt.Y - ptOrg.Y) * (pt.Y - ptOrg.Y) < tol)
					{
						continue;
					}

					if ((pt.X - ptEnd.X) * (pt.X - ptEnd.X) +
						(pt.Y - ptEnd.Y) * (pt.Y - ptEnd.Y) < tol)
					{
						continue;
					}
				}

				this.items[idxRegion].lstExtraVertices.Add (pt);
			}

			if (this.items[idxRegion].htSplitWith == null)
				this.items[idxRegion].htSplitWith = new Dictionary<int, object> ();
			if (!this.items[idxRegion].htSplitWith.ContainsKey (idxRegionOther))
				this.items[idxRegion].htSplitWith.Add (idxRegionOther, null);
		}

		/// <summary>
		/// Records iother as a container that fully encloses item idxRegion; repeats are ignored.
		/// </summary>
		private void RegisterOutsider (int idxRegion, int iother)
		{
			if (this.items[idxRegion].htOutsideContainers == null)
				this.items[idxRegion].htOutsideContainers = new Dictionary<int, object> ();
			if (!this.items[idxRegion].htOutsideContainers.ContainsKey (iother))
				this.items[idxRegion].htOutsideContainers.Add (iother, null);
		}

		private void SplitOutlines ()
		{
			SplitOutlines (false);
		}

		/// <summary>
		/// Splits the outlines at their registered intersection points
		/// </summary>
		private void SplitOutlines (bool bIncludeOutliners)
		{
			// Cuts each chosen item at its collected extra vertices, in 3D or 2D by use3DSplit,
			// and appends the pieces to its PolyCollection. Each piece's Parent is set to the item
			// index, which the filters and the orientation step in ProcessOutlines cast back to
			// int; keepIds also copies the source ID.
			for (int i = 0; i < this.items.Count; i++)
			{
				if (bIncludeOutliners || !this.items[i].IsOutliner)
				{
					Polyline[] arrSplitPolys = use3DSplit ?
						this.items[i].plPolyline.SplitAtPoints3D (
							this.items[i].lstExtraVertices.ToArray (),
							ElroBexConfig.Defaults.GeneralTolerance) :
						
						this.items[i].plPolyline.SplitAtPoints (
							this.items[i].lstExtraVertices.ToArray (),
							ElroBexConfig.Defaults.GeneralTolerance);

					if (arrSplitPolys != null && arrSplitPolys.Length > 0)
					{
						this.items[i].PolyCollection.AddRange (arrSplitPolys);
						foreach (Polyline p in arrSplitPolys)
						{
							if (this.keepIds)
								p.ID = this.items[i].plPolyline.ID;

							p.Parent = i;
						}
					}
				}
			}
		}

		/// <summary>
		/// Selects the pieces of the non-outliner shapes against the outliner shapes
		/// </summary>
		protected virtual void SelectOutlinesByMode (char mode)
		{
			// Each non-outliner item is judged piece by piece, or whole when it has no pieces,
			// against the outliner items containing it. A containing outliner outer sets the
			// result to drop, turned back to keep only for another shape whose hole also contains
			// the curve; each key overwrites the result, so the last one enumerated decides. Mode
			// 'o' inverts this, keeping what lies inside outliners.
			for (int i = 0; i < this.items.Count; i++)
			{
				if (this.items[i].IsOutliner)
				{
					// Outliners are only used as containers
				}
				else
				{
					System.Collections.Generic.List<Polyline> checkCurves = null;
					if (this.items[i].PolyCollection == null ||
						this.items[i].PolyCollection.Count == 0)
					{
						checkCurves = new System.Collections.Generic.List<Polyline> ();
						checkCurves.Add (this.items[i].plPolyline);
					}
					else
					{
						checkCurves = this.items[i].PolyCollection;
					}

					foreach (Polyline plCurve in checkCurves)
					{
						bool bAdd = true;

						Dictionary<EntityIdentifier, object> dicIncludes = new Dictionary<EntityIdentifier, object> ();
						Dictionary<EntityIdentifier, object> dicHoleIncludes = new Dictionary<EntityIdentifier, object> ();

						for (int j = 0; j < this.items.Count; j++)
						{
							if (i != j && this.items[j].IsOutliner)
							{
								bool isInside = this.items[j].plPolyline.PolylineInsidePolyline (plCurve);
								if (isInside)
								{
									if (this.items[j].SurfaceID.SubItem2 == -1)
									{
										dicIncludes.Add (this.items[j].SurfaceID, null);
									}
									else
									{
										EntityIdentifier id = this.items[j].SurfaceID;
										id.SubItem2 = -1;
										if (!dicHoleIncludes.ContainsKey (id))
											dicHoleIncludes.Add (id, null);
									}
								}
							}
						}

						foreach (EntityIdentifier id in dicIncludes.Keys)
						{
							bAdd = false;
							if (id.EntityID != this.items[i].SurfaceID.EntityID ||
								id.SubItem1 != this.items[i].SurfaceID.SubItem1)
							{
								if (dicHoleIncludes.ContainsKey (id))
								{
									bAdd = true;
								}
							}
						}

						if (mode == 'o')
						{
							bAdd = !bAdd;
						}

						// A rejected unsplit item is flagged to skip its original outline;
						// accepted pieces of split items are appended to outlines and rejected
						// ones simply left out.
						if (this.items[i].PolyCollection == null ||
							this.items[i].PolyCollection.Count == 0)
						{
							if (!bAdd)
							{
								// Mark the original curve to be removed
								this.items[i].SkipOriginalOutline = true;
							}
						}
						else
						{
							if (bAdd)
							{
								// Reconstruct outline
								this.outlines.Add (plCurve);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Judges a curve of item idxRegion against recorded full containers, taken without a new
		/// test, and split partners found to contain it. For a non-outliner each containing outer
		/// sets false, then true when it is the curve's own shape or a hole of its shape also
		/// contains the curve, so the last key enumerated decides; no containers means keep. An
		/// outliner's curve is kept only inside a non-outliner outer with no containing hole of
		/// that shape.
		/// </summary>
		protected bool IsOutsideAllRegions (Polyline plCurve, int idxRegion)
		{
			bool bAdd = true;

			Dictionary<EntityIdentifier, int> dicIncludes = new Dictionary<EntityIdentifier, int> ();
			Dictionary<EntityIdentifier, int> dicHoleIncludes = new Dictionary<EntityIdentifier, int> ();

			if (this.items[idxRegion].htOutsideContainers != null)
			{
				foreach (int i in this.items[idxRegion].htOutsideContainers.Keys)
				{
					if (this.items[i].SurfaceID.SubItem2 == -1)
					{
						dicIncludes.Add (this.items[i].SurfaceID, i);
					}
					else
					{
						EntityIdentifier id = this.items[i].SurfaceID;
						id.SubItem2 = -1;
						if (!dicHoleIncludes.ContainsKey (id))
							dicHoleIncludes.Add (id, i);
					}
				}
			}

			if (this.items[idxRegion].htSplitWith != null)
			{
				foreach (int i in this.items[idxRegion].htSplitWith.Keys)
				{
					if (idxRegion != i)
					{
						bool resInclude = this.items[i].plPolyline.PolylineInsidePolyline (plCurve);
						if (resInclude)
						{
							if (this.items[i].SurfaceID.SubItem2 == -1)
							{
								dicIncludes.Add (this.items[i].SurfaceID, i);
							}
							else
							{
								EntityIdentifier id = this.items[i].SurfaceID;
								id.SubItem2 = -1;
								if (!dicHoleIncludes.ContainsKey (id))
									dicHoleIncludes.Add (id, i);
							}
						}
					}
				}
			}

			if (this.items[idxRegion].IsOutliner)
			{
				bAdd = !bAdd;
				if (dicIncludes.Count > 0)
					bAdd = false;
				foreach (EntityIdentifier id in dicIncludes.Keys)
				{
					bool bInner = false;
					int iRegion = dicIncludes[id];
					bInner = !this.items[iRegion].IsOutliner;
					if (bInner)
					{
						if (!dicHoleIncludes.ContainsKey (id))
							bAdd = true;
					}
				}
			}
			else
			{
				foreach (EntityIdentifier id in dicIncludes.Keys)
				{
					bAdd = false;	// Is strictly inside
					if (id.EntityID == this.items[idxRegion].SurfaceID.EntityID &&
						id.SubItem1 == this.items[idxRegion].SurfaceID.SubItem1)
					{
						bAdd = true;
					}
					else if (dicHoleIncludes.ContainsKey (id))
					{
						bAdd = true;
					}
				}
			}

			if (this.items[idxRegion].PolyCollection == null ||
				this.items[idxRegion].PolyCollection.Count == 0)
			{
				if (!bAdd)
				{
					this.items[idxRegion].SkipOriginalOutline = true;		// Original curve is a candidate for removal
				}
			}

			return bAdd;
		}

		/// <summary>
		/// Keeps the pieces which are not nested between outliner and non-outliner shapes
		/// </summary>
		protected virtual void KeepUnnestedPieces ()
		{
			// Containment is tested only between items of different kinds, so a non-outliner curve
			// is judged against outliners and an outliner curve against non-outliners. The rule is
			// that of SelectOutlinesByMode, inverted for outliner curves, so an outliner piece is
			// kept only inside a non-outliner shape.
			for (int i = 0; i < this.items.Count; i++)
			{
				System.Collections.Generic.List<Polyline> checkCurves = null;
				if (this.items[i].PolyCollection == null ||
					this.items[i].PolyCollection.Count == 0)
				{
					checkCurves = new System.Collections.Generic.List<Polyline> ();
					checkCurves.Add (this.items[i].plPolyline);
				}
				else
				{
					checkCurves = this.items[i].PolyCollection;
				}

				foreach (Polyline plCurve in checkCurves)
				{
					bool bAdd = true;

					Dictionary<EntityIdentifier, object> dicIncludes = new Dictionary<EntityIdentifier, object> ();
					Dictionary<EntityIdentifier, object> dicHoleIncludes = new Dictionary<EntityIdentifier, object> ();

					for (int j = 0; j < this.items.Count; j++)
					{
						if (i != j && this.items[i].IsOutliner != this.items[j].IsOutliner)
						{
							bool isInside = this.items[j].plPolyline.PolylineInsidePolyline (plCurve);
							if (isInside)
							{
								if (this.items[j].SurfaceID.SubItem2 == -1)
								{
									dicIncludes.Add (this.items[j].SurfaceID, null);
								}
								else
								{
									EntityIdentifier id = this.items[j].SurfaceID;
									id.SubItem2 = -1;
									if (!dicHoleIncludes.ContainsKey (id))
										dicHoleIncludes.Add (id, null);
								}
							}
						}
					}

					foreach (EntityIdentifier id in dicIncludes.Keys)
					{
						bAdd = false;	// Is strictly inside
						if (id.EntityID != this.items[i].SurfaceID.EntityID ||
							id.SubItem1 != this.items[i].SurfaceID.SubItem1)
						{
							if (dicHoleIncludes.ContainsKey (id))
							{
								bAdd = true;
							}
						}
					}

					if (this.items[i].IsOutliner)
					{
						bAdd = !bAdd;
					}

					if (this.items[i].PolyCollection == null ||
						this.items[i].PolyCollection.Count == 0)
					{
						if (!bAdd)
						{
							// Mark the original curve to be removed
							this.items[i].SkipOriginalOutline = true;
						}
					}
					else
					{
						if (bAdd)
						{
							// Reconstruct outline
							this.outlines.Add (plCurve);
						}
					}
				}
			}
		}

		/// <summary>
		/// The root spans the bounds of all items, and each item goes in as its own box tagged with
		/// its items index, which FindIntersections reads back as Tag.
		/// </summary>
		private void BuildBspTree ()
		{
			Point3F min = Point3F.Undefined, max = Point3F.Undefined;
			GetBounds (ref min, ref max);
			BSPNode tree = new BSPNode (min, max);
			for (int iRegion = 0; iRegion < this.items.Count; iRegion++)
			{
				min = minPoints[iRegion];
				max = maxPoints[iRegion];
				BSPTaggedRegion<int> bbox = new BSPTaggedRegion<int> (min, max, iRegion);
				tree.AddItem (bbox);
			}
			this.bspTree = tree;
		}

		/// <summary>
		/// Caches one min and one max corner per item, in items order, for GetBounds and the tree.
		/// </summary>
		private void ComputeExtrema ()
		{
			minPoints = new Point3F[this.items.Count];
			maxPoints = new Point3F[this.items.Count];

			for (int i = 0; i < this.items.Count; i++)
			{
				OutlineItem cs = this.items[i];
				Point3F ptMin = Point3F.Undefined, ptMax = Point3F.Undefined;
				cs.plPolyline.GetExtrema (ref ptMin, ref ptMax);
				minPoints[i] = ptMin;
				maxPoints[i] = ptMax;
			}
		}

		/// <summary>
		/// Merges the cached per-item boxes into one, filling the cache on first call; with no
		/// items both corners stay Point3F.Undefined. Boxes (0,0)-(2,1) and (1,-3)-(4,0) give
		/// (0,-3)-(4,1).
		/// </summary>
		public void GetBounds (ref Point3F min, ref Point3F max)
		{
			if (this.minPoints == null || this.maxPoints == null)
			{
				ComputeExtrema ();
			}

			min = Point3F.Undefined;
			max = Point3F.Undefined;

			bool bFirst = true;
			for (int i = 0; i < this.items.Count; i++)
			{
				Point3F ptMin = this.minPoints[i],
						ptMax = this.maxPoints[i];

				if (bFirst)
				{
					min = ptMin;
					max = ptMax;
					bFirst = false;
				}
				else
				{
					min.X = Math.Min (min.X, ptMin.X);
					min.Y = Math.Min (min.Y, ptMin.Y);
					min.Z = Math.Min (min.Z, ptMin.Z);

					max.X = Math.Max (max.X, ptMax.X);
					max.Y = Math.Max (max.Y, ptMax.Y);
					max.Z = Math.Max (max.Z, ptMax.Z);
				}
			}
		}

		/// <summary>
		/// Builds a map of the untouched source outlines and the joined polylines
		/// </summary>
		protected void BuildPolylineMap ()
		{
			// Adds every source item that is not flagged to be skipped and has no split points
			// under Source 0, then every joined polyline under Source 1, each keyed with its list
			// index.
			PolylineMap<SourceKey> decomp = new PolylineMap<SourceKey> ();
			for (int i = 0; i < this.items.Count; i++)
			{
				OutlineItem cs = this.items[i];
				if (!cs.SkipOriginalOutline)
				{
					if (cs.lstExtraVertices == null || cs.lstExtraVertices.Count == 0)
					{
						decomp.AddPolyline (cs.plPolyline, new SourceKey (0, i));
					}
				}
			}
			for (int i = 0; i < this.joinedPolylines.Count; i++)
			{
				decomp.AddPolyline (this.joinedPolylines[i], new SourceKey (1, i));
			}

		}

		#endregion

		#region	Protected Fields

		/// <summary>
		/// One entry per source curve, with an outer and each of its holes as separate entries. The
		/// index is the Parent stored on pieces and the Tag in the tree, so entries must not be
		/// reordered once splitting has started.
		/// </summary>
		public List<OutlineItem> items;

		/// <summary>
		/// Working list of pieces, reset by each pipeline entry point; after joining it holds the
		/// pieces no joined curve consumed.
		/// </summary>
		public List<Polyline> outlines;

		/// <summary>
		/// The joined polylines
		/// </summary>
		public List<Polyline> joinedPolylines;

		/// <summary>
		/// Gives the split pieces the ID of their source polyline
		/// </summary>
		public bool keepIds = false;

		/// <summary>
		/// When set, ProcessOutlines skips MarkUncontainedOutlines, so no unsplit item is flagged
		/// there.
		/// </summary>
		public bool skipNestedRemoval = false;

		/// <summary>
		/// Tests only against the items that were split
		/// </summary>
		public bool onlySplitSources = false;

		/// <summary>
		/// Built on the first FindIntersections call and reused afterwards, like minPoints and
		/// maxPoints.
		/// </summary>
		private BSPNode bspTree = null;
		private Point3F[]	minPoints = null,
							maxPoints = null;

		public bool use3DSplit = true;
		#endregion
	}
	#endregion
}
