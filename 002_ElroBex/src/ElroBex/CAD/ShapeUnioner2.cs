/*
 * Combines 2D outlines into a union, a subtraction or a trim. It cuts every outline where it
 * crosses others and keeps only the pieces on the wanted side. Add turns each source entity into
 * one or more ShapeUnionItem2 entries in UnionItems, and marks region and text holes through
 * SubItem2 of their EntityIdentifier. UnionShapes, Subtract and TrimShapes share a front end:
 * _FindIntersections records crossings and containment per item through a BSP index over cached
 * item extents, then _BreakPolylinesAtIntersections splits items into pieces whose Parent is the
 * item index. Inclusion and duplicate passes then fill Segments and set Suppress on unbroken
 * items, and for union and subtract a PolylineJoiner2 stitches Segments into JoinedSegments. Add
 * all items before a run, since the cached extents are rebuilt only when the item count changes.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;

using ElroBex.Geom;

namespace ElroBex.CAD
{
	/// <summary>
	/// Holds the working state of one run; results are read from Segments, JoinedSegments and each
	/// item's Suppress flag.
	/// </summary>
	internal class ShapeUnioner2
	{
		/// <summary>
		/// One entry per input curve; the index in this list is the identity used by piece Parent
		/// values, BSP tags and the InsideItems and IntersectsItems maps.
		/// </summary>
		public List<ShapeUnionItem2> UnionItems;
		/// <summary>
		/// Kept pieces. After union or subtract it holds only those the joiner did not consume;
		/// after trim it holds every kept piece.
		/// </summary>
		public List<Polyline> Segments;
		/// <summary>
		/// Chains built by PolylineJoiner2 from Segments.
		/// </summary>
		public List<Polyline> JoinedSegments;
		/// <summary>
		/// When set, each piece made by splitting takes the ID of its source shape; Subtract
		/// renumbers piece IDs before joining regardless.
		/// </summary>
		public bool PreserveID;
		/// <summary>
		/// When set, UnionShapes leaves unbroken items unsuppressed even when they lie inside
		/// another shape.
		/// </summary>
		public bool PreseveWholeShapes;
		/// <summary>
		/// Makes the union inclusion tests ignore enclosing items that were never split, so only
		/// crossing shapes can hide a piece.
		/// </summary>
		public bool UnionIntersectionsOnly;
		/// <summary>
		/// Chooses SplitAtPoints3D over SplitAtPoints when breaking items.
		/// </summary>
		public bool UseSplitPoint3D = true;
		/// <summary>
		/// Spatial index of item bounding boxes, each tagged with its UnionItems index.
		/// </summary>
		Geom.BSP.BSPNode _bsp;
		/// <summary>
		/// Per-item bounding boxes aligned by index with UnionItems; a length that differs from the
		/// item count is the cue to rebuild them and the BSP.
		/// </summary>
		Point3F[] _ExtremaMin;
		Point3F[] _ExtremaMax;

		public ShapeUnioner2()
		{
			UnionItems = new List<ShapeUnionItem2>();
			Segments = new List<Polyline>();
			JoinedSegments = new List<Polyline>();
		}

		/// <summary>
		/// Entries that are not an Entity are skipped without error.
		/// </summary>
		public ShapeUnioner2(object[] sources) : this()
		{
			foreach (object src in sources)
			{
				if (src is Entity)
				{
					Add((Entity)src);
				}
			}
		}

		/// <summary>
		/// Keeps each list item's EntityID so pieces can be traced back to it.
		/// </summary>
		public ShapeUnioner2(ShapeList shapes) : this()
		{
			foreach (ShapeListItem item in shapes)
			{
				this.Add(item.Shape, false, item.EntityID);
			}
		}

		public void Add(Entity source)
		{
			Add(source, false);
		}

		public void Add(Entity source, bool immutable)
		{
			Add(source, immutable, EntityIdentifier.Undefined);
		}

		/// <summary>
		/// Outer curves get hole parent -1; each hole gets the owning EntityID as parent and a
		/// running SubItem2 of 0, 1, and so on. The inclusion tests read any SubItem2 other than -1
		/// as marking a hole.
		/// </summary>
		public void Add(Entity source, bool immutable, EntityIdentifier entity_id)
		{
			EntityIdentifier id = entity_id;
			// An undefined or zero EntityID falls back to the source's own ID and resets SubItem1.
			if (id.IsUndefined || id.EntityID == 0)
			{
				id.EntityID = source.ID;
				id.SubItem1 = 0;
			}

			// Still zero means the source has no ID. One past the current item count keeps the
			// value apart from earlier fallbacks: with three items already held, the new items get
			// EntityID 4.
			if (id.EntityID == 0)
			{
				id.EntityID = UnionItems.Count + 1;
			}

			if (source is Polyline)
			{
				UnionItems.Add(new ShapeUnionItem2((Polyline)source, -1, source, source.Transform, immutable, id));
			}
			else if (source is Region)
			{
				UnionItems.Add(new ShapeUnionItem2(((Region)source).OuterCurve, -1, source, source.Transform, immutable, id));
				int holeparent = id.EntityID;
				int nhole = 0;
				// Holes share the outer's EntityID and SubItem1 and differ only in SubItem2, so
				// the inclusion tests can pair a hole with its outer by setting SubItem2 back to
				// -1.
				foreach(Polyline hc in ((Region)source).HoleCurves)
				{
					id.SubItem2 = nhole++;
					UnionItems.Add(new ShapeUnionItem2(hc, holeparent, source, source.Transform, immutable, id));
				}
			}
			else if (source is Circle)
			{
				UnionItems.Add(new ShapeUnionItem2(((Circle)source).ToPolyline(), -1, source, source.Transform, immutable, id));
			}
			else if (source is MText)
			{
				int textidx = 0;
				// Each glyph region gets its own SubItem1, so glyphs of one text are told apart
				// while their holes still pair with the right outer.
				foreach (Region textreg in ((MText)source).ToRegions())
				{
					id.SubItem1 = textidx++;
					id.SubItem2 = -1;
					UnionItems.Add(new ShapeUnionItem2(textreg.OuterCurve, -1, source, source.Transform, immutable, id));
					int holeparent = id.EntityID;
					int nhole = 0;
					foreach(Polyline hc in textreg.HoleCurves)
					{
						id.SubItem2 = nhole++;
						UnionItems.Add(new ShapeUnionItem2(hc, holeparent, source, source.Transform, immutable, id));
					}
				}
			}
			else if (source is Spline)
			{
				UnionItems.Add(new ShapeUnionItem2(((Spline)source).ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance), -1, source, source.Transform, immutable, id));
			}
			else if (source is IToPolylines)
			{
				IToPolylines conv = (source as IToPolylines);
				// An entity that cannot convert, or returns null, adds nothing, as do entity types
				// not listed above; each returned polyline becomes an outer with its own SubItem1.
				if (conv.CanConvertToPolylines)
				{
					Polyline[] plines = conv.ConvertToPolylines(false);
					if (plines != null)
					{
						int pidx = 0;
						foreach (Polyline poly in plines)
						{
							id.SubItem1 = pidx++;
							id.SubItem2 = -1;
							UnionItems.Add(new ShapeUnionItem2(poly, -1, source, source.Transform, immutable, id));
						}
					}
				}
			}
		}

		/// <summary>
		/// Scales the join gap to the overall drawing. Extents of 1000 by 200 give 1000/500 = 2,
		/// while extents of 0.02 by 0.01 give 0.00004, which is raised to the 0.0001 floor.
		/// </summary>
		private double _CalculateJoinTolerance()
		{
			Point3F emin = Point3F.Undefined, emax = Point3F.Undefined;
			this.GetExtrema(ref emin, ref emax);
			return Math.Max(Math.Max(emax.X - emin.X, emax.Y - emin.Y) / 500.0, 0.0001);
		}

		/// <summary>
		/// Order matters: intersections must exist before splitting, splitting fills the per-item
		/// pieces that the duplicate pass gathers into Segments, and the whole-shape check looks
		/// only at items left unbroken. Only closed items are intersected here, and the shown code
		/// always returns true.
		/// </summary>
		public bool UnionShapes()
		{
			this.Segments = new List<Polyline>();
			this.JoinedSegments = new List<Polyline>();

			this._FindIntersections(true);
			this._BreakPolylinesAtIntersections();
			// Gathers pieces into Segments, drops those hidden inside other shapes and resolves
			// coincident edges by winding; the next call then removes remaining equal pieces by
			// shape comparison.
			this._RemoveDuplicateSegments3();
			this._RemoveDuplicateSegments2();

			if (!this.PreseveWholeShapes)
			{
				this.CheckWholeShapesForInclusion();
			}

			if (this.Segments.Count > 0)
			{
				PolylineJoiner2 joiner = new PolylineJoiner2(this.Segments);
				double tolerance = this._CalculateJoinTolerance();
				// Pieces the joiner consumed are taken out of Segments, so the two result lists do
				// not repeat geometry.
				if (joiner.JoinPolylines(tolerance))
				{
					List<Polyline> unused = new List<Polyline>();
					for (int i = 0; i < Segments.Count; i++)
					{
						if (!joiner.UsedPolylinesIndex.ContainsKey(i))
						{
							unused.Add(Segments[i]);
						}
					}
					this.Segments = unused;
					//adjust direction back
					foreach(Polyline pl in joiner.JoinedPolylines)
					{
						// A closed chain whose Parent is an item index is reversed if needed so it
						// winds the same way as that source shape.
						if (pl.Closed && pl.Parent != null && pl.Parent is int)
						{
							Polyline src = this.UnionItems[(int)pl.Parent].Shape;
							if (src.Closed && pl.Direction != src.Direction)
							{
								pl.Reverse();
							}
						}
					}
					this.JoinedSegments.AddRange(joiner.JoinedPolylines);
				}
			}
			return true;
		}

		protected void _RemoveDuplicateSegments()
		{
			ShapeList psl = new ShapeList();
			ShapeList dedup;

			for (int i = 0; i < UnionItems.Count; i++)
			{
				ShapeUnionItem2 item = UnionItems[i];
				if (item.Segments != null && item.Segments.Count > 0)
				{
					for (int j = 0; j < item.Segments.Count; j++)
					{
						psl.Add(new ShapeListItem(new EntityIdentifier(i, j, 0), item.Segments[j]));
					}
				}
			}

			dedup = psl.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
			if (dedup.Count < psl.Count)
			{
				//rebuild
				foreach (ShapeUnionItem2 item in UnionItems)
				{
					item.Segments = null;
				}
				foreach (ShapeListItem slitem in dedup)
				{
					ShapeUnionItem2 uitem = UnionItems[slitem.EntityID.EntityID];
					if (uitem.Segments == null) uitem.Segments = new List<Polyline>();
					uitem.Segments.Add((Polyline)slitem.Shape);
				}
			}
		}

		/// <summary>
		/// Removes equal pieces with ShapeList.RemoveDuplicates at the general tolerance, and
		/// rebuilds Segments only when something was dropped.
		/// </summary>
		protected void _RemoveDuplicateSegments2()
		{
			ShapeList psl = new ShapeList();
			ShapeList dedup;

			for (int i = 0; i < Segments.Count; i++)
			{
				psl.Add(new ShapeListItem(new EntityIdentifier(i, 0, 0), Segments[i]));
			}

			dedup = psl.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
			if (dedup.Count < psl.Count)
			{
				Segments = new List<Polyline>();
				//rebuild
				foreach (ShapeListItem slitem in dedup)
				{
					Segments.Add((Polyline)slitem.Shape);
				}
			}
		}

		/// <summary>
		/// End point and Segments index of one piece, filed in the endpoint map under the piece's
		/// rounded start point.
		/// </summary>
		private struct _DupeCheck
		{
			public Point3F p2;
			public int iseg;
			public _DupeCheck(Point3F _p2, int _iseg)
			{
				p2 = _p2;
				iseg = _iseg;
			}
		}

		/// <summary>
		/// Snaps coordinates to a grid whose step is close to the general tolerance, so nearby
		/// endpoints hash to the same dictionary key. With a tolerance of 0.25, fac is 4 and 1.3
		/// becomes round(5.2)/4 = 1.25.
		/// </summary>
		private Point3F _Point3FRound(Point3F p)
		{
			double fac = Math.Floor(1.0 / ElroBexConfig.Defaults.GeneralTolerance);
			return new Point3F(Math.Round(p.X * fac) / fac, Math.Round(p.Y * fac) / fac, Math.Round(p.Z * fac) / fac);
		}

		/// <summary>
		/// Treats p2 as covering p1 when every segment midpoint of p1 lies within the general
		/// tolerance of some segment of p2. The test is one-sided, so p2 may have extra parts, and
		/// a p1 with no segments counts as a duplicate.
		/// </summary>
		private bool _IsPolylineDuplicate(Polyline p1, Polyline p2)
		{
			for (int i = 0; i < p1.NumSegments; i++)
			{
				PolySegment pseg1 = new PolySegment(p1, i);
				Point2F seg1mid = (Point2F)pseg1.Midpoint;
				bool foundmatch = false;
				for (int j = 0; j < p2.NumSegments; j++)
				{
					PolySegment pseg2 = new PolySegment(p2, j);
					if (pseg2.DistanceTo(seg1mid) < ElroBexConfig.Defaults.GeneralTolerance)
					{
						foundmatch = true;
						break;
					}
				}
				if (!foundmatch)
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Makes a single pass over Segments. Each piece is filed under its rounded start point and
		/// compared only with pieces seen earlier, so each pair is tested once. Pieces that fail
		/// _CheckSegmentForInclusion are also marked for removal.
		/// </summary>
		protected void _RemoveDuplicateSegments3()
		{
			//check segments for inclusion
			_AddAllSegments(false);

			Dictionary<Point3F,List<_DupeCheck>> pointmap = new Dictionary<Point3F,List<_DupeCheck>>();
			SortedList<int,object> removelist = new SortedList<int,object>();

			for (int i = 0; i < Segments.Count; i++)
			{
				Polyline pl = Segments[i];
				Point3F startpoint = _Point3FRound(pl.Points[0].Point);
				Point3F endpoint = _Point3FRound(pl.Points[pl.Points.Count - 1].Point);

				List<_DupeCheck> chkarray = null;
				if (pointmap.ContainsKey(startpoint))
				{
					chkarray = pointmap[startpoint];
				}
				else
				{
					chkarray = new List<_DupeCheck>();
					pointmap.Add(startpoint, chkarray);
				}
				chkarray.Add(new _DupeCheck(endpoint, i));

				if (!_CheckSegmentForInclusion(i))
				{
					removelist.Add(i, null);
				}

				// Earlier pieces with the same start and end run the same way. dir_matched starts
				// as whether the two source shapes wind alike, and flips once for each piece taken
				// from a hole. Alike: both bound area on the same side, so one copy is enough, and
				// the later one goes unless the earlier is already marked. Not alike: the edge
				// lies between two areas being merged, so both go.
				for (int j = 0; j < chkarray.Count - 1; j++)
				{
					_DupeCheck dc = chkarray[j];
					if (Point3F.Match(endpoint, dc.p2))
					{
						Polyline pl2 = Segments[dc.iseg];
						if (this._IsPolylineDuplicate(pl, pl2))
						{
							bool dir_matched = UnionItems[(int)pl.Parent].Shape.Direction == UnionItems[(int)pl2.Parent].Shape.Direction;
							if (UnionItems[(int)pl.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
							if (UnionItems[(int)pl2.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
							if (!dir_matched)
							{
								//abort both
								if (!removelist.ContainsKey(dc.iseg)) removelist.Add(dc.iseg, null);
								if (!removelist.ContainsKey(i)) removelist.Add(i, null);
							}
							else if (!removelist.ContainsKey(dc.iseg))
							{
								if (!removelist.ContainsKey(i)) removelist.Add(i, null);
							}
						}
					}
				}

				// Earlier pieces that start at this end and end at this start run the opposite
				// way, so the rule flips: matched windings put the interiors on opposite sides and
				// both pieces go. The i check skips a closed piece finding itself.
				if (pointmap.ContainsKey(endpoint))
				{
					chkarray = pointmap[endpoint];
					for (int j = 0; j < chkarray.Count; j++)
					{
						_DupeCheck dc = chkarray[j];
						if ((dc.iseg != i) && Point3F.Match(startpoint, dc.p2))
						{
							Polyline pl2 = Segments[dc.iseg];
							if (this._IsPolylineDuplicate(pl, pl2))
							{
								bool dir_matched = UnionItems[(int)pl.Parent].Shape.Direction == UnionItems[(int)pl2.Parent].Shape.Direction;
								if (UnionItems[(int)pl.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
								if (UnionItems[(int)pl2.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
								if (dir_matched)
								{
									//abort both
									if (!removelist.ContainsKey(dc.iseg)) removelist.Add(dc.iseg, null);
									if (!removelist.ContainsKey(i)) removelist.Add(i, null);
								}
								else if (!removelist.ContainsKey(dc.iseg))
								{
									if (!removelist.ContainsKey(i)) removelist.Add(i, null);
								}
							}
						}
					}
				}
			}
			// Indices are removed from highest to lowest, so each RemoveAt leaves the smaller
			// pending indices valid.
			for (int i = removelist.Keys.Count - 1; i >= 0; i--)
			{
				int seg = removelist.Keys[i];
				Segments.RemoveAt(seg);
			}
		}

		/// <summary>
		/// Appends each item's pieces to Segments without clearing it first. With include_unbroken,
		/// an unsplit item is added as a copy whose Parent is its index.
		/// </summary>
		protected void _AddAllSegments(bool include_unbroken)
		{
			for (int i = 0; i < UnionItems.Count; i++)
			{
				if (UnionItems[i].Segments != null && UnionItems[i].Segments.Count > 0)
				{
					Segments.AddRange(UnionItems[i].Segments);
				}
				else if (include_unbroken)
				{
					Polyline pl = new Polyline(UnionItems[i].Shape);
					pl.Parent = i;
					Segments.Add(pl);
				}
			}
		}

		/// <summary>
		/// Subtract form of the duplicate pass. Inclusion is tested first: an excluded closed piece
		/// is dropped without entering the endpoint map, while an excluded open piece stays in the
		/// map so a coincident partner can still be matched. The direction rules are swapped
		/// relative to the union pass: same-way pieces with matched windings lose both copies, and
		/// reversed pieces with unmatched windings lose both.
		/// </summary>
		protected void _RemoveDuplicateSegments3_Subtract()
		{
			//check segments for inclusion
			_AddAllSegments(false);

			Dictionary<Point3F,List<_DupeCheck>> pointmap = new Dictionary<Point3F,List<_DupeCheck>>();
			SortedList<int,object> removelist = new SortedList<int,object>();

			for (int i = 0; i < Segments.Count; i++)
			{
				Polyline pl = Segments[i];
				if (!_CheckSegmentForInclusion_Subtract(pl, (int)pl.Parent))
				{
					removelist.Add(i, null);
					if (pl.Closed)
					{
						continue;
					}
				}
				Point3F startpoint = _Point3FRound(pl.Points[0].Point);
				Point3F endpoint = _Point3FRound(pl.Points[pl.Points.Count - 1].Point);

				List<_DupeCheck> chkarray = null;
				if (pointmap.ContainsKey(startpoint))
				{
					chkarray = pointmap[startpoint];
				}
				else
				{
					chkarray = new List<_DupeCheck>();
					pointmap.Add(startpoint, chkarray);
				}
				chkarray.Add(new _DupeCheck(endpoint, i));

				for (int j = 0; j < chkarray.Count - 1; j++)
				{
					_DupeCheck dc = chkarray[j];
					if (Point3F.Match(endpoint, dc.p2))
					{
						Polyline pl2 = Segments[dc.iseg];
						if (this._IsPolylineDuplicate(pl, pl2))
						{
							bool dir_matched = UnionItems[(int)pl.Parent].Shape.Direction == UnionItems[(int)pl2.Parent].Shape.Direction;
							if (UnionItems[(int)pl.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
							if (UnionItems[(int)pl2.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
							if (dir_matched)
							{
								//abort both
								if (!removelist.ContainsKey(dc.iseg)) removelist.Add(dc.iseg, null);
								if (!removelist.ContainsKey(i)) removelist.Add(i, null);
							}
							else if (!removelist.ContainsKey(dc.iseg))
							{
								if (!removelist.ContainsKey(i)) removelist.Add(i, null);
							}
						}
					}
				}

				if (pointmap.ContainsKey(endpoint))
				{
					chkarray = pointmap[endpoint];
					for (int j = 0; j < chkarray.Count; j++)
					{
						_DupeCheck dc = chkarray[j];
						if ((dc.iseg != i) && Point3F.Match(startpoint, dc.p2))
						{
							Polyline pl2 = Segments[dc.iseg];
							if (this._IsPolylineDuplicate(pl, pl2))
							{
								bool dir_matched = UnionItems[(int)pl.Parent].Shape.Direction == UnionItems[(int)pl2.Parent].Shape.Direction;

								if (UnionItems[(int)pl.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
								if (UnionItems[(int)pl2.Parent].EntID.SubItem2 != -1) dir_matched = !dir_matched;
								if (!dir_matched)
								{
									//abort both
									if (!removelist.ContainsKey(dc.iseg)) removelist.Add(dc.iseg, null);
									if (!removelist.ContainsKey(i)) removelist.Add(i, null);
								}
								else if (!removelist.ContainsKey(dc.iseg))
								{
									if (!removelist.ContainsKey(i)) removelist.Add(i, null);
								}
							}
						}
					}
				}
			}
			for (int i = removelist.Keys.Count - 1; i >= 0; i--)
			{
				int seg = removelist.Keys[i];
				Segments.RemoveAt(seg);
			}
		}

		/// <summary>
		/// Intersects all items, open ones included, splits only mutable items, then sorts pieces
		/// against immutable boundaries. No joining is done, so results are read from Segments and
		/// Suppress.
		/// </summary>
		public bool TrimShapes(char inout)
		{
			this.Segments = new List<Polyline>();
			this.JoinedSegments = new List<Polyline>();

			this._FindIntersections();
			this._BreakPolylinesAtIntersections();
			this.CheckSegmentsForInclusion_Trim(inout);

			return true;
		}

		/// <summary>
		/// Immutable items are split too, because the subtract test keeps their pieces that lie
		/// inside mutable shapes. Items that stayed whole are suppressed when they fail that test.
		/// Pieces are renumbered to their Segments position and joined with a fixed 0.0001 gap.
		/// </summary>
		public bool Subtract()
		{
			this.Segments = new List<Polyline>();
			this.JoinedSegments = new List<Polyline>();

			this._FindIntersections(true); //closed only
			this._BreakPolylinesAtIntersections(true);
			this._RemoveDuplicateSegments3_Subtract();

			for (int i = 0; i < UnionItems.Count; i++)
			{
				if (UnionItems[i].Segments == null || UnionItems[i].Segments.Count == 0)
				{
					if (!this._CheckSegmentForInclusion_Subtract(UnionItems[i].Shape, i))
					{
						UnionItems[i].Suppress = true;
					}
				}
			}

			if (this.Segments.Count > 0)
			{
				for (int i = 0; i < Segments.Count; i++)
				{
					Segments[i].ID = i;
				}

				PolylineJoiner2 joiner = new PolylineJoiner2(this.Segments);
				if (joiner.JoinPolylines(0.0001))
				{
					List<Polyline> unused = new List<Polyline>();
					for (int i = 0; i < Segments.Count; i++)
					{
						if (!joiner.UsedPolylinesIndex.ContainsKey(i))
						{
							unused.Add(Segments[i]);
						}
					}
					this.Segments = unused;
					this.JoinedSegments.AddRange(joiner.JoinedPolylines);
				}
			}
			return true;
		}

		private void _FindIntersections()
		{
			_FindIntersections(false);
		}

		/// <summary>
		/// Each pair is tested once, because only neighbours with a higher index than i are
		/// handled; that is also why the loop stops one short of the last item. The query box is
		/// the item's extents grown by the general tolerance, so shapes that only touch are still
		/// found.
		/// </summary>
		private void _FindIntersections(bool closed_only)
		{
			// The BSP and the extrema are built on first use and then reused. They are built
			// again when items have been added since.
			if (_bsp == null || _ExtremaMin == null || _ExtremaMin.Length != UnionItems.Count)
			{
				this._RebuildBSP();
			}

			Point3F mi = Point3F.Undefined;
			Point3F ma = Point3F.Undefined;
			double munge = ElroBexConfig.Defaults.GeneralTolerance;

			for (int i = 0; i < UnionItems.Count - 1; i++)
			{
				if (closed_only && UnionItems[i].Shape.Closed != true)
				{
					continue;
				}
				mi = _ExtremaMin[i];
				ma = _ExtremaMax[i];
				Geom.BSP.BSPRegion bsr = new Geom.BSP.BSPRegion(
					new Point2F(mi.X - munge, mi.Y - munge), new Point2F(ma.X + munge, ma.Y + munge));
				List<Geom.BSP.IBSPItem> near_items = _bsp.GetNearItems(bsr);
				if (near_items != null)
				{
					foreach (Geom.BSP.IBSPItem item in near_items)
					{
						int otheri = ((Geom.BSP.BSPTaggedRegion<int>)item).Tag;
						if (otheri > i)
						{
							if (closed_only && UnionItems[otheri].Shape.Closed != true)
							{
								continue;
							}
							// Crossings are recorded on both items. With no crossings, a shape
							// lying wholly inside the other is recorded in the inner item's
							// InsideItems, so InsideItems lists the items that enclose an item.
							Point2F[] ipts = Polyline.PolylineIntersections(UnionItems[i].Shape, UnionItems[otheri].Shape, ElroBexConfig.Defaults.GeneralTolerance);
							if (ipts != null && ipts.Length > 0)
							{
								//don't add if only intersected at a single point on closed shapes, since this
								// would make a zero area region - possibly leaving a spec
								if (!(ipts.Length == 1 && UnionItems[i].Shape.Closed == true && UnionItems[otheri].Shape.Closed == true))
								{
									_AddItemIntersections(i, ipts, otheri);
									_AddItemIntersections(otheri, ipts, i);
								}
							}
							else if (UnionItems[i].Shape.PolylineInsidePolyline(
								UnionItems[otheri].Shape))
							{
								_AddItemInside(otheri, i);
							}
							else if (UnionItems[otheri].Shape.PolylineInsidePolyline(
								UnionItems[i].Shape))
							{
								_AddItemInside(i, otheri);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// On open polylines, crossings within the tolerance of either end are ignored, compared as
		/// squared distances (a tolerance of 0.01 compares against 0.0001). The other item is still
		/// recorded in IntersectsItems even when every point was skipped.
		/// </summary>
		private void _AddItemIntersections(int item, Point2F[] pts, int other_item)
		{
			//don't add intersections at the start of end of a polyline
			Polyline ply = UnionItems[item].Shape;
			// With fewer than two points nothing is recorded, not even the IntersectsItems link.
			if (ply.Points.Count < 2)
			{
				return;
			}
			double tol = ElroBexConfig.Defaults.GeneralTolerance * ElroBexConfig.Defaults.GeneralTolerance;
			foreach (Point2F pt in pts)
			{
				if (!ply.Closed)
				{
					Point3F pl0 = ply.Points[0].Point;
					if (((pt.X - pl0.X) * (pt.X - pl0.X) + (pt.Y - pl0.Y) * (pt.Y - pl0.Y)) < tol)
					{
						continue;
					}
					Point3F pl1 = ply.Points[ply.Points.Count - 1].Point;
					if (((pt.X - pl1.X) * (pt.X - pl1.X) + (pt.Y - pl1.Y) * (pt.Y - pl1.Y)) < tol)
					{
						continue;
					}
				}
				UnionItems[item].Intersections.Add(pt);
			}
			if (UnionItems[item].IntersectsItems == null)
			{
				UnionItems[item].IntersectsItems = new Dictionary<int,object>();
			}
			if (!UnionItems[item].IntersectsItems.ContainsKey(other_item))
			{
				UnionItems[item].IntersectsItems.Add(other_item, null);
			}
		}

		/// <summary>
		/// Records that other_item encloses item; repeated calls add it once.
		/// </summary>
		private void _AddItemInside(int item, int other_item)
		{
			if (UnionItems[item].InsideItems == null)
			{
				UnionItems[item].InsideItems = new Dictionary<int,object>();
			}
			if (!UnionItems[item].InsideItems.ContainsKey(other_item))
			{
				UnionItems[item].InsideItems.Add(other_item, null);
			}
		}

		private void _BreakPolylinesAtIntersections()
		{
			_BreakPolylinesAtIntersections(false);
		}

		/// <summary>
		/// Immutable items are split only when BreakImmutable is set. Pieces are appended to the
		/// item's Segments and get Parent set to the item index, which every later pass uses to
		/// find the source item.
		/// </summary>
		private void _BreakPolylinesAtIntersections(bool BreakImmutable)
		{
			for (int i=0; i < UnionItems.Count; i++)
			{
				if (BreakImmutable || !UnionItems[i].Immutable)
				{
					Polyline[] newpl = (this.UseSplitPoint3D ?
						UnionItems[i].Shape.SplitAtPoints3D(UnionItems[i].Intersections.ToArray(), ElroBexConfig.Defaults.GeneralTolerance)
						: UnionItems[i].Shape.SplitAtPoints(UnionItems[i].Intersections.ToArray(), ElroBexConfig.Defaults.GeneralTolerance)
						);
					if (newpl != null && newpl.Length > 0)
					{
						UnionItems[i].Segments.AddRange(newpl);
						foreach (Polyline pl in newpl)
						{
							if (PreserveID)
							{
								pl.ID = UnionItems[i].Shape.ID;
							}
							pl.Parent = i;
						}
					}
				}
			}
		}

		/// <summary>
		/// Union rule for every piece of every split item. A piece is dropped when it lies inside
		/// the outer of another entity or glyph, unless it also lies in one of that outer's holes.
		/// A hole piece must also lie inside its own outer and not inside another hole of its
		/// entity, and an outer piece is dropped when inside one of its own holes. For overlapping
		/// squares A and B, A's piece inside B is dropped and the piece outside B is kept.
		/// </summary>
		protected virtual void CheckSegmentsForInclusion()
		{
			for (int i = 0; i < UnionItems.Count; i++)
			{
				if (UnionItems[i].Segments != null && UnionItems[i].Segments.Count > 0)
				{
					for (int j = 0; j < UnionItems[i].Segments.Count; j++)
					{
						Polyline seg = UnionItems[i].Segments[j];
						bool included = true;
						bool itemhasholeid = (UnionItems[i].EntID.SubItem2 != -1);
						// Holes are keyed by their owner's id with SubItem2 set to -1, so they can
						// be matched against the outer they cut.
						Dictionary<EntityIdentifier, object> insideoutside = new Dictionary<EntityIdentifier, object>();
						Dictionary<EntityIdentifier, object> insideonly = new Dictionary<EntityIdentifier, object>();
						for (int k = 0; k < UnionItems.Count; k++)
						{
							if (i == k)
							{
								continue;
							}
							if (UnionIntersectionsOnly)
							{
								//only use items whose segments intersect
								if (UnionItems[k].Segments == null || UnionItems[k].Segments.Count == 0)
								{
									continue;
								}
							}
							if (UnionItems[k].Shape.PolylineInsidePolyline(seg))
							{
								if (UnionItems[k].EntID.SubItem2 == -1)
								{
									if (!insideoutside.ContainsKey(UnionItems[k].EntID))
									{
										insideoutside.Add(UnionItems[k].EntID, null);
									}
								}
								else
								{
									EntityIdentifier relid = UnionItems[k].EntID;
									relid.SubItem2 = -1;
									if (!insideonly.ContainsKey(relid))
									{
										insideonly.Add(relid, null);
									}
								}
							}
						}
						foreach (EntityIdentifier relid in insideoutside.Keys)
						{
							if (relid.EntityID != UnionItems[i].EntID.EntityID || relid.SubItem1 != UnionItems[i].EntID.SubItem1)
							{
								//Can't just abort here in case this item is a hole, since we need to
								// check for direct inclusion of all items.
								if (!insideonly.ContainsKey(relid))
								{
									included = false;
								}
							}
						}
						if (itemhasholeid)
						{
							EntityIdentifier relid = UnionItems[i].EntID;
							relid.SubItem2 = -1;
							if (!insideoutside.ContainsKey(relid))
							{
								included = false;
							}
							if (insideonly.ContainsKey(relid))
							{
								included = false;
							}
						}
						else
						{
							if (insideonly.ContainsKey(UnionItems[i].EntID))
							{
								included = false;
							}
						}
						if (included)
						{
							Segments.Add(seg);
						}
					}
				}
			}
		}

		/// <summary>
		/// Applies the same rule as CheckSegmentsForInclusion to one entry of Segments, found
		/// through its Parent index, and returns whether to keep it.
		/// </summary>
		protected bool _CheckSegmentForInclusion(int iseg)
		{
			Polyline seg = Segments[iseg];
			int i = (int)seg.Parent;
			bool included = true;
			bool itemhasholeid = (UnionItems[i].EntID.SubItem2 != -1);
			Dictionary<EntityIdentifier, object> insideoutside = new Dictionary<EntityIdentifier, object>();
			Dictionary<EntityIdentifier, object> insideonly = new Dictionary<EntityIdentifier, object>();
			for (int k = 0; k < UnionItems.Count; k++)
			{
				if (i == k)
				{
					continue;
				}
				if (UnionIntersectionsOnly)
				{
					//only use items whose segments intersect
					if (UnionItems[k].Segments == null || UnionItems[k].Segments.Count == 0)
					{
						continue;
					}
				}
				if (UnionItems[k].Shape.PolylineInsidePolyline(seg))
				{
					if (UnionItems[k].EntID.SubItem2 == -1)
					{
						if (!insideoutside.ContainsKey(UnionItems[k].EntID))
						{
							insideoutside.Add(UnionItems[k].EntID, null);
						}
					}
					else
					{
						EntityIdentifier relid = UnionItems[k].EntID;
						relid.SubItem2 = -1;
						if (!insideonly.ContainsKey(relid))
						{
							insideonly.Add(relid, null);
						}
					}
				}
			}
			foreach (EntityIdentifier relid in insideoutside.Keys)
			{
				if (relid.EntityID != UnionItems[i].EntID.EntityID || relid.SubItem1 != UnionItems[i].EntID.SubItem1)
				{
					//Can't just abort here in case this item is a hole, since we need to
					// check for direct inclusion of all items.
					if (!insideonly.ContainsKey(relid))
					{
						included = false;
					}
				}
			}
			if (itemhasholeid)
			{
				EntityIdentifier relid = UnionItems[i].EntID;
				relid.SubItem2 = -1;
				if (!insideoutside.ContainsKey(relid))
				{
					included = false;
				}
				if (insideonly.ContainsKey(relid))
				{
					included = false;
				}
			}
			else
			{
				if (insideonly.ContainsKey(UnionItems[i].EntID))
				{
					included = false;
				}
			}
			return included;
		}

		/// <summary>
		/// Only mutable items are trimmed and only immutable items act as boundaries. With any flag
		/// other than 'o', a piece is kept when it is outside every immutable outer or inside one
		/// of that outer's holes; an outer sharing the item's own EntityID and SubItem1 always
		/// excludes it.
		/// </summary>
		protected virtual void CheckSegmentsForInclusion_Trim(char insideoutside)
		{
			for (int i = 0; i < UnionItems.Count; i++)
			{
				if (!UnionItems[i].Immutable)
				{
					//only do those not immutable
					List<Polyline> plines;
					if (UnionItems[i].Segments == null || UnionItems[i].Segments.Count == 0)
					{
						plines = new List<Polyline>();
						plines.Add(UnionItems[i].Shape);
					}
					else
					{
						plines = UnionItems[i].Segments;
					}
					foreach (Polyline seg in plines)
					{
						bool included = true;
						Dictionary<EntityIdentifier, object> insideitems = new Dictionary<EntityIdentifier, object>();
						Dictionary<EntityIdentifier, object> insideonly = new Dictionary<EntityIdentifier, object>();
						for (int k = 0; k < UnionItems.Count; k++)
						{
							if (i == k)
							{
								continue;
							}
							if (UnionItems[k].Immutable) //only to detect items inside us
							{
								if (UnionItems[k].Shape.PolylineInsidePolyline(seg))
								{
									if (UnionItems[k].EntID.SubItem2 == -1)
									{
										insideitems.Add(UnionItems[k].EntID, null);
									}
									else
									{
										EntityIdentifier relid = UnionItems[k].EntID;
										relid.SubItem2 = -1;
										if (!insideonly.ContainsKey(relid))
										{
											insideonly.Add(relid, null);
										}
									}
								}
							}
						}
						// A piece inside any boundary is marked not kept, unless it also sits
						// inside a hole of that boundary.
						foreach (EntityIdentifier relid in insideitems.Keys)
						{
							if ((relid.EntityID == UnionItems[i].EntID.EntityID && relid.SubItem1 == UnionItems[i].EntID.SubItem1)
								|| !insideonly.ContainsKey(relid))
							{
								included = false;
							}
						}
						// 'o' flips the choice, keeping pieces that fall inside an immutable
						// boundary.
						if (insideoutside == 'o')
						{
							included = !included;
						}
						// An unbroken item is kept or suppressed as a whole; split items
						// contribute only their kept pieces to Segments.
						if (UnionItems[i].Segments == null || UnionItems[i].Segments.Count == 0)
						{
							if (!included)
							{
								UnionItems[i].Suppress = true;
							}
						}
						else if (included)
						{
							Segments.Add(seg);
						}
					}
				}
			}
		}

		/// <summary>
		/// Decides whether one piece of item iitem survives a subtraction, and suppresses the item
		/// when it was never split and the piece fails.
		/// </summary>
		protected bool _CheckSegmentForInclusion_Subtract(Polyline pseg, int iitem)
		{
			bool included = true;
			Dictionary<EntityIdentifier, int> insideoutside = new Dictionary<EntityIdentifier, int>();
			Dictionary<EntityIdentifier, int> insideonly = new Dictionary<EntityIdentifier, int>();
			// Enclosing items come from InsideItems without a further geometric test, since they
			// already contain the whole item; items that cross it are tested against the piece
			// itself.
			if (UnionItems[iitem].InsideItems != null)
			{
				foreach (int k in UnionItems[iitem].InsideItems.Keys)
				{
					if (UnionItems[k].EntID.SubItem2 == -1)
					{
						insideoutside.Add(UnionItems[k].EntID, k);
					}
					else
					{
						EntityIdentifier relid = UnionItems[k].EntID;
						relid.SubItem2 = -1;
						if (!insideonly.ContainsKey(relid))
						{
							insideonly.Add(relid, k);
						}
					}
				}
			}
			if (UnionItems[iitem].IntersectsItems != null)
			{
				foreach (int k in UnionItems[iitem].IntersectsItems.Keys)
				{
					if (iitem != k && UnionItems[k].Shape.PolylineInsidePolyline(pseg))
					{
						if (UnionItems[k].EntID.SubItem2 == -1)
						{
							insideoutside.Add(UnionItems[k].EntID, k);
						}
						else
						{
							EntityIdentifier relid = UnionItems[k].EntID;
							relid.SubItem2 = -1;
							if (!insideonly.ContainsKey(relid))
							{
								insideonly.Add(relid, k);
							}
						}
					}
				}
			}
			// An immutable piece starts excluded. It is kept only when some enclosing outer
			// belongs to a mutable item and the piece is not also in one of that outer's holes, so
			// an immutable edge inside a mutable shape survives and one in open space does not.
			if (UnionItems[iitem].Immutable)
			{
				included = !included;
				if (insideoutside.Count > 0)
				{
					included = false;
				}
				foreach (EntityIdentifier id in insideoutside.Keys)
				{
					int src = insideoutside[id];
					if (!UnionItems[src].Immutable)
					{
						if (!insideonly.ContainsKey(id))
						{
							included = true;
						}
					}
				}
			}
			else
			{
				// A mutable piece is dropped when inside another entity's outer, mutable or
				// immutable, unless it also lies in one of that outer's holes.
				foreach (EntityIdentifier relid in insideoutside.Keys)
				{
					if ((relid.EntityID != UnionItems[iitem].EntID.EntityID || relid.SubItem1 != UnionItems[iitem].EntID.SubItem1)
						&& !insideonly.ContainsKey(relid))
					{
						included = false;
					}
				}
			}
			// An unbroken item is suppressed here as a side effect, so callers can rely on
			// Suppress as well as the return value.
			if (UnionItems[iitem].Segments == null || UnionItems[iitem].Segments.Count == 0)
			{
				if (!included)
				{
					UnionItems[iitem].Suppress = true;
				}
			}
			return included;
		}

		/// <summary>
		/// Compares each piece only with items of the opposite Immutable kind. A piece inside such
		/// an outer is marked excluded unless a hole of another entity also holds it. For immutable
		/// items the result is then inverted, so their pieces are kept when inside a mutable outer.
		/// Unbroken items are suppressed on failure, and kept pieces of split items go to Segments.
		/// </summary>
		protected virtual void CheckSegmentsForInclusion_Subtract()
		{
			for (int i = 0; i < UnionItems.Count; i++)
			{
				List<Polyline> plines;
				if (UnionItems[i].Segments == null || UnionItems[i].Segments.Count == 0)
				{
					plines = new List<Polyline>();
					plines.Add(UnionItems[i].Shape);
				}
				else
				{
					plines = UnionItems[i].Segments;
				}
				foreach (Polyline seg in plines)
				{
					bool included = true;
					Dictionary<EntityIdentifier, object> insideoutside = new Dictionary<EntityIdentifier, object>();
					Dictionary<EntityIdentifier, object> insideonly = new Dictionary<EntityIdentifier, object>();
					for (int k = 0; k < UnionItems.Count; k++)
						{
						if (i == k)
						{
							continue;
						}
						if (UnionItems[i].Immutable == UnionItems[k].Immutable)
						{
							continue;
						}
						if (UnionItems[k].Shape.PolylineInsidePolyline(seg))
						{
								if (UnionItems[k].EntID.SubItem2 == -1)
								{
								insideoutside.Add(UnionItems[k].EntID, null);
							}
							else
							{
								EntityIdentifier relid = UnionItems[k].EntID;
								relid.SubItem2 = -1;
								if (!insideonly.ContainsKey(relid))
								{
									insideonly.Add(relid, null);
								}
							}
						}
					}
					foreach (EntityIdentifier relid in insideoutside.Keys)
						{
							included = false;
						if (relid.EntityID != UnionItems[i].EntID.EntityID || relid.SubItem1 != UnionItems[i].EntID.SubItem1)
							{
							if (insideonly.ContainsKey(relid))
							{
								included = true;
							}
						}
					}
					if (UnionItems[i].Immutable)
					{
						included = !included;
					}
					if (UnionItems[i].Segments == null || UnionItems[i].Segments.Count == 0)
					{
						if (!included)
						{
							UnionItems[i].Suppress = true;
						}
					}
					else if (included)
					{
						Segments.Add(seg);
					}
				}
			}
		}

		/// <summary>
		/// Applies the union rule to items that were never split, using the whole shape in place of
		/// a piece, and marks failures with Suppress. Unlike the piece test, a hole is not dropped
		/// here for lying inside another hole of its own entity.
		/// </summary>
		protected void CheckWholeShapesForInclusion()
		{
			for (int i = 0; i < UnionItems.Count; i++)
			{
				if (UnionItems[i].Segments == null || UnionItems[i].Segments.Count == 0)
				{
					bool included = true;
					bool itemhasholeid = (UnionItems[i].EntID.SubItem2 != -1);
					Dictionary<EntityIdentifier, object> insideoutside = new Dictionary<EntityIdentifier, object>();
					Dictionary<EntityIdentifier, object> insideonly = new Dictionary<EntityIdentifier, object>();
					for (int k = 0; k < UnionItems.Count; k++)
					{
						if (i == k)
						{
							continue;
						}
						if (UnionItems[k].Shape.PolylineInsidePolyline(UnionItems[i].Shape))
						{
							if (UnionItems[k].EntID.SubItem2 == -1)
							{
								if (!insideoutside.ContainsKey(UnionItems[k].EntID))
								{
									insideoutside.Add(UnionItems[k].EntID, null);
								}
							}
							else
							{
								EntityIdentifier relid = UnionItems[k].EntID;
								relid.SubItem2 = -1;
								if (!insideonly.ContainsKey(relid))
								{
									insideonly.Add(relid, null);
								}
							}
						}
					}
					foreach (EntityIdentifier relid in insideoutside.Keys)
					{
						if (relid.EntityID != UnionItems[i].EntID.EntityID || relid.SubItem1 != UnionItems[i].EntID.SubItem1)
						{
							//Can't just abort here in case this item is a hole, since we need to
							// check for direct inclusion of all items.
							if (!insideonly.ContainsKey(relid))
							{
								included = false;
							}
						}
					}
					if (itemhasholeid)
					{
						EntityIdentifier relid = UnionItems[i].EntID;
						relid.SubItem2 = -1;
						if (!insideoutside.ContainsKey(relid))
						{
							included = false;
						}
					}
					else
					{
						if (insideonly.ContainsKey(UnionItems[i].EntID))
						{
							included = false;
						}
					}
					if (!included)
					{
						UnionItems[i].Suppress = true;
					}
				}
			}
		}

		/// <summary>
		/// GetExtrema refreshes the per-item boxes first, so the loop below reads arrays that match
		/// the current item count; the root node spans the union of all boxes.
		/// </summary>
		private void _RebuildBSP()
		{
			Point3F mi = Point3F.Undefined;
			Point3F ma = Point3F.Undefined;
			this.GetExtrema(ref mi, ref ma);
			Geom.BSP.BSPNode nbsp = new Geom.BSP.BSPNode(mi, ma);
			for (int i = 0; i < UnionItems.Count; i++)
			{
				mi = _ExtremaMin[i];
				ma = _ExtremaMax[i];
				Geom.BSP.BSPTaggedRegion<int> str = new Geom.BSP.BSPTaggedRegion<int>(mi, ma, i);
				nbsp.AddItem(str);
			}
			this._bsp = nbsp;
		}

		/// <summary>
		/// Caches each item's extents by index; GetExtrema calls this when the array length no
		/// longer matches UnionItems.Count.
		/// </summary>
		void _RefreshExtremas()
		{
			this._ExtremaMin = new Point3F[this.UnionItems.Count];
			this._ExtremaMax = new Point3F[this.UnionItems.Count];
			for (int i = 0; i < this.UnionItems.Count; i++)
			{
				ShapeUnionItem2 si = this.UnionItems[i];
				Point3F tmi = Point3F.Undefined;
				Point3F tma = Point3F.Undefined;
				si.Shape.GetExtrema(ref tmi, ref tma);
				this._ExtremaMin[i] = tmi;
				this._ExtremaMax[i] = tma;
			}
		}

		/// <summary>
		/// Returns the union of all item boxes; with no items both results stay Point3F.Undefined.
		/// The first box seeds the result, so Undefined never enters the Min and Max comparisons.
		/// </summary>
		public void GetExtrema(ref Point3F min, ref Point3F max)
		{
			if (this._ExtremaMin == null || this._ExtremaMax == null || this._ExtremaMin.Length != this.UnionItems.Count)
			{
				this._RefreshExtremas();
			}
			bool first = true;
			min = Point3F.Undefined;
			max = Point3F.Undefined;
			for (int i = 0; i < UnionItems.Count; i++)
			{
				Point3F tmi = this._ExtremaMin[i];
				Point3F tma = this._ExtremaMax[i];
				if (first)
				{
					min = tmi;
					max = tma;
					first = false;
				}
				else
				{
					min.X = Math.Min(min.X, tmi.X);
					min.Y = Math.Min(min.Y, tmi.Y);
					min.Z = Math.Min(min.Z, tmi.Z);
					max.X = Math.Max(max.X, tma.X);
					max.Y = Math.Max(max.Y, tma.Y);
					max.Z = Math.Max(max.Z, tma.Z);
				}
			}
		}

		private class _PMapItem
		{
			public int Index;
			public int Source; //0=unbroken, 1=joined
			public _PMapItem(int src, int id)
			{
				Source = src;
				Index = id;
			}
		}

		protected void _DetectRegions()
		{
			PolylineMap<_PMapItem> pmap = new PolylineMap<_PMapItem>();
			for (int i = 0; i < this.UnionItems.Count; i++)
			{
				ShapeUnionItem2 item = this.UnionItems[i];
				if (!item.Suppress && (item.Intersections == null || item.Intersections.Count == 0))
				{
					pmap.AddPolyline(item.Shape, new _PMapItem(0, i));
				}
			}
			for (int i = 0; i < this.JoinedSegments.Count; i++)
			{
				pmap.AddPolyline(this.JoinedSegments[i], new _PMapItem(1, i));
			}
		}
	}
}
