/*
 * Turns CAD entities into polylines and closed loops, storing each entity's outline, and each hole
 * of a region or text glyph, as one item marked primary or secondary. Each of the three public
 * pipelines first finds where item outlines cross, using a spatial tree over per-item bounding
 * boxes, then cuts outlines at those points into pieces that point back to their item through
 * Parent. Pieces are filtered by which other outlines and holes enclose them and overlapping
 * pieces are dropped. The survivors are either selected by an inside/outside mode or chained by a
 * loop finder into JoinedPolylines, with unused pieces left in Polylines. The tree and extents
 * arrays are built once from the items present on the first run, so all entities must be added
 * before BuildLoops, ExtractWithMode or RebuildPolylines is called.
 */
using System;
using System.Collections.Generic;

using ElroBex;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
using ElroBex.CAD;

namespace PolylineProcessing
{
    /// <summary>
    /// Each pipeline clears Polylines and JoinedPolylines. The split points, pieces, partner
    /// records and discard flags stored on the items are not cleared, and later runs add to them.
    /// </summary>
    internal class PolylineProcessor
    {
        /// <summary>
        /// Source outlines: one per polyline, circle, spline, region outer curve, region hole or
        /// text-region curve. Positions in this list serve as item ids for a piece's Parent, for
        /// the spatial tree tags and for the per-item extents arrays.
        /// </summary>
        public List<EntityItem> Items;

        /// <summary>
        /// Working output: pieces that passed filtering, reduced after loop finding to those no
        /// loop used.
        /// </summary>
        public List<Polyline> Polylines;
        /// <summary>
        /// Loops produced by the loop finder.
        /// </summary>
        public List<Polyline> JoinedPolylines;
        /// <summary>
        /// When set, each split piece takes the ID of the outline it was cut from.
        /// </summary>
        public bool CopyIds;
        /// <summary>
        /// When set, BuildLoops skips MarkContainedItems, so unsplit items are not discarded for
        /// lying inside other outlines.
        /// </summary>
        public bool SkipHoleRemoval;
        /// <summary>
        /// Chooses SplitAtPoints3D over the 2D SplitAtPoints when cutting outlines.
        /// </summary>
        public bool Use3DSplit;
        /// <summary>
        /// When set, the containment tests in FilterPiecesByContainment and IsPieceKept ignore
        /// items that have no split pieces.
        /// </summary>
        public bool OnlyFilledItems;
        /// <summary>
        /// Spatial index over item bounding boxes, each tagged with its item index; built on the
        /// first FindIntersections call and reused afterwards.
        /// </summary>
        private BSPNode bspTree;
        /// <summary>
        /// Per-item bounding-box corners, indexed like Items and sized to Items.Count when first
        /// computed.
        /// </summary>
        private Point3F[] minPoints;
        private Point3F[] maxPoints;

        public PolylineProcessor()
            : base()
        {
            // 3D splitting is on by default; the other flags start false.
            Use3DSplit = true;
            Items = new List<EntityItem>();
            Polylines = new List<Polyline>();
            JoinedPolylines = new List<Polyline>();
        }

        /// <summary>
        /// Objects that are not entities are skipped. Each entity becomes a primary item whose id
        /// comes from the entity itself.
        /// </summary>
        public PolylineProcessor(object[] entities)
            : this()
        {
            foreach (object entity in entities)
            {
                if (entity is Entity)
                {
                    AddEntity((Entity)entity);
                }
            }
        }
        /// <summary>
        /// Each shape is added as a primary item with the identifier stored in the list, so that
        /// EntityID is used unless it is undefined or zero.
        /// </summary>
        public PolylineProcessor(ShapeList shapes)
            : this()
        {
            foreach (ShapeListItem shapeItem in shapes)
            {
                AddEntity(shapeItem.Shape, false, shapeItem.EntityID);
            }
        }
        /// <summary>
        /// Adds a primary item whose identifier is taken from the entity.
        /// </summary>
        public void AddEntity(Entity entity)
        {
            AddEntity(entity, false);
        }
        /// <summary>
        /// Passes an undefined identifier, so the entity's own ID or a position-based id is used.
        /// </summary>
        public void AddEntity(Entity entity, bool secondary)
        {
            AddEntity(entity, secondary, EntityIdentifier.Undefined);
        }        
        /// <summary>
        /// Adds one or more items for an entity. Entities of any type other than polyline, region,
        /// circle, text or spline add nothing.
        /// </summary>
        public void AddEntity(Entity entity, bool secondary, EntityIdentifier identifier)
        {
            EntityIdentifier id = identifier;
            // An undefined or zero identifier falls back to the entity's own ID with SubItem1 0.
            // If that ID is also zero, the id becomes the 1-based position of the next item: with
            // two items already stored it becomes 3.
            if (id.IsUndefined || id.EntityID == 0)
            {
                id.EntityID = entity.ID;
                id.SubItem1 = 0;
            }
            if (id.EntityID == 0)
            {
                id.EntityID = Items.Count + 1;
            }
            if (entity is Polyline)
            {
                Items.Add(new EntityItem((Polyline)entity, -1, entity, entity.Transform, secondary, id));
            }
            else if (entity is Region)
            {
                // The outer curve goes in with parent -1. Each hole follows with the outer's
                // EntityID as parent and SubItem2 set to 0, 1, 2 in turn. Later code treats any
                // SubItem2 other than -1 as a hole.
                Items.Add(new EntityItem(((Region)entity).OuterCurve, -1, entity, entity.Transform, secondary, id));
                int outerId = id.EntityID;
                int holeIndex = 0;
                foreach (Polyline hole in ((Region)entity).HoleCurves)
                {
                    id.SubItem2 = holeIndex++;
                    Items.Add(new EntityItem(hole, outerId, entity, entity.Transform, secondary, id));
                }
            }
            else if (entity is Circle)
            {
                // Circles are converted to polylines before being stored.
                Items.Add(new EntityItem(((Circle)entity).ToPolyline(), -1, entity, entity.Transform, secondary, id));
            }
            else if (entity is MText)
            {
                // Each glyph region of the text gets its own SubItem1 (0, 1, 2...), so glyphs of
                // one text stay distinct under a shared EntityID. The glyph's outer is stamped
                // SubItem2 -1 and its holes 0, 1, 2.
                int regionIndex = 0;
                foreach (Region region in ((MText)entity).ToRegions())
                {
                    id.SubItem1 = regionIndex++;
                    id.SubItem2 = -1;
                    Items.Add(new EntityItem(region.OuterCurve, -1, entity, entity.Transform, secondary, id));
                    int outerId = id.EntityID;
                    int holeIndex = 0;
                    foreach (Polyline hole in region.HoleCurves)
                    {
                        id.SubItem2 = holeIndex++;
                        Items.Add(new EntityItem(hole, outerId, entity, entity.Transform, secondary, id));
                    }
                }
            }
            else if (entity is Spline)
            {
                // Splines are flattened with the configured tolerance before being stored.
                Items.Add(new EntityItem(((Spline)entity).ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance), -1, entity, entity.Transform, secondary, id));
            }
        }
        /// <summary>
        /// Scales the join tolerance with the drawing: the larger of the overall X and Y extents
        /// divided by 500, with a floor of 0.0001. Extents of 200 by 50 give 0.4; a drawing 0.01
        /// wide falls back to 0.0001.
        /// </summary>
        private double GetJoinTolerance()
        {
            Point3F min = Point3F.Undefined;
            Point3F max = Point3F.Undefined;
            GetOverallExtents(ref min, ref max);
            double size = Math.Max(max.X - min.X, max.Y - min.Y);
            return Math.Max(size / 500.0, 0.0001);
        }

        /// <summary>
        /// Loop pipeline. Only closed outlines are intersected and only primary items are split.
        /// Overlapping pieces are then removed and duplicates merged. Unless SkipHoleRemoval is
        /// set, unsplit items enclosed by other outlines are discarded. Always returns true.
        /// </summary>
        public bool BuildLoops()
        {
            Polylines = new List<Polyline>();
            JoinedPolylines = new List<Polyline>();
            FindIntersections(true);
            SplitItems();
            JoinConnectedPolylines();
            DeduplicatePolylines();
            if (!SkipHoleRemoval)
            {
                MarkContainedItems();
            }
            if (Polylines.Count > 0)
            {
                // Loops are chained with a tolerance relative to the drawing size. Polylines the
                // finder consumed are removed, so Polylines keeps only leftovers.
                LoopFinder finder = new LoopFinder(Polylines);
                double tolerance = GetJoinTolerance();
                if (finder.FindLoops(tolerance))
                {
                    List<Polyline> remaining = new List<Polyline>();
                    for (int index = 0; index < Polylines.Count; index++)
                    {
                        // UsedPolylines is keyed by the boxed polyline index, hence the cast to
                        // object.
                        if (!finder.UsedPolylines.ContainsKey((object)index))
                        {
                            remaining.Add(Polylines[index]);
                        }
                    }
                    Polylines = remaining;
                    foreach (Polyline loop in finder.Loops)
                    {
                        // A closed loop whose Parent is an item index is reversed when needed to
                        // match that item's source outline direction, but only if that outline is
                        // itself closed.
                        if (loop.Closed && loop.Parent is int)
                        {
                            Polyline source = Items[(int)loop.Parent].Outline;
                            if (source.Closed && loop.Direction != source.Direction)
                            {
                                loop.Reverse();
                            }
                        }
                    }
                    JoinedPolylines.AddRange((IEnumerable<Polyline>)finder.Loops);
                }
            }
            return true;
        }

        /// <summary>
        /// Merges duplicate pieces across items. Every piece is listed with EntityID set to its
        /// item index and SubItem1 to its piece index. If RemoveDuplicates drops any, every item's
        /// piece list is rebuilt from the survivors.
        /// </summary>
        protected void DeduplicateSplitPieces()
        {
            ShapeList shapes = new ShapeList();
            int itemIndex;
            EntityItem item;
            int pieceIndex;
            for (itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                item = Items[itemIndex];
                if (item.Pieces != null && item.Pieces.Count > 0)
                {
                    for (pieceIndex = 0; pieceIndex < item.Pieces.Count; pieceIndex++)
                    {
                        shapes.Add(new ShapeListItem(new EntityIdentifier(itemIndex, pieceIndex, 0),
                            item.Pieces[pieceIndex]));
                    }
                }
            }
            // Duplicates are judged by RemoveDuplicates at the general tolerance; which copy
            // survives is decided by that call.
            ShapeList unique = shapes.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
            // When nothing was removed, the existing piece lists are left as they are.
            if (unique.Count < shapes.Count)
            {
                foreach (EntityItem entityItem in Items)
                {
                    // Every list is cleared first, so an item with no surviving piece ends with
                    // Pieces null, not an empty list.
                    entityItem.Pieces = null;
                }
                foreach (ShapeListItem shapeItem in unique)
                {
                    // EntityID was set to the item index above, so it indexes Items directly here.
                    EntityItem owner = Items[shapeItem.EntityID.EntityID];
                    if (owner.Pieces == null)
                    {
                        owner.Pieces = new List<Polyline>();
                    }
                    owner.Pieces.Add((Polyline)shapeItem.Shape);
                }
            }
        }
        /// <summary>
        /// Same merge for Polylines. The list position serves only as an id, and the list is
        /// replaced only when at least one duplicate was removed.
        /// </summary>
        protected void DeduplicatePolylines()
        {
            ShapeList shapes = new ShapeList();
            int index;
            for (index = 0; index < Polylines.Count; index++)
            {
                shapes.Add(new ShapeListItem(new EntityIdentifier(index, 0, 0), Polylines[index]));
            }
            ShapeList unique = shapes.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
            if (unique.Count < shapes.Count)
            {
                Polylines = new List<Polyline>();
                foreach (ShapeListItem shapeItem in unique)
                {
                    Polylines.Add((Polyline)shapeItem.Shape);
                }
            }
        }
        /// <summary>
        /// Snaps a point to the tolerance grid so that nearby endpoints produce equal dictionary
        /// keys. With tolerance 0.001 the scale is 1000, so 1.23456 becomes 1235 / 1000 = 1.235.
        /// </summary>
        private Point3F RoundPoint(Point3F point)
        {
            double scale = Math.Floor(1.0 / ElroBexConfig.Defaults.GeneralTolerance);
            return new Point3F(Math.Round(point.X * scale) / scale, Math.Round(point.Y * scale) / scale, Math.Round(point.Z * scale) / scale);
        }

        /// <summary>
        /// Returns true when every segment midpoint of first lies within the general tolerance of
        /// some segment of second, that is, when first runs along second. The test is one-sided,
        /// and a first with no segments returns true.
        /// </summary>
        private bool IsCoveredBy(Polyline first, Polyline second)
        {
            for (int segmentIndex = 0; segmentIndex < first.NumSegments; segmentIndex++)
            {
                PolySegment segment = new PolySegment(first, segmentIndex);
                Point2F midpoint = (Point2F)segment.Midpoint;
                bool found = false;
                for (int otherIndex = 0; otherIndex < second.NumSegments; otherIndex++)
                {
                    PolySegment otherSegment = new PolySegment(second, otherIndex);
                    if (otherSegment.DistanceTo(midpoint) < ElroBexConfig.Defaults.GeneralTolerance)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Appends every item's split pieces to Polylines, then drops overlapping pieces and pieces
        /// failing IsPieceKept. Pieces are filed by rounded start point, each entry holding the
        /// rounded end. An overlap is therefore found either as the same start and end, or as one
        /// piece's end equal to the other's start and the reverse. Removals are collected first and
        /// applied at the end, so indexes stay valid during the scan.
        /// </summary>
        protected void JoinConnectedPolylines()
        {
            CollectPieces(false);
            Dictionary<Point3F, List<PointIndex>> endpoints =
                new Dictionary<Point3F, List<PointIndex>>();
            // Kept sorted by index so the final loop can remove entries from highest to lowest.
            SortedList<int, object> removed = new SortedList<int, object>();
            for (int index = 0; index < Polylines.Count; index++)
            {
                Polyline polyline = Polylines[index];
                Point3F start;
                PolylineItem startItem = polyline.Points[0];
                // Endpoints are rounded before being used as keys or compared, so pieces from
                // different items that meet within one grid step are found together.
                start = RoundPoint(startItem.Point);
                Point3F end;
                PolylineItem endItem = polyline.Points[polyline.Points.Count - 1];
                end = RoundPoint(endItem.Point);
                List<PointIndex> entries = null;
                if (endpoints.ContainsKey(start))
                {
                    entries = endpoints[start];
                }
                else
                {
                    entries = new List<PointIndex>();
                    endpoints.Add(start, entries);
                }
                // The current piece is registered before the checks, and the loop below stops one
                // entry short so the piece is not compared with itself.
                entries.Add(new PointIndex(end, index));
                if (!IsPieceKept(index))
                {
                    removed.Add(index, null);
                }
                // Same start and same end: an earlier piece traversed the same way. It is a
                // candidate only if this piece runs along it.
                for (int entryIndex = 0; entryIndex < entries.Count - 1; entryIndex++)
                {
                    PointIndex entry = entries[entryIndex];
                    if (Point3F.Match(end, entry.Point))
                    {
                        Polyline other = Polylines[entry.Index];
                        if (IsCoveredBy(polyline, other))
                        {
                            // sameDirection starts as whether the two source outlines have equal
                            // Direction, and is flipped once for each side that is a hole. For
                            // example, equal raw directions with exactly one hole give false.
                            bool sameDirection = Items[(int)polyline.Parent].Outline.Direction ==
                                Items[(int)other.Parent].Outline.Direction;
                            if (Items[(int)polyline.Parent].Identifier.SubItem2 != -1)
                            {
                                sameDirection = !sameDirection;
                            }
                            if (Items[(int)other.Parent].Identifier.SubItem2 != -1)
                            {
                                sameDirection = !sameDirection;
                            }
                            // When the effective orientations differ, both pieces are dropped.
                            // Otherwise only the later one is dropped, and only when neither is
                            // already marked, so one copy survives.
                            if (!sameDirection)
                            {
                                if (!removed.ContainsKey(entry.Index))
                                {
                                    removed.Add(entry.Index, null);
                                }
                                if (!removed.ContainsKey(index))
                                {
                                    removed.Add(index, null);
                                }
                            }
                            else
                            {
                                if (!removed.ContainsKey(entry.Index) &&
                                    !removed.ContainsKey(index))
                                {
                                    removed.Add(index, null);
                                }
                            }
                        }
                    }
                }
                // Reverse match: earlier pieces that start where this one ends. The self-entry is
                // skipped because a piece whose rounded ends coincide is filed under its own end
                // key.
                if (endpoints.ContainsKey(end))
                {
                    entries = endpoints[end];
                    for (int otherEntryIndex = 0; otherEntryIndex < entries.Count; otherEntryIndex++)
                    {
                        PointIndex otherEntry = entries[otherEntryIndex];
                        if (otherEntry.Index == index) { continue; }
                        if (Point3F.Match(start, otherEntry.Point))
                        {
                            Polyline otherPolyline = Polylines[otherEntry.Index];
                            if (IsCoveredBy(polyline, otherPolyline))
                            {
                                bool sameDirection = Items[(int)polyline.Parent].Outline.Direction ==
                                    Items[(int)otherPolyline.Parent].Outline.Direction;
                                if (Items[(int)polyline.Parent].Identifier.SubItem2 != -1)
                                {
                                    sameDirection = !sameDirection;
                                }
                                if (Items[(int)otherPolyline.Parent].Identifier.SubItem2 != -1)
                                {
                                    sameDirection = !sameDirection;
                                }
                                // Mirrors the rule above for reversed traversal: matching
                                // effective orientation drops both pieces, and otherwise one copy
                                // is kept.
                                if (sameDirection)
                                {
                                    if (!removed.ContainsKey(otherEntry.Index))
                                    {
                                        removed.Add(otherEntry.Index, null);
                                    }
                                    if (!removed.ContainsKey(index))
                                    {
                                        removed.Add(index, null);
                                    }
                                }
                                else
                                {
                                    if (!removed.ContainsKey(otherEntry.Index) &&
                                        !removed.ContainsKey(index))
                                    {
                                        removed.Add(index, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Removing from the highest index down keeps the lower indexes still pending valid.
            for (int removeIndex = removed.Keys.Count - 1; removeIndex >= 0; removeIndex--)
            {
                int polylineIndex = removed.Keys[removeIndex];
                Polylines.RemoveAt(polylineIndex);
            }
        }
        /// <summary>
        /// Appends rather than clears. When includeUnsplit is set, items without pieces add a copy
        /// of their outline tagged with the item index; otherwise they add nothing.
        /// </summary>
        protected void CollectPieces(bool includeUnsplit)
        {
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                if (Items[itemIndex].Pieces != null && Items[itemIndex].Pieces.Count != 0)
                {
                    Polylines.AddRange((IEnumerable<Polyline>)Items[itemIndex].Pieces);
                }
                else
                {
                    if (includeUnsplit)
                    {
                        Polyline copy = new Polyline(Items[itemIndex].Outline);
                        copy.Parent = itemIndex;
                        Polylines.Add(copy);
                    }
                }
            }
        }
        /// <summary>
        /// Overlap removal used by RebuildPolylines. Pieces are screened with IsPieceInside instead
        /// of IsPieceKept, and the overlap rules are the reverse of JoinConnectedPolylines. Same
        /// traversal with matching effective orientation drops both pieces, and reversed traversal
        /// with differing orientation drops both.
        /// </summary>
        protected void JoinOpenPolylines()
        {
            CollectPieces(false);
            Dictionary<Point3F, List<PointIndex>> endpoints = new Dictionary<Point3F, List<PointIndex>>();
            SortedList<int, object> removed = new SortedList<int, object>();
            for (int index = 0; index < Polylines.Count; index++)
            {
                Polyline polyline = Polylines[index];
                // A piece failing IsPieceInside is marked for removal. If it is closed it also
                // skips the overlap search. An open one is still filed, so later pieces are still
                // compared against it.
                if (!IsPieceInside(polyline, (int)polyline.Parent))
                {
                    removed.Add(index, null);
                    if (polyline.Closed)
                    {
                        continue;
                    }
                }
                Point3F start;
                PolylineItem startItem = polyline.Points[0];
                start = RoundPoint(startItem.Point);
                Point3F end;
                PolylineItem endItem = polyline.Points[polyline.Points.Count - 1];
                end = RoundPoint(endItem.Point);
                List<PointIndex> entries = null;
                if (endpoints.ContainsKey(start))
                {
                    entries = endpoints[start];
                }
                else
                {
                    entries = new List<PointIndex>();
                    endpoints.Add(start, entries);
                }
                entries.Add(new PointIndex(end, index));
                for (int entryIndex = 0; entryIndex < entries.Count - 1; entryIndex++)
                {
                    PointIndex entry = entries[entryIndex];
                    if (Point3F.Match(end, entry.Point))
                    {
                        Polyline other = Polylines[entry.Index];
                        if (IsCoveredBy(polyline, other))
                        {
                            bool sameDirection = Items[(int)polyline.Parent].Outline.Direction ==
                                Items[(int)other.Parent].Outline.Direction;
                            if (Items[(int)polyline.Parent].Identifier.SubItem2 != -1)
                            {
                                sameDirection = !sameDirection;
                            }
                            if (Items[(int)other.Parent].Identifier.SubItem2 != -1)
                            {
                                sameDirection = !sameDirection;
                            }
                            if (sameDirection)
                            {
                                if (!removed.ContainsKey(entry.Index))
                                {
                                    removed.Add(entry.Index, null);
                                }
                                if (!removed.ContainsKey(index))
                                {
                                    removed.Add(index, null);
                                }
                            }
                            else
                            {
                                // Otherwise one copy is kept: the later piece is dropped only if
                                // neither piece is already marked.
                                if (!removed.ContainsKey(entry.Index) &&
                                    !removed.ContainsKey(index))
                                {
                                    removed.Add(index, null);
                                }
                            }
                        }
                    }
                }
                if (endpoints.ContainsKey(end))
                {
                    entries = endpoints[end];
                    for (int otherEntryIndex = 0; otherEntryIndex < entries.Count; otherEntryIndex++)
                    {
                        PointIndex otherEntry = entries[otherEntryIndex];
                        if (otherEntry.Index == index) { continue; }
                        if (Point3F.Match(start, otherEntry.Point))
                        {
                            Polyline otherPolyline = Polylines[otherEntry.Index];
                            if (IsCoveredBy(polyline, otherPolyline))
                            {
                                bool sameDirection = Items[(int)polyline.Parent].Outline.Direction ==
                                    Items[(int)otherPolyline.Parent].Outline.Direction;
                                if (Items[(int)polyline.Parent].Identifier.SubItem2 != -1)
                                {
                                    sameDirection = !sameDirection;
                                }
                                if (Items[(int)otherPolyline.Parent].Identifier.SubItem2 != -1)
                                {
                                    sameDirection = !sameDirection;
                                }
                                if (!sameDirection)
                                {
                                    if (!removed.ContainsKey(otherEntry.Index))
                                    {
                                        removed.Add(otherEntry.Index, null);
                                    }
                                    if (!removed.ContainsKey(index))
                                    {
                                        removed.Add(index, null);
                                    }
                                }
                                else
                                {
                                    if (!removed.ContainsKey(otherEntry.Index) &&
                                        !removed.ContainsKey(index))
                                    {
                                        removed.Add(index, null);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            for (int removeIndex = removed.Keys.Count - 1; removeIndex >= 0; removeIndex--)
            {
                int polylineIndex = removed.Keys[removeIndex];
                Polylines.RemoveAt(polylineIndex);
            }
        }
        /// <summary>
        /// Selects pieces of primary items by whether secondary outlines enclose them. All
        /// outlines, open or closed, are intersected and only primary items are split.
        /// SelectPiecesByInside then adds split pieces to Polylines and flags unsplit items
        /// Discarded. Mode 'o' inverts the choice. JoinedPolylines stays empty, and the method
        /// always returns true.
        /// </summary>
        public bool ExtractWithMode(char mode)
        {
            Polylines = new List<Polyline>();
            JoinedPolylines = new List<Polyline>();
            FindIntersections();
            SplitItems();
            SelectPiecesByInside(mode);
            return true;
        }
        /// <summary>
        /// Rebuild pipeline. Closed outlines are intersected, both primary and secondary items are
        /// split, and overlapping or enclosed pieces are dropped. Unsplit items failing
        /// IsPieceInside are discarded, and the remaining pieces are chained with a fixed 0.0001
        /// tolerance. Unlike BuildLoops, loops are not reoriented to their source outline.
        /// </summary>
        public bool RebuildPolylines()
        {
            Polylines = new List<Polyline>();
            JoinedPolylines = new List<Polyline>();
            FindIntersections(true);
            SplitItems(true);
            JoinOpenPolylines();
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                if (Items[itemIndex].Pieces == null || Items[itemIndex].Pieces.Count == 0)
                {
                    // For an unsplit item the outline itself is the piece tested.
                    if (!IsPieceInside(Items[itemIndex].Outline, itemIndex))
                    {
                        Items[itemIndex].Discarded = true;
                    }
                }
            }
            if (Polylines.Count > 0)
            {
                int index;
                // IDs are set to list positions before loop finding, which replaces any IDs copied
                // through CopyIds.
                for (index = 0; index < Polylines.Count; index++)
                {
                    Polylines[index].ID = index;
                }
                LoopFinder finder = new LoopFinder(Polylines);
                if (finder.FindLoops(0.0001))
                {
                    List<Polyline> remaining = new List<Polyline>();
                    for (int polylineIndex = 0; polylineIndex < Polylines.Count; polylineIndex++)
                    {
                        if (!finder.UsedPolylines.ContainsKey((object)polylineIndex))
                        {
                            remaining.Add(Polylines[polylineIndex]);
                        }
                    }
                    Polylines = remaining;
                    JoinedPolylines.AddRange((IEnumerable<Polyline>)finder.Loops);
                }
            }
            return true;
        }
        private void FindIntersections()
        {
            FindIntersections(false);
        }
        /// <summary>
        /// Visits once each pair of items whose grown bounding boxes overlap, with the lower index
        /// as the driver. Crossing pairs get split points on both sides. Pairs that do not cross
        /// are checked for containment and recorded in Containers. With closedOnly set, open
        /// outlines take no part on either side of a pair.
        /// </summary>
        private void FindIntersections(bool closedOnly)
        {
            if (bspTree == null)
            {
                BuildBspTree();
            }
            Point3F min = Point3F.Undefined;
            Point3F max = Point3F.Undefined;
            double tolerance = ElroBexConfig.Defaults.GeneralTolerance;
            // The last item gets no turn of its own, because all its partners have lower indexes
            // and have already handled the pair.
            for (int itemIndex = 0; itemIndex < Items.Count - 1; itemIndex++)
            {
                if (closedOnly && !Items[itemIndex].Outline.Closed)
                {
                    continue;
                }
                min = minPoints[itemIndex];
                max = maxPoints[itemIndex];
                // Boxes are grown by the tolerance so outlines touching exactly at a box edge are
                // still found.
                BSPRegion searchRegion = new BSPRegion(new Point2F(min.X - tolerance, min.Y - tolerance),
                    new Point2F(max.X + tolerance, max.Y + tolerance));
                List<IBSPItem> nearItems = bspTree.GetNearItems((IBSPItem)searchRegion);
                if (nearItems != null)
                {
                    foreach (BSPTaggedRegion<int> near in nearItems)
                    {
                        int otherIndex = near.Tag;
                        // The query also returns the item itself and lower-indexed items; skipping
                        // them handles each pair exactly once.
                        if (otherIndex <= itemIndex) { continue;
                        }
                        if (closedOnly && !Items[otherIndex].Outline.Closed){continue;}
                        Point2F[] intersections = Polyline.PolylineIntersections(
                            Items[itemIndex].Outline,
                            Items[otherIndex].Outline, ElroBexConfig.Defaults.GeneralTolerance);
                        if (intersections != null && intersections.Length > 0)
                        {
                            // A single crossing between two closed outlines counts as a touch and
                            // splits neither. Open outlines are split even at a single point.
                            bool singleTouch = intersections.Length == 1 &&
                                Items[itemIndex].Outline.Closed &&
                                Items[otherIndex].Outline.Closed;
                            if (!singleTouch)
                            {
                                AddSplitPoints(itemIndex, intersections, otherIndex);
                                AddSplitPoints(otherIndex, intersections, itemIndex);
                            }
                            // Outlines that cross are never tested for containment.
                            continue;
                        }
                        // PolylineInsidePolyline is called on the enclosing outline with the
                        // enclosed one as argument, so this call records itemIndex as a container
                        // of otherIndex.
                        if (Items[itemIndex].Outline.PolylineInsidePolyline(
                            Items[otherIndex].Outline))
                        {
                            AddContainer(otherIndex, itemIndex);
                            continue;
                        }
                        if (Items[otherIndex].Outline.PolylineInsidePolyline(
                            Items[itemIndex].Outline))
                        {
                            AddContainer(itemIndex, otherIndex);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Adds crossing points to an item's split list and records the partner in
        /// IntersectingItems, which IsPieceInside reads later. An outline with fewer than two
        /// points is ignored entirely, partner record included.
        /// </summary>
        private void AddSplitPoints(int itemIndex, Point2F[] points, int otherIndex)
        {
            Polyline polyline = Items[itemIndex].Outline;
            if (polyline.Points.Count < 2)
            {
                return;
            }
            // Distances are compared squared and in XY only. With tolerance 0.001, a point 0.0005
            // from an endpoint gives 2.5e-7 < 1e-6 and is skipped.
            double toleranceSquared = ElroBexConfig.Defaults.GeneralTolerance *
                ElroBexConfig.Defaults.GeneralTolerance;
            foreach (Point2F point in points)
            {
                // On an open outline, points at either end are not added; closed outlines keep
                // every point.
                if (!polyline.Closed)
                {
                    Point3F start;
                    PolylineItem startItem = polyline.Points[0];
                    start = startItem.Point;
                    if ((point.X - start.X) * (point.X - start.X) + (point.Y - start.Y) * (point.Y - start.Y) < toleranceSquared)
                    {
                        continue;
                    }
                    Point3F end = polyline.Points[polyline.Points.Count - 1].Point;
                    if ((point.X - end.X) * (point.X - end.X) + (point.Y - end.Y) * (point.Y - end.Y) < toleranceSquared)
                    {
                        continue;
                    }
                }
                Items[itemIndex].SplitPoints.Add(point);
            }
            // The partner is recorded even if every point was skipped.
            if (Items[itemIndex].IntersectingItems == null)
            {
                Items[itemIndex].IntersectingItems = new Dictionary<int, object>();
            }
            if (!Items[itemIndex].IntersectingItems.ContainsKey(otherIndex))
            {
                Items[itemIndex].IntersectingItems.Add(otherIndex, null);
            }
        }
        /// <summary>
        /// Records containerIndex as enclosing itemIndex, once per pair. The dictionary is created
        /// on first use, so null means no known container.
        /// </summary>
        private void AddContainer(int itemIndex, int containerIndex)
        {
            if (Items[itemIndex].Containers == null)
            {
                Items[itemIndex].Containers = new Dictionary<int, object>();
            }
            if (!Items[itemIndex].Containers.ContainsKey(containerIndex))
            {
                Items[itemIndex].Containers.Add(containerIndex, null);
            }
        }
        private void SplitItems()
        {
            SplitItems(false);
        }
        /// <summary>
        /// Cuts each item's outline at its split points and appends the pieces to the item.
        /// Secondary items are skipped unless includeSecondary is set. Every piece's Parent is set
        /// to the item index, which the join, filter and loop-orientation steps cast back to int.
        /// </summary>
        private void SplitItems(bool includeSecondary)
        {
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                if (!includeSecondary && Items[itemIndex].IsSecondary)
                {
                    continue;
                }
                Polyline[] pieces = !Use3DSplit ?
                    Items[itemIndex].Outline.SplitAtPoints(
                        Items[itemIndex].SplitPoints.ToArray(), ElroBexConfig.Defaults.GeneralTolerance)
                      : Items[itemIndex].Outline.SplitAtPoints3D(
                        Items[itemIndex].SplitPoints.ToArray(),  ElroBexConfig.Defaults.GeneralTolerance);
                // A null or empty result leaves the item unsplit, and the later filters then test
                // its whole outline.
                if (pieces != null && pieces.Length != 0)
                {
                    Items[itemIndex].Pieces.AddRange((IEnumerable<Polyline>)pieces);

					foreach (Polyline piece in pieces)
                    {
                        if (CopyIds)
                        {
                            piece.ID = Items[itemIndex].Outline.ID;
                        }
                        piece.Parent = itemIndex;
                    }
                }
            }
        }
        /// <summary>
        /// Adds to Polylines each split piece that sits in a consistent place in the hole
        /// structure. For each piece it collects the enclosing outers (items with SubItem2 -1) and,
        /// for each enclosing hole, the identifier of the outer that hole belongs to. A piece is
        /// dropped when an outer of another entity or SubItem1 encloses it but none of that outer's
        /// holes does. A hole piece also needs its own outer around it and no sibling hole. An
        /// outer piece is dropped if one of its own holes encloses it.
        /// </summary>
        protected virtual void FilterPiecesByContainment()
        {
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                if (Items[itemIndex].Pieces == null ||
                    Items[itemIndex].Pieces.Count == 0)
                {
                    continue;
                }
                for (int pieceIndex = 0; pieceIndex < Items[itemIndex].Pieces.Count; pieceIndex++)
                {
                    Polyline piece = Items[itemIndex].Pieces[pieceIndex];
                    bool keep = true;
                    bool isHole = Items[itemIndex].Identifier.SubItem2 != -1;
					
                    Dictionary<EntityIdentifier, object>
                        outers = new Dictionary<EntityIdentifier, object>();
                    Dictionary<EntityIdentifier, object>
                        holeOwners = new Dictionary<EntityIdentifier, object>();
                    for (int otherIndex = 0; otherIndex < Items.Count; otherIndex++)
                    {
                        if (itemIndex == otherIndex)
                        {
                            continue;
                        }
                        if (OnlyFilledItems &&
                            (Items[otherIndex].Pieces == null ||
                             Items[otherIndex].Pieces.Count == 0))
                        {
                            continue;
                        }
                        bool inside = Items[otherIndex].Outline.PolylineInsidePolyline(piece);
                        if (inside)
                        {
                            if (Items[otherIndex].Identifier.SubItem2 == -1)
                            {
                                if (outers.ContainsKey(Items[otherIndex].Identifier))
                                {
                                    continue;
                                }
                                outers.Add(Items[otherIndex].Identifier, null);
                            }
                            else
                            {
                                EntityIdentifier ownerId = Items[otherIndex].Identifier;
                                // Setting SubItem2 to -1 turns a hole's identifier into its
                                // outer's identifier, so holes and outers can be matched by key.
                                ownerId.SubItem2 = -1;
                                if (!holeOwners.ContainsKey(ownerId))
                                {
                                    holeOwners.Add(ownerId, null);
                                }
                            }
                        }
                    }
                    // Example: a piece inside outer B of another entity and also inside hole B0
                    // gives outers {B} and holeOwners {B}, so B does not reject it. A piece inside
                    // B alone is rejected.
                    foreach (EntityIdentifier outerId in outers.Keys)
                    {
                        if (outerId.EntityID != Items[itemIndex].Identifier.EntityID ||
                            outerId.SubItem1 != Items[itemIndex].Identifier.SubItem1)
                        {
                            if (!holeOwners.ContainsKey(outerId))
                            {
                                keep = false;
                            }
                        }
                    }
                    if (isHole)
                    {
                        EntityIdentifier parentId = Items[itemIndex].Identifier;
                        parentId.SubItem2 = -1;
                        if (!outers.ContainsKey(parentId))
                        {
                            keep = false;
                        }
                        if (holeOwners.ContainsKey(parentId))
                        {
                            keep = false;
                        }
                    }
                    else
                    {
                        if (holeOwners.ContainsKey(Items[itemIndex].Identifier))
                        {
                            keep = false;
                        }
                    }
                    if (keep)
                    {
                        Polylines.Add(piece);
                    }
                }
            }
        }
        /// <summary>
        /// Applies the rules of FilterPiecesByContainment to one entry of Polylines, finding its
        /// item through Parent. OnlyFilledItems is honoured the same way. JoinConnectedPolylines
        /// uses the result to mark pieces for removal.
        /// </summary>
        protected bool IsPieceKept(int polylineIndex)
        {
            Polyline polyline = Polylines[polylineIndex];
            int itemIndex = (int)polyline.Parent;
            bool keep = true;
            bool isHole = Items[itemIndex].Identifier.SubItem2 != -1;
            System.Collections.Generic.Dictionary<EntityIdentifier, object> outers =
                new Dictionary<EntityIdentifier, object>();
            System.Collections.Generic.Dictionary<EntityIdentifier, object> holeOwners =
                new Dictionary<EntityIdentifier, object>();
            for (int otherIndex = 0; otherIndex < Items.Count; otherIndex++)
            {
                if (itemIndex == otherIndex)
                {
                    continue;
                }
                if (OnlyFilledItems && (Items[otherIndex].Pieces == null ||
                    Items[otherIndex].Pieces.Count == 0))
                {
                    continue;
                }
                bool inside = Items[otherIndex].Outline.PolylineInsidePolyline(polyline);
                if (inside)
                {
                    if (Items[otherIndex].Identifier.SubItem2 == -1)
                    {
                        if (outers.ContainsKey(Items[otherIndex].Identifier))
                        {
                            continue;
                        }
                        outers.Add(Items[otherIndex].Identifier, null);
                    }
                    else
                    {
                        EntityIdentifier ownerId = Items[otherIndex].Identifier;
                        ownerId.SubItem2 = -1;
                        if (!holeOwners.ContainsKey(ownerId))
                        {
                            holeOwners.Add(ownerId, null);
                        }
                    }
                }
            }
            foreach (EntityIdentifier outerId in outers.Keys)
            {
                if (outerId.EntityID != Items[itemIndex].Identifier.EntityID ||
                    outerId.SubItem1 != Items[itemIndex].Identifier.SubItem1)
                {
                    if (!holeOwners.ContainsKey(outerId))
                    {
                        keep = false;
                    }
                }
            }
            if (isHole)
            {
                EntityIdentifier parentId = Items[itemIndex].Identifier;
                parentId.SubItem2 = -1;
                if (!outers.ContainsKey(parentId))
                {
                    keep = false;
                }
                if (holeOwners.ContainsKey(parentId))
                {
                    keep = false;
                }
            }
            else
            {
                if (holeOwners.ContainsKey(Items[itemIndex].Identifier))
                {
                    keep = false;
                }
            }
            return keep;
        }
        /// <summary>
        /// For each primary item, decides which pieces lie inside the secondary outlines; only
        /// secondary items are tested as enclosures. An unsplit item is tested as a single piece
        /// and flagged Discarded if rejected. A split item adds each accepted piece to Polylines.
        /// </summary>
        protected virtual void SelectPiecesByInside(char mode)
        {
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                if (Items[itemIndex].IsSecondary)
                {
                    continue;
                }
                List<Polyline> pieces = null;
                if (Items[itemIndex].Pieces == null ||
                    Items[itemIndex].Pieces.Count == 0)
                {
                    pieces = new List<Polyline>();
                    pieces.Add(Items[itemIndex].Outline);
                }
                else
                {
                    pieces = Items[itemIndex].Pieces;
                }
                foreach (Polyline piece in pieces)
                {
                    bool keep = true;
                    bool isHole = Items[itemIndex].Identifier.SubItem2 != -1;
                    Dictionary<EntityIdentifier, object>
                        outers = new Dictionary<EntityIdentifier, object>();
                    Dictionary<EntityIdentifier, object>
                        holeOwners = new Dictionary<EntityIdentifier, object>();
                    for (int otherIndex = 0; otherIndex < Items.Count; otherIndex++)
                    {
                        if (itemIndex == otherIndex)
                        {
                            continue;
                        }
                        if (!Items[otherIndex].IsSecondary)
                        {
                            continue;
                        }
                        bool inside = Items[otherIndex].Outline.PolylineInsidePolyline(piece);
                        if (inside)
                        {
                            if (Items[otherIndex].Identifier.SubItem2 == -1)
                            {
                                outers.Add(Items[otherIndex].Identifier, null);
                            }
                            else
                            {
                                EntityIdentifier ownerId = Items[otherIndex].Identifier;
                                ownerId.SubItem2 = -1;
                                if (!holeOwners.ContainsKey(ownerId))
                                {
                                    holeOwners.Add(ownerId, null);
                                }
                            }
                        }
                    }
                    foreach (EntityIdentifier outerId in outers.Keys)
                    {
                        // Every enclosing outer must also hold the piece in one of its holes.
                        bool outerKeeps = false;
                        // An outer from the piece's own entity and SubItem1 leaves outerKeeps
                        // false, so such an enclosure always rejects the piece.
                        if (outerId.EntityID != Items[itemIndex].Identifier.EntityID ||
                            outerId.SubItem1 != Items[itemIndex].Identifier.SubItem1)
                        {
                            if (holeOwners.ContainsKey(outerId))
                            {
                                outerKeeps = true;
                            }
                        }
                        // Example: a piece inside secondary outer S with no S hole around it ends
                        // with keep false. With no secondary outer around it, the loop never runs
                        // and keep stays true.
                        keep = keep && outerKeeps;
                    }
                    // Mode 'o' keeps exactly the pieces the rule above rejected.
                    if (mode == 'o')
                    {
                        keep = !keep;
                    }
                    if (Items[itemIndex].Pieces == null ||
                        Items[itemIndex].Pieces.Count == 0)
                    {
                        if (!keep)
                        {
                            Items[itemIndex].Discarded = true;
                        }
                    }
                    else
                    {
                        if (keep)
                        {
                            Polylines.Add(piece);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Tests a piece only against outlines already known to matter. The item's Containers,
        /// found where outlines did not cross, count as enclosing without a geometric test.
        /// IntersectingItems are checked with PolylineInsidePolyline. The piece is inside unless an
        /// outer of another entity or SubItem1 encloses it and none of that outer's holes does.
        /// Secondary items get the opposite answer. An unsplit item judged outside is flagged
        /// Discarded as a side effect.
        /// </summary>
        protected bool IsPieceInside(Polyline piece, int itemIndex)
        {
            bool inside = true;
            bool isHole = Items[itemIndex].Identifier.SubItem2 != -1;
            System.Collections.Generic.Dictionary<EntityIdentifier, object>
                outers = new Dictionary<EntityIdentifier, object>();
            System.Collections.Generic.Dictionary<EntityIdentifier, object>
                holeOwners = new Dictionary<EntityIdentifier, object>();
            if (Items[itemIndex].Containers != null)
            {
                foreach (int containerIndex in Items[itemIndex].Containers.Keys)
                {
                    if (Items[containerIndex].Identifier.SubItem2 == -1)
                    {
                        outers.Add(Items[containerIndex].Identifier, null);
                    }
                    else
                    {
                        EntityIdentifier ownerId = Items[containerIndex].Identifier;
                        ownerId.SubItem2 = -1;
                        if (!holeOwners.ContainsKey(ownerId))
                        {
                            holeOwners.Add(ownerId, null);
                        }
                    }
                }
            }
            if (Items[itemIndex].IntersectingItems != null)
            {
                foreach (int otherIndex in Items[itemIndex].IntersectingItems.Keys)
                {
                    if (itemIndex == otherIndex)
                    {
                        continue;
                    }
                    bool contains = Items[otherIndex].Outline.PolylineInsidePolyline(piece);
                    if (contains)
                    {
                        if (Items[otherIndex].Identifier.SubItem2 == -1)
                        {
                            outers.Add(Items[otherIndex].Identifier, null);
                        }
                        else
                        {
                            EntityIdentifier ownerId = Items[otherIndex].Identifier;
                            ownerId.SubItem2 = -1;
                            if (!holeOwners.ContainsKey(ownerId))
                            {
                                holeOwners.Add(ownerId, null);
                            }
                        }
                    }
                }
            }
            // Every outer but the piece's own must also hold the piece in one of its holes.
            foreach (EntityIdentifier outerId in outers.Keys)
            {
                if ((outerId.EntityID != Items[itemIndex].Identifier.EntityID ||
                    outerId.SubItem1 != Items[itemIndex].Identifier.SubItem1) &&
                    !holeOwners.ContainsKey(outerId))
                {
                    inside = false;
                }
            }
            if (Items[itemIndex].IsSecondary)
            {
                inside = !inside;
            }
            if (Items[itemIndex].Pieces == null ||
                Items[itemIndex].Pieces.Count == 0)
            {
                if (!inside)
                {
                    Items[itemIndex].Discarded = true;
                }
            }
            return inside;
        }
        /// <summary>
        /// Tests each piece, or the whole outline of an unsplit item, only against items of the
        /// other group: primary against secondary and secondary against primary. A piece with no
        /// enclosing outer from the other group is kept. Each enclosing outer resets keep to false,
        /// and sets it back only when that outer belongs to another entity and one of its holes
        /// also encloses the piece. Secondary items have the result flipped.
        /// </summary>
        protected virtual void FilterOppositeSide()
        {
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                List<Polyline> pieces = null;
                if (Items[itemIndex].Pieces == null ||
                    Items[itemIndex].Pieces.Count == 0)
                {
                    pieces = new List<Polyline>();
                    pieces.Add(Items[itemIndex].Outline);
                }
                else
                {
                    pieces = Items[itemIndex].Pieces;
                }
                foreach (Polyline piece in pieces)
                {
                    bool keep = true;
                    bool isHole = Items[itemIndex].Identifier.SubItem2 != -1;
                    Dictionary<EntityIdentifier, object>
                        outers = new Dictionary<EntityIdentifier, object>();
                    Dictionary<EntityIdentifier, object>
                        holeOwners = new Dictionary<EntityIdentifier, object>();
                    for (int otherIndex = 0; otherIndex < Items.Count; otherIndex++)
                    {
                        if (itemIndex == otherIndex)
                        {
                            continue;
                        }
                        if (Items[itemIndex].IsSecondary == Items[otherIndex].IsSecondary)
                        {
                            continue;
                        }
                        bool inside = Items[otherIndex].Outline.PolylineInsidePolyline(piece);
                        if (inside)
                        {
                            if (Items[otherIndex].Identifier.SubItem2 == -1)
                            {
                                outers.Add(Items[otherIndex].Identifier, null);
                            }
                            else
                            {
                                EntityIdentifier ownerId = Items[otherIndex].Identifier;
                                ownerId.SubItem2 = -1;
                                if (!holeOwners.ContainsKey(ownerId))
                                {
                                    holeOwners.Add(ownerId, null);
                                }
                            }
                        }
                    }
                    foreach (EntityIdentifier outerId in outers.Keys)
                    {
                        keep = false;
                        if (outerId.EntityID != Items[itemIndex].Identifier.EntityID ||
                            outerId.SubItem1 != Items[itemIndex].Identifier.SubItem1)
                        {
                            if (holeOwners.ContainsKey(outerId))
                            {
                                keep = true;
                            }
                        }
                    }
                    if (Items[itemIndex].IsSecondary)
                    {
                        keep = !keep;
                    }
                    // Unsplit outlines that are rejected are flagged Discarded; split pieces that
                    // are accepted go to Polylines.
                    if (Items[itemIndex].Pieces == null ||
                        Items[itemIndex].Pieces.Count == 0)
                    {
                        if (!keep)
                        {
                            Items[itemIndex].Discarded = true;
                        }
                    }
                    else
                    {
                        if (keep)
                        {
                            Polylines.Add(piece);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Flags unsplit items Discarded using the same hole rules as IsPieceKept, applied to their
        /// whole outline, except that a hole is not rejected for lying inside a sibling hole. Split
        /// items are left alone, and the flag is only ever set, never cleared.
        /// </summary>
        protected void MarkContainedItems()
        {
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                if (Items[itemIndex].Pieces != null &&
                    Items[itemIndex].Pieces.Count != 0)
                {
                    continue;
                }
				
                bool keep = true;
                bool isHole = Items[itemIndex].Identifier.SubItem2 != -1;
				
                Dictionary<EntityIdentifier, object>
                    outers = new Dictionary<EntityIdentifier, object>();
				
                Dictionary<EntityIdentifier, object>
                    holeOwners = new Dictionary<EntityIdentifier, object>();
                for (int otherIndex = 0; otherIndex < Items.Count; otherIndex++)
                {
                    if (itemIndex == otherIndex)
                    {
                        continue;
                    }
                    bool inside = Items[otherIndex].Outline.PolylineInsidePolyline(
                        Items[itemIndex].Outline);
                    if (inside)
                    {
                        if (Items[otherIndex].Identifier.SubItem2 == -1)
                        {
                            if (outers.ContainsKey(Items[otherIndex].Identifier))
                            {
                                continue;
                            }
                            outers.Add(Items[otherIndex].Identifier, null);
                        }
                        else
                        {
                            EntityIdentifier ownerId = Items[otherIndex].Identifier;
                            ownerId.SubItem2 = -1;
                            if (!holeOwners.ContainsKey(ownerId))
                            {
                                holeOwners.Add(ownerId, null);
                            }
                        }
                    }
                }
                foreach (EntityIdentifier outerId in outers.Keys)
                {
                    if (outerId.EntityID != Items[itemIndex].Identifier.EntityID ||
                        outerId.SubItem1 != Items[itemIndex].Identifier.SubItem1)
                    {
                        if (!holeOwners.ContainsKey(outerId))
                        {
                            keep = false;
                        }
                    }
                }
                if (isHole)
                {
                    EntityIdentifier parentId = Items[itemIndex].Identifier;
                    parentId.SubItem2 = -1;
                    if (!outers.ContainsKey(parentId))
                    {
                        keep = false;
                    }
                }
                else
                {
                    if (holeOwners.ContainsKey(Items[itemIndex].Identifier))
                    {
                        keep = false;
                    }
                }
                if (!keep)
                {
                    Items[itemIndex].Discarded = true;
                }
            }
        }
        /// <summary>
        /// The root spans the overall extents. Each item is inserted as a region tagged with its
        /// index, which FindIntersections reads back as the tag of each near item.
        /// </summary>
        private void BuildBspTree()
        {
            Point3F min = Point3F.Undefined;
            Point3F max = Point3F.Undefined;
            GetOverallExtents(ref min, ref max);
            BSPNode tree = new BSPNode(min, max);
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                EntityItem item = Items[itemIndex];
                min = minPoints[itemIndex];
                max = maxPoints[itemIndex];
                BSPTaggedRegion<int> region = new BSPTaggedRegion<int>(min, max, itemIndex);
                tree.AddItem((IBSPItem)region);
            }
            bspTree = tree;
        }

        /// <summary>
        /// Fills per-item bounding boxes from each outline's extrema. The arrays are sized to
        /// Items.Count at the moment of the call.
        /// </summary>
        private void ComputeExtents()
        {
            minPoints = new Point3F[Items.Count];
            maxPoints = new Point3F[Items.Count];
            for (int index = 0; index < Items.Count; index++)
            {
                EntityItem item = Items[index];
                Point3F min = Point3F.Undefined, max = Point3F.Undefined;
                item.Outline.GetExtrema(ref min, ref max);
                minPoints[index] = min;
                maxPoints[index] = max;
            }
        }

        /// <summary>
        /// Unions the per-item boxes, computing them on first use. With no items, both corners stay
        /// Undefined. The first item seeds the box and each later item widens it per axis.
        /// </summary>
        public void GetOverallExtents(ref Point3F min, ref Point3F max)
        {
            if (minPoints == null || maxPoints == null)
            {
                ComputeExtents();
            }
            min = Point3F.Undefined;
            max = Point3F.Undefined;
            for (int index = 0; index < Items.Count; index++)
            {
                Point3F itemMin = minPoints[index];
                Point3F itemMax = maxPoints[index];
                if (min.IsUndefined || max.IsUndefined)
                {
                    min = itemMin;
                    max = itemMax;
                }
                else
                {
                    min.X = Math.Min(min.X, itemMin.X);
                    min.Y = Math.Min(min.Y, itemMin.Y);
                    min.Z = Math.Min(min.Z, itemMin.Z);
                    max.X = Math.Max(max.X, itemMax.X);
                    max.Y = Math.Max(max.Y, itemMax.Y);
                    max.Z = Math.Max(max.Z, itemMax.Z);
                }
            }
        }

        /// <summary>
        /// Gathers into a map every item that was neither discarded nor given split points, tagged
        /// group 0 with its item index. Every joined loop is added too, tagged group 1 with its
        /// position in JoinedPolylines.
        /// </summary>
        protected void BuildPolylineMap()
        {
            PolylineMap<PolylineTag> map = new PolylineMap<PolylineTag>();
            for (int itemIndex = 0; itemIndex < Items.Count; itemIndex++)
            {
                EntityItem item = Items[itemIndex];
                if (!item.Discarded)
                {
                    if (item.SplitPoints == null || item.SplitPoints.Count == 0)
                    {
                        map.AddPolyline(item.Outline,
                            new PolylineTag(0, itemIndex));
                    }
                }
            }
            for (int joinedIndex = 0; joinedIndex < JoinedPolylines.Count; joinedIndex++)
            {
                map.AddPolyline(JoinedPolylines[joinedIndex], new PolylineTag(1, joinedIndex));
            }
        }
        /// <summary>
        /// Entry in the endpoint index: a piece's rounded end point and its position in Polylines,
        /// filed under the piece's rounded start.
        /// </summary>
        private struct PointIndex
        {
            public Point3F Point;
            public int Index;
            public PointIndex(Point3F point, int index)
            {
                Point = point;
                Index = index;
            }
        }

        /// <summary>
        /// Tells map entries apart: Group 0 means Index is an item index, and Group 1 means it is a
        /// position in JoinedPolylines.
        /// </summary>
        private class PolylineTag
        {
            public int Index;
            public int Group;
            public PolylineTag(int group, int index)
            {
                Group = group;
                Index = index;
            }
        }
    }
}
