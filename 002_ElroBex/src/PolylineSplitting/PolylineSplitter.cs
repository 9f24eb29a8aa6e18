/*
 * Turns CAD entities into polylines, cuts them where they cross, and keeps the pieces that the
 * enclosure rules select. Entities are first flattened into Items, where region and text holes
 * point to their outer curve by list index through ParentIndex. Each build runs the same chain:
 * pairwise intersections are collected on both items, non-boundary curves are cut at those points,
 * and each piece is tested against other curves with PolylineInsidePolyline. BuildPolylines keeps
 * pieces not covered by another shape's filled area, flags unsplit items as Invalid and merges
 * overlaps. BuildWithFillMode keeps pieces outside the boundary items or, with 'o', inside them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroBex;
using ElroBex.Geom;
using ElroBex.CAD;
using PolylineMerging;

namespace PolylineSplitting
{
    class PolylineSplitter
    {
        /// <summary>
        /// One entry per curve, in the order added; a hole's ParentIndex is the position of its
        /// outer curve in this list, so entries must not be reordered or removed between adding and
        /// building.
        /// </summary>
        public List<SplitterModel.PolylineItem> Items;
        /// <summary>
        /// Each build assigns a new list here, so a reference taken before a build keeps the old
        /// contents.
        /// </summary>
        public List<Polyline> ResultPolylines; 
        /// <summary>
        /// Only BuildPolylines adds to this, taking the merged shapes from the overlap resolver.
        /// </summary>
        public List<Polyline> MergedPolylines; 

        /// <summary>
        /// When true, every piece cut from a curve gets that curve's ID.
        /// </summary>
        public bool KeepEntityIds = false;
        /// <summary>
        /// When true, BuildPolylines does not set Invalid on items that produced no split parts.
        /// </summary>
        public bool SkipInvalidMarking = false;

        public PolylineSplitter()
        {
            Items = new List<SplitterModel.PolylineItem>();
            ResultPolylines = new List<Polyline>();
            MergedPolylines = new List<Polyline>();
        }

        /// <summary>
        /// Adds each Entity in the array as a non-boundary item; other objects and null elements
        /// fail the type test and are skipped.
        /// </summary>
        public PolylineSplitter(object[] sources) : this()
        {
            foreach (object o in sources)
            {
                if (o is Entity)
                {
                    AddEntity((Entity)o);
                }
            }
        }

        public void AddEntity(Entity entity)
        {
            AddEntityParts(entity, false);
        }

        /// <summary>
        /// Flattens one entity into items that carry the entity's transform and the boundary flag;
        /// entity types other than those tested below add nothing. Standalone and outer curves get
        /// ParentIndex -1, and holes get the list index of their outer curve.
        /// </summary>
        public void AddEntityParts(Entity entity, bool isBoundary)
        {
            if (entity is Polyline)
            {
                Items.Add(new SplitterModel.PolylineItem(
                    (Polyline)entity, -1, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID)));
            }
            else if (entity is Region)
            {
                Items.Add(new SplitterModel.PolylineItem(
                    ((Region)entity).OuterCurve, -1, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID)));

                // The outer curve was just appended, so its index is Count - 1, and the holes
                // added below point back to it.
                int parentIndex = Items.Count - 1;

                int holeIndex = 0;
                foreach (Polyline hole in ((Region)entity).HoleCurves)
                {
                    Items.Add(new SplitterModel.PolylineItem(
                        hole, parentIndex, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID, 0, holeIndex++)));
                }
            }
            else if (entity is Circle)
            {
                Items.Add(new SplitterModel.PolylineItem(
                    ((Circle)entity).ToPolyline(), -1, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID)));
            }
            else if (entity is MText)
            {
                // Text can yield several regions, each adding its own outer item followed by its
                // holes, so each hole points to the outer curve of its own region.
                int regionIndex = 0;
                foreach (Region region in ((MText)entity).ToRegions())
                {
                    Items.Add(new SplitterModel.PolylineItem(
                        region.OuterCurve, -1, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID, regionIndex++, -1)));

                    int parentIndex = Items.Count - 1;

                    int holeIndex = 0;
                    foreach (Polyline hole in region.HoleCurves)
                    {
                        Items.Add(new SplitterModel.PolylineItem(
                            hole, parentIndex, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID, regionIndex, holeIndex++)));
                    }
                }
            }
            else if (entity is Spline)
            {
                // The spline is approximated by a polyline within the configured tolerance before
                // any intersection work.
                Items.Add(new SplitterModel.PolylineItem(
                    ((Spline)entity).ToPolylineNew(ElroBexConfig.Defaults.SplineToPolylineTolerance),
                    -1, entity, entity.Transform, isBoundary, new EntityIdentifier(entity.ID)));
            }
        }

        /// <summary>
        /// Always returns true; callers read the outcome from ResultPolylines and MergedPolylines.
        /// </summary>
        public bool BuildPolylines()
        {
            ResultPolylines = new List<Polyline>();
            MergedPolylines = new List<Polyline>();

            // These steps must run in this order: splitting uses the points gathered by
            // FindIntersections, and selection only looks at the split parts.
            FindIntersections();
            SplitAtIntersections();
            SelectOutermostSegments();

            // Items that produced no split parts never reach ResultPolylines; this step only flags
            // them as Invalid when another shape covers them.
            if (!SkipInvalidMarking)
            {
                MarkInvalidItems();
            }

            if (ResultPolylines.Count > 0)
            {
                PolylineOverlapResolver resolver = new PolylineOverlapResolver(ResultPolylines);
                // Overlaps are resolved with a fixed tolerance of 0.0001; when Resolve returns
                // false, ResultPolylines stays as selected and MergedPolylines stays empty.
                if (resolver.Resolve(0.0001))
                {
                    foreach (Polyline p in resolver.RemovedPolylines)
                    {
                        ResultPolylines.Remove(p);
                    }
                    MergedPolylines.AddRange(resolver.MergedPolylines);
                }
            }
            return true;
        }

        /// <summary>
        /// Runs the same cutting steps as BuildPolylines but without invalid marking or overlap
        /// resolution. Mode 'o' keeps the pieces inside boundary items, and any other character
        /// keeps the pieces outside them. Always returns true.
        /// </summary>
        public bool BuildWithFillMode(char mode)
        {
            ResultPolylines = new List<Polyline>();
            MergedPolylines = new List<Polyline>();

            FindIntersections();
            SplitAtIntersections();
            SelectSegmentsByMode(mode);
            return true;
        }

        /// <summary>
        /// Tests each unordered pair once, n(n-1)/2 calls, so 4 items give 6 tests, and adds every
        /// point found to both curves; a null or empty result adds nothing. Boundary items take
        /// part, so where they cross other curves they still cut them.
        /// </summary>
        private void FindIntersections()
        {
            for (int i = 0; i < Items.Count - 1; i++)
            {
                for (int j = i + 1; j < Items.Count; j++)
                {
                    Point2F[] pts = Polyline.PolylineIntersections(
                        Items[i].Curve, Items[j].Curve,
                        ElroBexConfig.Defaults.GeneralTolerance);
                    if (pts != null && pts.Length > 0)
                    {
                        Items[i].IntersectionPoints.AddRange(pts);
                        Items[j].IntersectionPoints.AddRange(pts);
                    }
                }
            }
        }

        /// <summary>
        /// Boundary items are not cut, so they never get split parts; a null or empty result from
        /// SplitAtPoints also leaves the item without parts.
        /// </summary>
        private void SplitAtIntersections()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].IsBoundary)
                    continue;

                Polyline[] polys = Items[i].Curve.SplitAtPoints(
                    Items[i].IntersectionPoints.ToArray(),
                    ElroBexConfig.Defaults.GeneralTolerance);

                if (polys == null || polys.Length == 0)
                    continue;

                Items[i].SplitParts.AddRange(polys);

                foreach (Polyline p in polys)
                {
                    if (KeepEntityIds)
                        p.ID = Items[i].Curve.ID;
                }
            }
        }

        /// <summary>
        /// A piece is kept when it lies outside the filled area of every other shape: each
        /// enclosing top-level curve must also have one of its holes enclosing the piece. Example
        /// with overlapping circles A at index 0 and B at index 1: a piece of A inside B gives
        /// insideOptions {1} and no key 1 in insideEntities, so it is dropped. A piece outside B
        /// finds no enclosure and is kept, which leaves the outline of the union.
        /// </summary>
        protected virtual void SelectOutermostSegments()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                // Items with no split parts, including every boundary item, add nothing here.
                if (Items[i].SplitParts.Count <= 0)
                    continue;

                for (int j = 0; j < Items[i].SplitParts.Count; j++)
                {
                    Polyline p = Items[i].SplitParts[j];

                    bool include = true;
                    // A piece of a hole is judged against its own outer curve and that curve's
                    // other holes.
                    bool inRegion = (Items[i].ParentIndex != -1);

                    // Both tables are keyed by list index, which matches how ParentIndex values
                    // are stored and compared below.
                    Hashtable insideOptions = new Hashtable();
                    Hashtable insideEntities = new Hashtable();

                    for (int k = 0; k < Items.Count; k++)
                    {
                        if (i != k)
                        {
                            // The item's own curve is skipped, so a piece is never counted as
                            // inside the curve it was cut from.
                            bool inside = Items[k].Curve.PolylineInsidePolyline(p);

                            if (inside)
                            {
                                if (Items[k].ParentIndex == -1)
                                {
                                    // Keyed by the enclosing curve's list index, which is unique
                                    // even when several curves share an entity ID.
                                    insideOptions.Add(k, null);
                                }
                                else
                                {
                                    if (!insideEntities.ContainsKey(Items[k].ParentIndex))
                                    {
                                        insideEntities.Add(Items[k].ParentIndex, null);
                                    }
                                }
                            }
                        }
                    }

                    // For a top-level item ParentIndex is -1, which matches no key, so this
                    // exemption only lets a hole piece lie inside its own outer curve.
                    foreach (int id in insideOptions.Keys)
                    {
                        if (id != Items[i].ParentIndex)
                        {
                            if (!insideEntities.ContainsKey(id))
                            {
                                include = false;
                            }
                        }
                    }

                    // A hole piece is dropped unless its own outer curve encloses it, and also
                    // dropped when another hole of the same outer curve encloses it.
                    if (inRegion)
                    {
                        if (!insideOptions.ContainsKey(Items[i].ParentIndex))
                        {
                            include = false;
                        }

                        if (insideEntities.ContainsKey(Items[i].ParentIndex))
                        {
                            include = false;
                        }
                    }
                    else
                    {
                        // For a top-level piece, a key equal to i means one of this item's own
                        // holes encloses the piece, so it is dropped.
                        if (insideEntities.ContainsKey(i))
                        {
                            include = false;
                        }
                    }

                    if (include)
                    {
                        ResultPolylines.Add(p);
                    }
                }
            }
        }

        /// <summary>
        /// Only boundary items are tested as containers here, and only non-boundary items are
        /// selected. Example: a boundary circle at index 0 and a line at index 1 cut into three
        /// pieces; the middle piece gives insideOuters {0} with no hole of 0 around it, so include
        /// is false. Mode 'o' flips that to true and keeps only the middle piece.
        /// </summary>
        protected virtual void SelectSegmentsByMode(char mode)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].IsBoundary)
                    continue;

                List<Polyline> segments;

                // An unsplit curve is tested whole, but it can only be flagged, never added to
                // ResultPolylines.
                if (Items[i].SplitParts.Count == 0)
                {
                    segments = new List<Polyline>();
                    segments.Add(Items[i].Curve);
                }
                else
                {
                    segments = Items[i].SplitParts;
                }

                foreach (Polyline p in segments)
                {
                    bool include = true;

                    Hashtable insideOuters = new Hashtable();
                    Hashtable insideParents = new Hashtable();

                    // Hashtable.Add throws on a repeated key; k is unique within this loop, and
                    // parent indices are added only after a ContainsKey check.
                    for (int k = 0; k < Items.Count; k++)
                    {
                        if ((i != k) && Items[k].IsBoundary)
                        {
                            bool inside = Items[k].Curve.PolylineInsidePolyline(p);
                            if (inside)
                            {
                                if (Items[k].ParentIndex == -1)
                                {
                                    insideOuters.Add(k, null);
                                }
                                else if (!insideParents.ContainsKey(Items[k].ParentIndex))
                                {
                                    insideParents.Add(Items[k].ParentIndex, null);
                                }
                            }
                        }
                    }

                    // If any enclosing boundary does not also contain the segment in one of its
                    // holes, include becomes false. Otherwise the segment is kept.
                    foreach (int id in insideOuters.Keys)
                    {
                        if ((id == Items[i].ParentIndex) || !insideParents.ContainsKey(id))
                        {
                            include = false;
                        }
                    }

                    // Any character other than 'o' leaves include as computed.
                    if (mode == 'o') include = !include;

                    // Kept pieces of split curves go to ResultPolylines; an unsplit curve that
                    // fails the test is flagged Invalid instead.
                    if (Items[i].SplitParts.Count == 0)
                    {
                        if (!include)
                        {
                            Items[i].Invalid = true;
                        }
                    }
                    else
                    {
                        if (include)
                        {
                            ResultPolylines.Add(p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Applies the enclosure test of SelectOutermostSegments to the whole curve of each item
        /// without split parts, boundary items included, and sets Invalid when it fails; Invalid is
        /// only set here, never cleared.
        /// </summary>
        protected void MarkInvalidItems()
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (Items[i].SplitParts.Count != 0)
                    continue;

                bool include = true;
                bool inRegion = (Items[i].ParentIndex != -1);

                Hashtable insideOptions = new Hashtable();
                Hashtable insideRegions = new Hashtable();

                for (int j = 0; j < Items.Count; j++)
                {
                    if (i != j)
                    {
                        bool inside = Items[j].Curve.PolylineInsidePolyline(Items[i].Curve);

                        if (inside)
                        {
                            if (Items[j].ParentIndex == -1)
                            {
                                // Keyed by list index, matching how ParentIndex values are stored.
                                insideOptions.Add(j, null);
                            }
                            else
                            {
                                if (!insideRegions.ContainsKey(Items[j].ParentIndex))
                                {
                                    insideRegions.Add(Items[j].ParentIndex, null);
                                }
                            }
                        }
                    }
                }
                foreach (int id in insideOptions.Keys)
                {
                    if (id != Items[i].ParentIndex)
                    {
                        if (!insideRegions.ContainsKey(id))
                        {
                            include = false;
                        }
                    }
                }

                // Unlike the piece test, a hole is not failed for lying inside another hole of its
                // parent; it only needs its own outer curve to enclose it.
                if (inRegion)
                {
                    if (!insideOptions.ContainsKey(Items[i].ParentIndex))
                    {
                        include = false;
                    }
                }
                else
                {
                    // A top-level curve enclosed by one of its own holes is flagged.
                    if (insideRegions.ContainsKey(i))
                    {
                        include = false;
                    }
                }

                if (!include)
                {
                    Items[i].Invalid = true;
                }
            }
        }
    }
}
