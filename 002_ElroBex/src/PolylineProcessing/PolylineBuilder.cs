/*
 * Turns CAD entities into a flat list of polyline items, finds where they cross or nest, and
 * splits them at the crossing points. It then keeps, drops or marks the pieces by containment and
 * shared edges, and joins what survives into longer polylines. Each entry point resets Outlines
 * and MergedPolylines, then runs intersection finding, splitting, filtering and finally
 * PolylineJoiner. Items, Outlines and the Parent index that each piece carries are the shared
 * state; Parent is read as an index into Items throughout. Item extents and the BSP tree are
 * computed on first use and then reused, so all entities should be added before any build method
 * runs.
 */
using System;
using System.Collections.Generic;
using ElroBex;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.Geom.BSP;
using PJZmje7jjTJQv6UlZqC;
using PolylineJoining;

namespace PolylineProcessing
{
   /// <summary>
   /// Holds the working state of one outline build. Every index stored in a piece's Parent, a BSP
   /// tag, InsideItems or IntersectsItems refers to a position in Items, so Items must not be
   /// reordered once a build has started.
   /// </summary>
   internal class PolylineBuilder
   {
      /// <summary>
      /// Source polylines, one per polyline, outer curve, hole or converted piece. Each build
      /// method fills in Intersections, Segments, Suppress and the nesting maps of these items.
      /// </summary>
      public List<PolylineItem> Items;
      /// <summary>
      /// Pieces kept by the current build; rebuilt from scratch by each public build method.
      /// </summary>
      public List<Polyline> Outlines;
      /// <summary>
      /// Polylines produced by PolylineJoiner in the last build; empty when nothing joined.
      /// </summary>
      public List<Polyline> MergedPolylines;

      /// <summary>
      /// When set, split pieces take the ID of the source shape they came from instead of keeping
      /// their own.
      /// </summary>
      public bool KeepSourceIds;

      /// <summary>
      /// When set, BuildClosedOutlines skips MarkInvalidItems, so no unsplit item is suppressed by
      /// nesting.
      /// </summary>
      public bool SkipNestingCheck;

      /// <summary>
      /// Limits the candidate containers in KeepOutermostOutlines and IsOutermostOutline to items
      /// that were split into pieces.
      /// </summary>
      public bool OnlySplitContainers;
      /// <summary>
      /// Spatial index over item bounding boxes; each region's tag is the item's index in Items.
      /// Built once by FindIntersections and not rebuilt afterwards.
      /// </summary>
      private BSPNode bspTree;
      /// <summary>
      /// Per-item lower corners of the bounding boxes, parallel to Items; filled lazily by
      /// ComputeExtents through GetBounds.
      /// </summary>
      private Point3F[] minPoints;
      /// <summary>
      /// Per-item upper corners, parallel to minPoints and Items.
      /// </summary>
      private Point3F[] maxPoints;

      /// <summary>
      /// Chooses SplitAtPoints3D over SplitAtPoints when cutting items at their intersection
      /// points.
      /// </summary>
      public bool Use3DSplit = true;

      public PolylineBuilder()
      {
         this.Items = new List<PolylineItem>();
         this.Outlines = new List<Polyline>();
         this.MergedPolylines = new List<Polyline>();
      }

      /// <summary>
      /// Only elements that are Entity instances are added; any other object in the array is
      /// skipped with no error.
      /// </summary>
      public PolylineBuilder(object[] entities)
         : this()
      {
         foreach (object item in entities)
         {
            if (item is Entity)
            {
               this.AddEntity((Entity)item);
            }
         }
      }

      /// <summary>
      /// Keeps the identifier carried by each shape list entry, so pieces can be traced back to it;
      /// no item is flagged.
      /// </summary>
      public PolylineBuilder(ShapeList shapes)
         : this()
      {
         foreach (ShapeListItem shapeListItem in shapes)
         {
            this.AddEntityPolylines(shapeListItem.Shape, false, shapeListItem.EntityID);
         }
      }

      /// <summary>
      /// Adiciona uma entidade à lista de entidades rastreadas pelo objeto atual.
      /// </summary>
      /// <param name="entity">Entidade a ser adicionada ao objeto.</param>
      public void AddEntity(Entity entity)
      {
         this.AddEntityWithFlag(entity, false);
      }

      /// <summary>
      /// The flag is passed unchanged to every PolylineItem created for the entity; the identifier
      /// starts undefined, so the entity's own ID is used.
      /// </summary>
      public void AddEntityWithFlag(Entity entity, bool flag)
      {
         this.AddEntityPolylines(entity, flag, EntityIdentifier.Undefined);
      }

      /// <summary>
      /// Dispatches on the entity type and adds one item per curve. Outer curves get -1 as their
      /// parent argument and holes get the entity ID. SubItem1 numbers the separate shapes within
      /// one entity. The rest of the class reads SubItem2 == -1 as an outer boundary and any other
      /// value as a hole. Entities of other types, and IToPolylines entities that cannot convert or
      /// return null, add nothing.
      /// </summary>
      public void AddEntityPolylines(Entity entity, bool flag, EntityIdentifier identifier)
      {
         EntityIdentifier id = identifier;
         // An undefined or zero identifier is replaced by the entity's own ID, with SubItem1 reset
         // so the entity starts at its first shape.
         if (id.IsUndefined || id.EntityID == 0)
         {
            id.EntityID = entity.ID;
            id.SubItem1 = 0;
         }
         // When the entity has no ID either, the next list position is used. With three items
         // already held, the new entity gets EntityID 4.
         if (id.EntityID == 0)
         {
            id.EntityID = this.Items.Count + 1;
         }
         // Polyline is tested first, so a polyline entity is stored as it is, with no conversion.
         if (entity is Polyline)
         {
            this.Items.Add(new PolylineItem((Polyline)entity, -1, entity, entity.Transform, flag, id));
            return;
         }
         if (entity is Region)
         {
            // The outer curve keeps whatever SubItem2 the identifier already had; only the holes
            // below are numbered from 0.
            this.Items.Add(new PolylineItem(((Region)entity).OuterCurve, -1, entity, entity.Transform, flag, id));
            // The parent argument for holes is the entity ID, not an index into Items.
            int num = id.EntityID;
            int num2 = 0;
            foreach (Polyline hole in ((Region)entity).HoleCurves)
            {
               // Holes are numbered 0, 1, 2 in enumeration order. This non-negative SubItem2 is
               // what marks them as holes in the nesting checks.
               id.SubItem2 = num2++;
               this.Items.Add(new PolylineItem(hole, num, entity, entity.Transform, flag, id));
            }
            return;
         }
         if (entity is Circle)
         {
            this.Items.Add(new PolylineItem(((Circle)entity).ToPolyline(), -1, entity, entity.Transform, flag, id));
            return;
         }
         if (entity is MText)
         {
            // Each region from the text becomes its own group: SubItem1 counts the regions, and
            // SubItem2 is reset to -1 for the outer curve before its holes are numbered.
            int num3 = 0;
            foreach (Region region in ((MText)entity).ToRegions())
            {
               id.SubItem1 = num3++;
               id.SubItem2 = -1;
               this.Items.Add(new PolylineItem(region.OuterCurve, -1, entity, entity.Transform, flag, id));
               int num4 = id.EntityID;
               int num5 = 0;
               foreach (Polyline hole2 in region.HoleCurves)
               {
                  id.SubItem2 = num5++;
                  this.Items.Add(new PolylineItem(hole2, num4, entity, entity.Transform, flag, id));
               }
            }
            return;
         }
         if (entity is Spline)
         {
            // Splines are flattened with the configured conversion tolerance, so how closely the
            // flattened shape follows the curve depends on that setting.
            this.Items.Add(new PolylineItem(((Spline)entity).ToPolyline(ElroBexConfig.Defaults.SplineToPolylineTolerance), -1, entity, entity.Transform, flag, id));
            return;
         }
         if (entity is IToPolylines)
         {
            IToPolylines toPolylines = entity as IToPolylines;
            if (toPolylines.CanConvertToPolylines)
            {
               Polyline[] array = toPolylines.ConvertToPolylines(false);
               if (array != null)
               {
                  // Each converted piece gets its own SubItem1 and is marked as an outer boundary
                  // (SubItem2 -1), so pieces are not treated as holes of one another.
                  int num6 = 0;
                  Polyline[] array2 = array;
                  for (int i = 0; i < array2.Length; i++)
                  {
                     Polyline converted = array2[i];
                     id.SubItem1 = num6++;
                     id.SubItem2 = -1;
                     this.Items.Add(new PolylineItem(converted, -1, entity, entity.Transform, flag, id));
                  }
               }
            }
         }
      }

      /// <summary>
      /// Calcula o valor epsilon baseado na extensão das polylines utilizadas.
      /// </summary>
      private double GetJoinTolerance()
      {
         Point3F min = Point3F.Undefined;
         Point3F max = Point3F.Undefined;
         this.GetBounds(ref min, ref max);
         return Math.Max(Math.Max(max.X - min.X, max.Y - min.Y) / 500.0, 0.0001);
      }

      /// <summary>
      /// Closed-only pipeline: intersect closed items, split the unflagged ones, drop pieces that
      /// are nested or share edges, remove duplicates, suppress nested unsplit items, then join the
      /// surviving pieces. Returns true in every case.
      /// </summary>
      public bool BuildClosedOutlines()
      {
         this.Outlines = new List<Polyline>();
         this.MergedPolylines = new List<Polyline>();
         // Only pairs of closed items are tested, so open polylines never gain split points here
         // and stay unsplit.
         this.FindIntersections(true);
         this.SplitUnflagged();
         this.PruneUnconnectedOutlines();
         this.DeduplicateOutlines();
         // When SkipNestingCheck is set, unsplit items are never marked through Suppress.
         if (!this.SkipNestingCheck)
         {
            this.MarkInvalidItems();
         }
         if (this.Outlines.Count > 0)
         {
            PolylineJoiner joiner = new PolylineJoiner(this.Outlines);
            double eps = this.GetJoinTolerance();
            // When the join succeeds, RemovedByIndex names the Outlines positions that were
            // absorbed into joined polylines; those are dropped, and the rest are kept in their
            // order.
            if (joiner.JoinPolylines(eps))
            {
               List<Polyline> list = new List<Polyline>();
               for (int i = 0; i < this.Outlines.Count; i++)
               {
                  if (!joiner.RemovedByIndex.ContainsKey(i))
                  {
                     list.Add(this.Outlines[i]);
                  }
               }
               this.Outlines = list;
               foreach (Polyline polyline in joiner.UpdatedPolylines)
               {
                  // Joined closed polylines whose Parent is an item index are turned to match a
                  // closed parent's direction. For example, a clockwise result from a
                  // counter-clockwise parent is reversed.
                  if (polyline.Closed && polyline.Parent is int)
                  {
                     Polyline parent = this.Items[(int)polyline.Parent].Shape;
                     if (parent.Closed && polyline.Direction != parent.Direction)
                     {
                        polyline.Reverse();
                     }
                  }
               }
               this.MergedPolylines.AddRange(joiner.UpdatedPolylines);
            }
         }
         return true;
      }

      /// <summary>
      /// Removes coincident pieces across all items. Each piece is tagged (item index, piece index,
      /// 0), so EntityID carries the item index back after RemoveDuplicates. Items are rebuilt only
      /// when something was removed. An item whose pieces were all removed is left with null
      /// Segments and is then treated as unsplit by the later stages.
      /// </summary>
      protected void DeduplicateParts()
      {
         ShapeList allShapes = new ShapeList();
         for (int i = 0; i < this.Items.Count; i++)
         {
            PolylineItem item = this.Items[i];
            if (item.Segments != null && item.Segments.Count > 0)
            {
               for (int j = 0; j < item.Segments.Count; j++)
               {
                  allShapes.Add(new ShapeListItem(new EntityIdentifier(i, j, 0), item.Segments[j]));
               }
            }
         }
         ShapeList shapeList = allShapes.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
         if (shapeList.Count < allShapes.Count)
         {
            // All piece lists are cleared first, because the surviving pieces are redistributed
            // from scratch by their item index.
            foreach (PolylineItem item2 in this.Items)
            {
               item2.Segments = null;
            }
            foreach (ShapeListItem shapeListItem in shapeList)
            {
               PolylineItem item3 = this.Items[shapeListItem.EntityID.EntityID];
               if (item3.Segments == null)
               {
                  item3.Segments = new List<Polyline>();
               }
               item3.Segments.Add((Polyline)shapeListItem.Shape);
            }
         }
      }

      /// <summary>
      /// Drops outlines that RemoveDuplicates finds coincident within the general tolerance.
      /// Outlines is replaced only when the count shrank, and the result follows the order of the
      /// returned list.
      /// </summary>
      protected void DeduplicateOutlines()
      {
         ShapeList allShapes = new ShapeList();
         for (int i = 0; i < this.Outlines.Count; i++)
         {
            allShapes.Add(new ShapeListItem(new EntityIdentifier(i, 0, 0), this.Outlines[i]));
         }
         ShapeList shapeList = allShapes.RemoveDuplicates(ElroBexConfig.Defaults.GeneralTolerance);
         if (shapeList.Count < allShapes.Count)
         {
            this.Outlines = new List<Polyline>();
            using (ShapeList.Enumerator enumerator = shapeList.GetEnumerator())
            {
               while (enumerator.MoveNext())
               {
                  ShapeListItem shapeListItem = enumerator.Current;
                  this.Outlines.Add((Polyline)shapeListItem.Shape);
               }
            }
         }
      }

      /// <summary>
      /// Arredonda um ponto 3D para uma grade baseada na tolerância geral configurada.
      /// </summary>
      /// <param name="point">O ponto 3D a ser arredondado.</param>
      /// <returns>
      /// Um novo ponto 3D arredondado para a grade da tolerância geral configurada.
      /// </returns>
      private Point3F SnapToTolerance(Point3F point)
      {
         double tolerance = (double)ElroBexConfig.Defaults.GeneralTolerance;
         double d = Math.Floor(1.0 / tolerance);
         return new Point3F(Math.Round(point.X * d) / d, Math.Round(point.Y * d) / d, Math.Round(point.Z * d) / d);
      }

      /// <summary>
      /// Verifica se o ponto médio de cada segmento de uma polyline está sobre algum segmento de outra polyline.
      /// </summary>
      private bool SegmentsLieOn(Polyline a, Polyline b)
      {
         for (int i = 0; i < a.NumSegments; i++)
         {
            PolySegment s = new PolySegment(a, i);
            Point2F p = (Point2F)s.Midpoint;
            bool found = false;

            for (int j = 0; j < b.NumSegments; j++)
            {
               PolySegment bs = new PolySegment(b, j);
               if (bs.DistanceTo(p) < ElroBexConfig.Defaults.GeneralTolerance)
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
      /// Groups outlines by their snapped start point and compares each outline with earlier
      /// outlines that share its ends. A match runs either in the same direction (same start and
      /// end) or in reverse (start and end swapped) and must lie on the other outline. Any outline
      /// that is not outermost is also marked. All marked indices are removed at the end.
      /// </summary>
      protected void PruneUnconnectedOutlines()
      {
         // Appends only split pieces; the callers reset Outlines before this, so the list holds
         // this build's pieces alone.
         this.CollectOutlines(false);

         Dictionary<Point3F, List<EndpointRef>> cornerMap =
             new Dictionary<Point3F, List<EndpointRef>>();

         // A sorted set of Outlines indices to delete. Sorting lets the final loop remove from the
         // highest index down.
         SortedList<int, object> toRemove = new SortedList<int, object>();

         for (int i = 0; i < this.Outlines.Count; i++)
         {
            Polyline p1 = this.Outlines[i];

            Point3F startp = this.SnapToTolerance(p1.Points[0].Point);
            Point3F endp = this.SnapToTolerance(p1.Points[p1.Points.Count - 1].Point);

            List<EndpointRef> endpoints;
            if (cornerMap.ContainsKey(startp))
            {
               endpoints = cornerMap[startp];
            }
            else
            {
               endpoints = new List<EndpointRef>();
               cornerMap.Add(startp, endpoints);
            }

            // The current outline is appended last, so the loop below stops at Count - 1 to avoid
            // comparing it with itself.
            endpoints.Add(new EndpointRef(endp, i));

            if (!this.IsOutermostOutline(i))
            {
               toRemove.Add(i, null);
            }
            for (int j = 0; j < endpoints.Count - 1; j++)
            {
               EndpointRef entry = endpoints[j];

               if (Point3F.Match(endp, entry.Point))
               {
                  Polyline p2 = this.Outlines[entry.OutlineIndex];

                  if (this.SegmentsLieOn(p1, p2))
                  {
                     // Compares the directions of the two parent shapes and flips the result once
                     // for each parent that is a hole. An outer and a hole running opposite ways
                     // therefore count as agreeing.
                     bool flag = this.Items[(int)p1.Parent].Shape.Direction ==
                                  this.Items[(int)p2.Parent].Shape.Direction;

                     if (this.Items[(int)p1.Parent].EntID.SubItem2 != -1)
                     {
                        flag = !flag;
                     }
                     if (this.Items[(int)p2.Parent].EntID.SubItem2 != -1)
                     {
                        flag = !flag;
                     }

                     // For a same-direction match whose orientation disagrees, both outlines go.
                     // When it agrees, only the current one goes, and only if neither was already
                     // removed, so one copy survives.
                     if (!flag)
                     {
                        if (!toRemove.ContainsKey(entry.OutlineIndex))
                        {
                           toRemove.Add(entry.OutlineIndex, null);
                        }
                        if (!toRemove.ContainsKey(i))
                        {
                           toRemove.Add(i, null);
                        }
                     }
                     else if (!toRemove.ContainsKey(entry.OutlineIndex) &&
                               !toRemove.ContainsKey(i))
                     {
                        toRemove.Add(i, null);
                     }
                  }
               }
            }

            // Looks for earlier outlines that start where this one ends and end where it starts,
            // which means the same edge run in reverse.
            if (cornerMap.ContainsKey(endp))
            {
               endpoints = cornerMap[endp];

               for (int k = 0; k < endpoints.Count; k++)
               {
                  EndpointRef other = endpoints[k];

                  // A closed outline is filed under its own end point, so its own entry must be
                  // skipped here.
                  if (other.OutlineIndex != i &&
                       Point3F.Match(startp, other.Point))
                  {
                     Polyline p3 = this.Outlines[other.OutlineIndex];

                     if (this.SegmentsLieOn(p1, p3))
                     {
                        bool flag2 = this.Items[(int)p1.Parent].Shape.Direction ==
                                       this.Items[(int)p3.Parent].Shape.Direction;

                        if (this.Items[(int)p1.Parent].EntID.SubItem2 != -1)
                        {
                           flag2 = !flag2;
                        }
                        if (this.Items[(int)p3.Parent].EntID.SubItem2 != -1)
                        {
                           flag2 = !flag2;
                        }

                        // For a reversed match the rule is the other way round: agreeing
                        // orientation removes both outlines, and disagreeing keeps one.
                        if (flag2)
                        {
                           if (!toRemove.ContainsKey(other.OutlineIndex))
                           {
                              toRemove.Add(other.OutlineIndex, null);
                           }
                           if (!toRemove.ContainsKey(i))
                           {
                              toRemove.Add(i, null);
                           }
                        }
                        else if (!toRemove.ContainsKey(other.OutlineIndex) &&
                                   !toRemove.ContainsKey(i))
                        {
                           toRemove.Add(i, null);
                        }
                     }
                  }
               }
            }
         }

         // Removing from the highest index down keeps the lower indices still to be removed valid.
         for (int k = toRemove.Keys.Count - 1; k >= 0; k--)
         {
            int index = toRemove.Keys[k];
            this.Outlines.RemoveAt(index);
         }

      }

      /// <summary>
      /// Appends to Outlines without clearing it. With includeUnsplit set, unsplit items are added
      /// as copies whose Parent is their item index, so the later Parent lookups work for them too.
      /// </summary>
      protected void CollectOutlines(bool includeUnsplit)
      {
         for (int i = 0; i < this.Items.Count; i++)
         {
            if (this.Items[i].Segments != null && this.Items[i].Segments.Count != 0)
            {
               this.Outlines.AddRange(this.Items[i].Segments);
            }
            else if (includeUnsplit)
            {
               Polyline polyline = new Polyline(this.Items[i].Shape);
               polyline.Parent = i;
               this.Outlines.Add(polyline);
            }
         }
      }

      /// <summary>
      /// Same endpoint pairing as PruneUnconnectedOutlines, but validity comes from IsOutlineValid,
      /// and the two match rules are swapped. A same-direction match with agreeing orientation
      /// removes both outlines, and a reversed match with disagreeing orientation removes both.
      /// </summary>
      protected void PruneByConnectivity()
      {
         this.CollectOutlines(false);
         Dictionary<Point3F, List<EndpointRef>> dictionary = new Dictionary<Point3F, List<EndpointRef>>();
         SortedList<int, object> toRemove = new SortedList<int, object>();

         for (int i = 0; i < this.Outlines.Count; ++i)
         {
            Polyline p1 = this.Outlines[i];
            // IsOutlineValid also sets Suppress on the parent item when that item is unsplit; here
            // every outline comes from a split item, so only the return value matters.
            if (!this.IsOutlineValid(p1, (int)p1.Parent))
            {
               toRemove.Add(i, null);
               // An invalid closed outline has no loose ends to match, so it is left out of the
               // endpoint map. An invalid open one is still filed so that others can pair with it.
               if (p1.Closed)
               {
                  continue;
               }
            }

            Point3F startP = this.SnapToTolerance(p1.Points[0].Point);
            Point3F endP = this.SnapToTolerance(p1.Points[p1.Points.Count - 1].Point);
            List<EndpointRef> value;

            if (dictionary.ContainsKey(startP))
            {
               value = dictionary[startP];
            }
            else
            {
               value = new List<EndpointRef>();
               dictionary.Add(startP, value);
            }

            value.Add(new EndpointRef(endP, i));

            int index;
            Polyline polyline;
            for (index = 0; index < value.Count - 1; ++index)
            {
               EndpointRef entry = value[index];
               if (Point3F.Match(endP, entry.Point))
               {
                  polyline = this.Outlines[entry.OutlineIndex];
                  if (this.SegmentsLieOn(p1, polyline))
                  {
                     bool flag = this.Items[(int)p1.Parent].Shape.Direction == this.Items[(int)polyline.Parent].Shape.Direction;
                     if (this.Items[(int)p1.Parent].EntID.SubItem2 != -1)
                     {
                        flag = !flag;
                     }
                     if (this.Items[(int)polyline.Parent].EntID.SubItem2 != -1)
                     {
                        flag = !flag;
                     }
                     if (flag)
                     {
                        if (!toRemove.ContainsKey(entry.OutlineIndex))
                        {
                           toRemove.Add(entry.OutlineIndex, null);
                        }
                        if (!toRemove.ContainsKey(i))
                        {
                           toRemove.Add(i, null);
                        }
                     }
                     else if (!toRemove.ContainsKey(entry.OutlineIndex) && !toRemove.ContainsKey(i))
                     {
                        toRemove.Add(i, null);
                     }
                  }
               }
            }

            if (dictionary.ContainsKey(endP))
            {
               value = dictionary[endP];
               for (index = 0; index < value.Count; ++index)
               {
                  EndpointRef entry2 = value[index];
                  if (entry2.OutlineIndex != i && Point3F.Match(startP, entry2.Point))
                  {
                     polyline = this.Outlines[entry2.OutlineIndex];
                     if (this.SegmentsLieOn(p1, polyline))
                     {
                        bool flag = this.Items[(int)p1.Parent].Shape.Direction == this.Items[(int)polyline.Parent].Shape.Direction;
                        if (this.Items[(int)p1.Parent].EntID.SubItem2 != -1)
                        {
                           flag = !flag;
                        }
                        if (this.Items[(int)polyline.Parent].EntID.SubItem2 != -1)
                        {
                           flag = !flag;
                        }
                        if (!flag)
                        {
                           if (!toRemove.ContainsKey(entry2.OutlineIndex))
                           {
                              toRemove.Add(entry2.OutlineIndex, null);
                           }
                           if (!toRemove.ContainsKey(i))
                           {
                              toRemove.Add(i, null);
                           }
                        }
                        else if (!toRemove.ContainsKey(entry2.OutlineIndex) && !toRemove.ContainsKey(i))
                        {
                           toRemove.Add(i, null);
                        }
                     }
                  }
               }
            }
         }

         for (int j = toRemove.Keys.Count - 1; j >= 0; --j)
         {
            int index2 = toRemove.Keys[j];
            this.Outlines.RemoveAt(index2);
         }

      }

      /// <summary>
      /// General pipeline: intersects every pair, open or closed, splits unflagged items, then
      /// keeps or suppresses by containment in flagged items according to mode. Returns true in
      /// every case.
      /// </summary>
      public bool BuildOutlines(char mode)
      {
         this.Outlines = new List<Polyline>();
         this.MergedPolylines = new List<Polyline>();
         this.FindAllIntersections();
         this.SplitUnflagged();
         this.FilterOutlinesByMode(mode);
         return true;
      }

      /// <summary>
      /// Splits every item, flagged or not, prunes by validity and shared edges, suppresses invalid
      /// unsplit items, then joins with a fixed 0.0001 tolerance rather than the size-scaled one.
      /// Returns true in every case.
      /// </summary>
      public bool BuildAndJoinOutlines()
      {
         this.Outlines = new List<Polyline>();
         this.MergedPolylines = new List<Polyline>();
         this.FindIntersections(true);
         this.SplitItems(true);
         this.PruneByConnectivity();

         for (int index = 0; index < this.Items.Count; ++index)
         {
            if (this.Items[index].Segments == null || this.Items[index].Segments.Count == 0)
            {
               if (!this.IsOutlineValid(this.Items[index].Shape, index))
               {
                  this.Items[index].Suppress = true;
               }
            }
         }

         if (this.Outlines.Count > 0)
         {
            // Outline IDs are set to their list positions before joining, so joined results can be
            // traced to the positions that RemovedByIndex reports.
            for (int index = 0; index < this.Outlines.Count; ++index)
            {
               this.Outlines[index].ID = index;
            }

            PolylineJoiner joiner = new PolylineJoiner(this.Outlines);
            if (joiner.JoinPolylines(0.0001))
            {
               List<Polyline> list = new List<Polyline>();
               for (int index = 0; index < this.Outlines.Count; ++index)
               {
                  if (!joiner.RemovedByIndex.ContainsKey(index))
                  {
                     list.Add(this.Outlines[index]);
                  }
               }
               this.Outlines = list;

               this.MergedPolylines.AddRange(joiner.UpdatedPolylines);
            }
         }
         return true;
      }

      private void FindAllIntersections()
      {
         this.FindIntersections(false);
      }

      /// <summary>
      /// Tests each unordered pair of items once, pairing i only with BSP neighbours whose index is
      /// greater. Crossings become split points on both items. Pairs that do not cross are checked
      /// for containment. With closedOnly set, any pair involving an open item is skipped.
      /// </summary>
      private void FindIntersections(bool closedOnly)
      {
         if (this.bspTree == null)
         {
            this.BuildBspTree();
         }
         Point3F min = Point3F.Undefined;
         Point3F max = Point3F.Undefined;
         double generalTolerance = ElroBexConfig.Defaults.GeneralTolerance;
         // The last item needs no outer pass, because every pair has already been met from its
         // lower index.
         for (int i = 0; i < this.Items.Count - 1; i++)
         {
            if (!closedOnly || this.Items[i].Shape.Closed)
            {
               min = this.minPoints[i];
               max = this.maxPoints[i];
               // The query box is the item's extent widened by the tolerance on every side, so
               // shapes that only touch at the edge of the box are still returned.
               BSPRegion bspregion = new BSPRegion(new Point2F(min.X - generalTolerance, min.Y - generalTolerance), new Point2F(max.X + generalTolerance, max.Y + generalTolerance));
               List<IBSPItem> nearItems = this.bspTree.GetNearItems(bspregion);
               if (nearItems != null)
               {
                  foreach (object obj in nearItems)
                  {
                     // The tag is the item index given to the region in BuildBspTree.
                     int num = ((BSPTaggedRegion<int>)obj).Tag;
                     if (num > i && (!closedOnly || this.Items[num].Shape.Closed))
                     {
                        Point2F[] intersections = Polyline.PolylineIntersections(this.Items[i].Shape, this.Items[num].Shape, ElroBexConfig.Defaults.GeneralTolerance);
                        if (intersections != null && intersections.Length != 0)
                        {
                           // Two closed shapes meeting at exactly one point are not split there;
                           // any other count, or any open shape, records split points on both
                           // items.
                           if (intersections.Length != 1 || !this.Items[i].Shape.Closed || !this.Items[num].Shape.Closed)
                           {
                              this.AddSplitPoints(i, intersections, num);
                              this.AddSplitPoints(num, intersections, i);
                           }
                        }
                        else if (this.Items[i].Shape.PolylineInsidePolyline(this.Items[num].Shape))
                        {
                           this.AddContainer(num, i);
                        }
                        else if (this.Items[num].Shape.PolylineInsidePolyline(this.Items[i].Shape))
                        {
                           this.AddContainer(i, num);
                        }
                     }
                  }
               }
            }
         }
      }

      /// <summary>
      /// Adds crossing points to an item's split list and records the other item in
      /// IntersectsItems. The other item is recorded even when every point was skipped. Items with
      /// fewer than two points get neither.
      /// </summary>
      private void AddSplitPoints(int itemIndex, Point2F[] points, int otherIndex)
      {
         Polyline source = this.Items[itemIndex].Shape;
         if (source.Points.Count < 2)
         {
            return;
         }
         double generalTolerance = ElroBexConfig.Defaults.GeneralTolerance;
         // Squared tolerance, so squared distances can be compared without a square root. A
         // tolerance of 0.001 gives 1e-6, and points within 0.001 of an end are skipped.
         double fixedTolerance = generalTolerance * generalTolerance;
         foreach (Point2F point2F in points)
         {
            // For open polylines, crossings at the first or last point are ignored, because
            // cutting there would produce no new piece. Closed polylines keep every point.
            if (!source.Closed)
            {
               Point3F first = source.Points[0].Point;
               if ((point2F.X - first.X) * (point2F.X - first.X) + (point2F.Y - first.Y) * (point2F.Y - first.Y) < fixedTolerance)
               {
                  continue;
               }
               Point3F last = source.Points[source.Points.Count - 1].Point;
               if ((point2F.X - last.X) * (point2F.X - last.X) + (point2F.Y - last.Y) * (point2F.Y - last.Y) < fixedTolerance)
               {
                  continue;
               }
            }
            this.Items[itemIndex].Intersections.Add(point2F);
         }
         if (this.Items[itemIndex].IntersectsItems == null)
         {
            this.Items[itemIndex].IntersectsItems = new Dictionary<int, object>();
         }
         if (!this.Items[itemIndex].IntersectsItems.ContainsKey(otherIndex))
         {
            this.Items[itemIndex].IntersectsItems.Add(otherIndex, null);
         }
      }

      /// <summary>
      /// Records containerIndex in InsideItems of itemIndex at most once; the dictionary is created
      /// on first use.
      /// </summary>
      private void AddContainer(int itemIndex, int containerIndex)
      {
         if (this.Items[itemIndex].InsideItems == null)
         {
            this.Items[itemIndex].InsideItems = new Dictionary<int, object>();
         }
         if (!this.Items[itemIndex].InsideItems.ContainsKey(containerIndex))
         {
            this.Items[itemIndex].InsideItems.Add(containerIndex, null);
         }
      }

      private void SplitUnflagged()
      {
         this.SplitItems(false);
      }

      /// <summary>
      /// Cuts each eligible item at its recorded intersection points and tags every piece with its
      /// item index in Parent. Pieces are appended to the item's existing Segments list.
      /// </summary>
      private void SplitItems(bool includeFlagged)
      {
         for (int i = 0; i < this.Items.Count; i++)
         {
            if (includeFlagged || !this.Items[i].Immutable)
            {
               Polyline[] array = this.Use3DSplit ? 
                   this.Items[i].Shape.SplitAtPoints3D(this.Items[i].Intersections.ToArray(), ElroBexConfig.Defaults.GeneralTolerance) : 
                   this.Items[i].Shape.SplitAtPoints(this.Items[i].Intersections.ToArray(), ElroBexConfig.Defaults.GeneralTolerance);
               if (array != null && array.Length != 0)
               {
                  // This assumes Segments already holds a list. The pieces are appended, so
                  // splitting twice without clearing it would duplicate them.
                  this.Items[i].Segments.AddRange(array);
                  foreach (Polyline polyline in array)
                  {
                     if (this.KeepSourceIds)
                     {
                        polyline.ID = this.Items[i].Shape.ID;
                     }
                     polyline.Parent = i;
                  }
               }
            }
         }
      }

      /// <summary>
      /// Adds each split piece to Outlines only if it is not nested inside a different entity's
      /// outer boundary, unless a hole of that same entity also contains it. A hole piece must also
      /// lie inside its own outer curve and in no hole of its own group. An outer piece must lie in
      /// no hole of its own group.
      /// </summary>
      protected virtual void KeepOutermostOutlines()
      {
         for (int i = 0; i < this.Items.Count; i++)
         {
            if (this.Items[i].Segments != null && this.Items[i].Segments.Count != 0)
            {
               for (int j = 0; j < this.Items[i].Segments.Count; j++)
               {
                  Polyline part = this.Items[i].Segments[j];
                  bool flag = true;
                  // A hole item is one whose SubItem2 is not -1.
                  bool flag2 = this.Items[i].EntID.SubItem2 != -1;
                  Dictionary<EntityIdentifier, object> dictionary = new Dictionary<EntityIdentifier, object>();
                  Dictionary<EntityIdentifier, object> dictionary2 = new Dictionary<EntityIdentifier, object>();
                  for (int k = 0; k < this.Items.Count; k++)
                  {
                     // With OnlySplitContainers set, only items whose Segments list is non-empty
                     // can count as containers.
                     if (i != k && (!this.OnlySplitContainers || (this.Items[k].Segments != null && this.Items[k].Segments.Count != 0)))
                     {
                        if (this.Items[k].Shape.PolylineInsidePolyline(part))
                        {
                           if (this.Items[k].EntID.SubItem2 == -1)
                           {
                              if (!dictionary.ContainsKey(this.Items[k].EntID))
                              {
                                 dictionary.Add(this.Items[k].EntID, null);
                              }
                           }
                           else
                           {
                              // Hole containers are filed under their group ID with SubItem2 set
                              // to -1. That key equals the group's outer-curve key, so the two can
                              // be matched.
                              EntityIdentifier id = this.Items[k].EntID;
                              id.SubItem2 = -1;
                              if (!dictionary2.ContainsKey(id))
                              {
                                 dictionary2.Add(id, null);
                              }
                           }
                        }
                     }
                  }
                  foreach (EntityIdentifier id2 in dictionary.Keys)
                  {
                     // Containers from the piece's own entity and shape group are ignored. Any
                     // other outer container counts against the piece unless that container's hole
                     // also contains it, which places the piece inside the hole.
                     if (id2.EntityID != this.Items[i].EntID.EntityID || id2.SubItem1 != this.Items[i].EntID.SubItem1)
                     {
                        if (!dictionary2.ContainsKey(id2))
                        {
                           flag = false;
                        }
                     }
                  }
                  if (flag2)
                  {
                     EntityIdentifier id3 = this.Items[i].EntID;
                     id3.SubItem2 = -1;
                     if (!dictionary.ContainsKey(id3))
                     {
                        flag = false;
                     }
                     if (dictionary2.ContainsKey(id3))
                     {
                        flag = false;
                     }
                  }
                  else if (dictionary2.ContainsKey(this.Items[i].EntID))
                  {
                     flag = false;
                  }
                  if (flag)
                  {
                     this.Outlines.Add(part);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Same containment rules as KeepOutermostOutlines, applied to one outline. Its Parent must
      /// be an index into Items. Returns false when the outline is nested inside another shape's
      /// solid area.
      /// </summary>
      protected bool IsOutermostOutline(int outlineIndex)
      {
         Polyline polyline = this.Outlines[outlineIndex];
         int num = (int)polyline.Parent;
         bool flag = true;
         bool flag2 = this.Items[num].EntID.SubItem2 != -1;
         Dictionary<EntityIdentifier, object> dictionary = new Dictionary<EntityIdentifier, object>();
         Dictionary<EntityIdentifier, object> dictionary2 = new Dictionary<EntityIdentifier, object>();
         for (int i = 0; i < this.Items.Count; i++)
         {
            if (num != i && (!this.OnlySplitContainers || (this.Items[i].Segments != null && this.Items[i].Segments.Count != 0)))
            {
               if (this.Items[i].Shape.PolylineInsidePolyline(polyline))
               {
                  if (this.Items[i].EntID.SubItem2 == -1)
                  {
                     if (!dictionary.ContainsKey(this.Items[i].EntID))
                     {
                        dictionary.Add(this.Items[i].EntID, null);
                     }
                  }
                  else
                  {
                     EntityIdentifier entityIdentifier = this.Items[i].EntID;
                     entityIdentifier.SubItem2 = -1;
                     if (!dictionary2.ContainsKey(entityIdentifier))
                     {
                        dictionary2.Add(entityIdentifier, null);
                     }
                  }
               }
            }
         }
         foreach (EntityIdentifier entityIdentifier2 in dictionary.Keys)
         {
            if (entityIdentifier2.EntityID != this.Items[num].EntID.EntityID || entityIdentifier2.SubItem1 != this.Items[num].EntID.SubItem1)
            {
               if (!dictionary2.ContainsKey(entityIdentifier2))
               {
                  flag = false;
               }
            }
         }
         if (flag2)
         {
            EntityIdentifier entityIdentifier3 = this.Items[num].EntID;
            entityIdentifier3.SubItem2 = -1;
            if (!dictionary.ContainsKey(entityIdentifier3))
            {
               flag = false;
            }
            if (dictionary2.ContainsKey(entityIdentifier3))
            {
               flag = false;
            }
         }
         else if (dictionary2.ContainsKey(this.Items[num].EntID))
         {
            flag = false;
         }
         return flag;
      }

      /// <summary>
      /// Judges each unflagged item, or each of its pieces, against the flagged items that contain
      /// it. Unsplit items failing the test are suppressed, and pieces passing it are added to
      /// Outlines. With mode 'o' the test is inverted; any other character keeps it as computed.
      /// </summary>
      protected virtual void FilterOutlinesByMode(char mode)
      {
         for (int i = 0; i < this.Items.Count; i++)
         {
            if (!this.Items[i].Immutable)
            {
               List<Polyline> list = null;
               if (this.Items[i].Segments == null || this.Items[i].Segments.Count == 0)
               {
                  list = new List<Polyline>();
                  list.Add(this.Items[i].Shape);
               }
               else
               {
                  list = this.Items[i].Segments;
               }
               foreach (Polyline polyline in list)
               {
                  // Starts as kept, so a piece inside no flagged item passes when mode is not 'o'.
                  bool flag = true;
                  Dictionary<EntityIdentifier, object> dictionary = new Dictionary<EntityIdentifier, object>();
                  Dictionary<EntityIdentifier, object> dictionary2 = new Dictionary<EntityIdentifier, object>();
                  for (int j = 0; j < this.Items.Count; j++)
                  {
                     // Only flagged items (Immutable) act as containers here. An item never tests
                     // against itself.
                     if (i != j && this.Items[j].Immutable && this.Items[j].Shape.PolylineInsidePolyline(polyline))
                     {
                        if (this.Items[j].EntID.SubItem2 == -1)
                        {
                           dictionary.Add(this.Items[j].EntID, null);
                        }
                        else
                        {
                           EntityIdentifier id = this.Items[j].EntID;
                           id.SubItem2 = -1;
                           if (!dictionary2.ContainsKey(id))
                           {
                              dictionary2.Add(id, null);
                           }
                        }
                     }
                  }
                  // Each outer container resets the flag, then sets it again if the container
                  // belongs to another entity and one of that container's holes also holds the
                  // piece. With a single container A, a piece in A's hole stays kept, and one in
                  // A's solid area does not.
                  foreach (EntityIdentifier id2 in dictionary.Keys)
                  {
                     flag = false;
                     if (id2.EntityID != this.Items[i].EntID.EntityID || id2.SubItem1 != this.Items[i].EntID.SubItem1)
                     {
                        if (dictionary2.ContainsKey(id2))
                        {
                           flag = true;
                        }
                     }
                  }
                  if (mode == 'o')
                  {
                     flag = !flag;
                  }
                  // An unsplit item is only marked through Suppress. Pieces of a split item are
                  // added to Outlines when kept.
                  if (this.Items[i].Segments == null || this.Items[i].Segments.Count == 0)
                  {
                     if (!flag)
                     {
                        this.Items[i].Suppress = true;
                     }
                  }
                  else if (flag)
                  {
                     this.Outlines.Add(polyline);
                  }
               }
            }
         }
      }

      /// <summary>
      /// Decides whether an outline of the given item is valid. Containers come from the item's
      /// recorded InsideItems and from the items it crosses that contain the outline. Holes are
      /// filed under their group key as in the other checks. Unsplit items that fail are also
      /// suppressed.
      /// </summary>
      protected bool IsOutlineValid(Polyline outline, int itemIndex)
      {
         bool flag = true;
         Dictionary<EntityIdentifier, int> dictionary = new Dictionary<EntityIdentifier, int>();
         Dictionary<EntityIdentifier, int> dictionary2 = new Dictionary<EntityIdentifier, int>();
         if (this.Items[itemIndex].InsideItems != null)
         {
            foreach (int num in this.Items[itemIndex].InsideItems.Keys)
            {
               if (this.Items[num].EntID.SubItem2 == -1)
               {
                  dictionary.Add(this.Items[num].EntID, num);
               }
               else
               {
                  EntityIdentifier id = this.Items[num].EntID;
                  id.SubItem2 = -1;
                  if (!dictionary2.ContainsKey(id))
                  {
                     dictionary2.Add(id, num);
                  }
               }
            }
         }
         if (this.Items[itemIndex].IntersectsItems != null)
         {
            foreach (int num2 in this.Items[itemIndex].IntersectsItems.Keys)
            {
               if (itemIndex != num2 && this.Items[num2].Shape.PolylineInsidePolyline(outline))
               {
                  if (this.Items[num2].EntID.SubItem2 == -1)
                  {
                     dictionary.Add(this.Items[num2].EntID, num2);
                  }
                  else
                  {
                     EntityIdentifier id2 = this.Items[num2].EntID;
                     id2.SubItem2 = -1;
                     if (!dictionary2.ContainsKey(id2))
                     {
                        dictionary2.Add(id2, num2);
                     }
                  }
               }
            }
         }
         // For a flagged item the result starts false. It becomes true when some outer container
         // is an unflagged item and none of that container's holes also contains the outline.
         if (this.Items[itemIndex].Immutable)
         {
            flag = !flag;
            if (dictionary.Count > 0)
            {
               flag = false;
            }
            foreach (EntityIdentifier key in dictionary.Keys)
            {
               int num3 = dictionary[key];
               if (!this.Items[num3].Immutable && !dictionary2.ContainsKey(key))
               {
                  flag = true;
               }
            }
         }
         else
         {
            // For an unflagged item the result starts true and is reset for each outer container.
            // It ends true if that container is from the same entity and shape group, or if one of
            // its holes also contains the outline.
            foreach (EntityIdentifier key in dictionary.Keys)
            {
               flag = false;
               if (key.EntityID == this.Items[itemIndex].EntID.EntityID && key.SubItem1 == this.Items[itemIndex].EntID.SubItem1)
               {
                  flag = true;
               }
               else if (dictionary2.ContainsKey(key))
               {
                  flag = true;
               }
            }
         }
         // Marking Suppress applies only to items that were not split. Split pieces are judged
         // by the return value.
         if (this.Items[itemIndex].Segments == null || this.Items[itemIndex].Segments.Count == 0)
         {
            if (!flag)
            {
               this.Items[itemIndex].Suppress = true;
            }
         }
         return flag;
      }

      /// <summary>
      /// Uses the same test as FilterOutlinesByMode, but the containers are items whose flag
      /// differs from the judged item's. For flagged items the result is inverted, so nesting
      /// inside an unflagged shape is what keeps them. Failing unsplit items are suppressed, and
      /// passing pieces go to Outlines.
      /// </summary>
      protected virtual void KeepOppositeKindOutlines()
      {
         for (int i = 0; i < this.Items.Count; i++)
         {
             List<Polyline> list = null;
             if (this.Items[i].Segments == null || this.Items[i].Segments.Count == 0)
             {
                 list = new List<Polyline>();
                 list.Add(this.Items[i].Shape);
             }
             else
             {
                 list = this.Items[i].Segments;
             }
             foreach (Polyline polyline in list)
             {
                 bool flag = true;
                 Dictionary<EntityIdentifier, object> dictionary = new Dictionary<EntityIdentifier, object>();
                 Dictionary<EntityIdentifier, object> dictionary2 = new Dictionary<EntityIdentifier, object>();
                 for (int j = 0; j < this.Items.Count; j++)
                 {
                     // Containers are taken only from items whose Immutable setting differs from
                     // this item's.
                     if (i != j && this.Items[i].Immutable != this.Items[j].Immutable)
                     {
                         if (this.Items[j].Shape.PolylineInsidePolyline(polyline))
                         {
                             if (this.Items[j].EntID.SubItem2 == -1)
                             {
                                 dictionary.Add(this.Items[j].EntID, null);
                             }
                             else
                             {
                                 EntityIdentifier id = this.Items[j].EntID;
                                 id.SubItem2 = -1;
                                 if (!dictionary2.ContainsKey(id))
                                 {
                                     dictionary2.Add(id, null);
                                 }
                             }
                         }
                     }
                 }
                 foreach (EntityIdentifier id2 in dictionary.Keys)
                 {
                     flag = false;
                     if (id2.EntityID != this.Items[i].EntID.EntityID || id2.SubItem1 != this.Items[i].EntID.SubItem1)
                     {
                         if (dictionary2.ContainsKey(id2))
                         {
                             flag = true;
                         }
                     }
                 }
                 if (this.Items[i].Immutable)
                 {
                     flag = !flag;
                 }
                 if (this.Items[i].Segments == null || this.Items[i].Segments.Count == 0)
                 {
                     if (!flag)
                     {
                         this.Items[i].Suppress = true;
                     }
                 }
                 else if (flag)
                 {
                     this.Outlines.Add(polyline);
                 }
             }
         }
      }

      /// <summary>
      /// Suppresses each unsplit item that lies inside another entity's outer boundary without also
      /// lying in one of that entity's holes. A hole item is also suppressed when its own outer
      /// curve does not contain it. An outer item is also suppressed when a hole of its own group
      /// contains it. Split items are left unchanged.
      /// </summary>
      protected void MarkInvalidItems()
      {
         for (int i = 0; i < this.Items.Count; i++)
         {
            if (this.Items[i].Segments == null || this.Items[i].Segments.Count == 0)
            {
               bool flag = true;
               bool flag2 = this.Items[i].EntID.SubItem2 != -1;
               Dictionary<EntityIdentifier, object> dictionary = new Dictionary<EntityIdentifier, object>();
               Dictionary<EntityIdentifier, object> dictionary2 = new Dictionary<EntityIdentifier, object>();
               for (int j = 0; j < this.Items.Count; j++)
               {
                  if (i != j && this.Items[j].Shape.PolylineInsidePolyline(this.Items[i].Shape))
                  {
                     if (this.Items[j].EntID.SubItem2 == -1)
                     {
                        if (!dictionary.ContainsKey(this.Items[j].EntID))
                        {
                           dictionary.Add(this.Items[j].EntID, null);
                        }
                     }
                     else
                     {
                        EntityIdentifier id = this.Items[j].EntID;
                        id.SubItem2 = -1;
                        if (!dictionary2.ContainsKey(id))
                        {
                           dictionary2.Add(id, null);
                        }
                     }
                  }
               }
               foreach (EntityIdentifier id2 in dictionary.Keys)
               {
                  if (id2.EntityID != this.Items[i].EntID.EntityID || id2.SubItem1 != this.Items[i].EntID.SubItem1)
                  {
                     if (!dictionary2.ContainsKey(id2))
                     {
                        flag = false;
                     }
                  }
               }
               if (flag2)
               {
                  EntityIdentifier id3 = this.Items[i].EntID;
                  id3.SubItem2 = -1;
                  if (!dictionary.ContainsKey(id3))
                  {
                     flag = false;
                  }
               }
               else if (dictionary2.ContainsKey(this.Items[i].EntID))
               {
                  flag = false;
               }
               if (!flag)
               {
                  this.Items[i].Suppress = true;
               }
            }
         }
      }

      /// <summary>
      /// Builds the spatial index over the overall bounds, adding one region per item tagged with
      /// its index. GetBounds fills minPoints and maxPoints first, so the per-item boxes below are
      /// ready.
      /// </summary>
      private void BuildBspTree()
      {
         Point3F point = Point3F.Undefined;
         Point3F point2 = Point3F.Undefined;
         this.GetBounds(ref point, ref point2);
         BSPNode bspnode = new BSPNode(point, point2);
         for (int i = 0; i < this.Items.Count; i++)
         {
            point = this.minPoints[i];
            point2 = this.maxPoints[i];
            BSPTaggedRegion<int> bsptaggedRegion = new BSPTaggedRegion<int>(point, point2, i);
            bspnode.AddItem(bsptaggedRegion);
         }
         this.bspTree = bspnode;
      }

      /// <summary>
      /// Caches each item's extrema by index; items added after this runs have no entry here.
      /// </summary>
      private void ComputeExtents()
      {
         this.minPoints = new Point3F[this.Items.Count];
         this.maxPoints = new Point3F[this.Items.Count];
         for (int i = 0; i < this.Items.Count; i++)
         {
            PolylineItem item = this.Items[i];
            Point3F min = Point3F.Undefined;
            Point3F max = Point3F.Undefined;
            item.Shape.GetExtrema(ref min, ref max);
            this.minPoints[i] = min;
            this.maxPoints[i] = max;
         }
      }

      /// <summary>
      /// Merges the cached per-item boxes into one box over all items. With no items, both corners
      /// stay Point3F.Undefined.
      /// </summary>
      public void GetBounds(ref Point3F min, ref Point3F max)
      {
         if (this.minPoints == null || this.maxPoints == null)
         {
            this.ComputeExtents();
         }
         min = Point3F.Undefined;
         max = Point3F.Undefined;
         bool flag = true;
         for (int i = 0; i < this.Items.Count; i++)
         {
            Point3F point3F = this.minPoints[i];
            Point3F point3F2 = this.maxPoints[i];
            // The first item sets both corners, so Undefined never takes part in a Min or Max.
            if (flag)
            {
               min = point3F;
               max = point3F2;
               flag = false;
            }
            else
            {
               min.X = Math.Min(min.X, point3F.X);
               min.Y = Math.Min(min.Y, point3F.Y);
               min.Z = Math.Min(min.Z, point3F.Z);
               max.X = Math.Max(max.X, point3F2.X);
               max.Y = Math.Max(max.Y, point3F2.Y);
               max.Z = Math.Max(max.Z, point3F2.Z);
            }
         }
      }

      /// <summary>
      /// Fills a polyline map from two sources. Source 0 holds unsuppressed items with no
      /// intersection points, indexed into Items. Source 1 holds joined polylines, indexed into
      /// MergedPolylines.
      /// </summary>
      protected void BuildOutlineMap()
      {
         var pmap = new PolylineMap<PolylineTag>();
         for (int index = 0; index < this.Items.Count; index++)
         {
            var item = this.Items[index];
            if (!item.Suppress)
            {
               if (item.Intersections == null || item.Intersections.Count == 0)
               {
                  pmap.AddPolyline(item.Shape, new PolylineTag(0, index));
               }
            }
         }
         for (int index = 0; index < this.MergedPolylines.Count; index++)
         {
            pmap.AddPolyline(this.MergedPolylines[index], new PolylineTag(1, index));
         }
      }

      /// <summary>
      /// One map entry: the snapped end point of an outline and its position in Outlines, filed
      /// under the snapped start point.
      /// </summary>
      private struct EndpointRef
      {
         public Point3F Point;
         public int OutlineIndex;

         public EndpointRef(Point3F point, int outlineIndex)
         {
            this.Point = point;
            this.OutlineIndex = outlineIndex;
         }
      }

      /// <summary>
      /// Tags a map entry with where it came from (0 for Items, 1 for MergedPolylines) and its
      /// index in that list.
      /// </summary>
      private class PolylineTag
      {
         public int Index;

         public int Source;

         public PolylineTag(int source, int index)
         {
            this.Source = source;
            this.Index = index;
         }
      }
   }
}
