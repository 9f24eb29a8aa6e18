/*
 * Joins open polylines whose endpoints lie within a tolerance of each other into longer polylines,
 * and closes a polyline when its own two ends meet. JoinPolylines drives the run. BuildEndpoints
 * records each polyline's start and end in a flat array, where endpoint e belongs to polyline e >>
 * 1 and an even e is the start. FindNeighbours uses a BSP tree to find endpoint pairs within
 * JoinTolerance, and BuildJoinTree takes the pairs sorted by GetSortedPairs so each endpoint is
 * used at most once. JoinNodes then merges each pair into a copy of one polyline, and RelabelNode
 * redirects later pairs that referred to the absorbed ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroBex;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
namespace PolylineJoining
{
    /// <summary>
    /// The list passed to the constructor is the same object held in Polylines, and JoinNodes
    /// writes merged copies into it.
    /// </summary>
    internal class PolylineJoiner
    {
        /// <summary>
        /// Marks which end of a polyline a node stands for; an even endpoint index maps to Start
        /// and an odd one to End.
        /// </summary>
        [Flags]
        private enum EndKind
        {
            Start = 1,
            End = 2
        }

        /// <summary>
        /// One endpoint in a join pair. BuildJoinTree makes each root hold the lower-indexed
        /// endpoint, with a single child for the endpoint it is paired with.
        /// </summary>
        private class JoinNode
        {
            public JoinNode Parent;

            /// <summary>
            /// Index into Polylines. RelabelNode may move it to the polyline that absorbed this
            /// end, and JoinNodes sets it to -1 once the node has been used.
            /// </summary>
            public int PolylineIndex;

            public EndKind Kind;

            /// <summary>
            /// Distance to the paired endpoint. Roots are built with 0 and the child carries the
            /// pair's length; JoinNodes compares the child's gap with Epsilon to decide whether the
            /// two touching points merge into one.
            /// </summary>
            public double Gap;

            public Point3F Point = Point3F.Undefined;

            public List<JoinNode> Children = null;

            public JoinNode(JoinNode pw, int oIndex, EndKind tType, double dist, Point3F p)
            {
                this.Parent = pw;
                this.PolylineIndex = oIndex;
                this.Kind = tType;
                this.Gap = dist;
                this.Point = p;
            }

            /// <summary>
            /// Depth-first, pre-order search of this node and its subtree for the given polyline
            /// index and end; returns the first match or null.
            /// </summary>
            public JoinNode FindDescendant(int oIndex, EndKind tType)
            {
                if (this.PolylineIndex == oIndex && this.Kind == tType)
                {
                    return this;
                }
                if (this.Children == null)
                {
                    return null;
                }
                foreach (JoinNode allItem in this.Children)
                {
                    JoinNode found = allItem.FindDescendant(oIndex, tType);
                    if (found != null)
                    {
                        return found;
                    }
                }
                return null;
            }

            /// <summary>
            /// Creates the list on first use and sets the child's Parent, so the link is kept in
            /// both directions.
            /// </summary>
            public void AddChild(JoinNode iw)
            {
                if (this.Children == null)
                {
                    this.Children = new List<JoinNode>();
                }
                this.Children.Add(iw);
                iw.Parent = this;
            }

            /// <summary>
            /// Clears the child's Parent; does nothing when this node has no child list yet.
            /// </summary>
            public void RemoveChild(JoinNode iw)
            {
                if (this.Children != null)
                {
                    this.Children.Remove(iw);
                    iw.Parent = null;
                }
            }
        }

        /// <summary>
        /// A polyline end stored in the BSP tree; Position is already in world space when the
        /// polyline has a transform.
        /// </summary>
        private class EndpointItem : IBSPItem
        {
            public Point3F Position;

            /// <summary>
            /// Endpoints within JoinTolerance that have a higher index in the endpoints array, so
            /// each close pair is listed once; null when there are none.
            /// </summary>
            public List<NeighbourRef> Neighbours;

            public EndpointItem(Point3F p)
            {
                this.Position = p;
                this.Neighbours = null;
            }

            public bool IsInside(Rect2F rect)
            {
                // Containment is tested with BSPNode.Tolerance rather than exactly.
                return rect.PointInside(this.Position, BSPNode.Tolerance);
            }

            public bool RegionInside(Rect2F rect)
            {
                return false;
            }
        }

        /// <summary>
        /// A close endpoint, given by its index in the endpoints array together with its
        /// straight-line distance.
        /// </summary>
        private struct NeighbourRef
        {
            public int Index;

            public double Distance;

            public NeighbourRef(int i, double d)
            {
                this.Index = i;
                this.Distance = d;
            }
        }

        /// <summary>
        /// Two endpoint indices with their distance. The constructor orders them so First is never
        /// greater than Second, e.g. (9, 4) is stored as First 4, Second 9.
        /// </summary>
        private struct EndpointPair
        {
            public int First;

            public int Second;

            public double Length;

            /// <summary>
            /// Sum of both polylines' perimeters, used by the comparer as a tie-break; -1 means not
            /// yet computed.
            /// </summary>
            public double PerimeterSum;

            public EndpointPair(int a, int b, double d)
            {
                if (a < b)
                {
                    this.First = a;
                    this.Second = b;
                }
                else
                {
                    this.First = b;
                    this.Second = a;
                }
                this.Length = d;
                this.PerimeterSum = -1.0;
            }
        }

        /// <summary>
        /// Orders candidate pairs so that BuildJoinTree, which takes pairs greedily, tries the
        /// preferred ones first.
        /// </summary>
        private class EndpointPairComparer : IComparer<EndpointPair>
        {
            private List<Polyline> polylines;

            /// <summary>
            /// Perimeters by polyline index, so each polyline's GetPerimeter runs at most once per
            /// sort.
            /// </summary>
            private Dictionary<int, double> perimeterCache;

            public EndpointPairComparer(List<Polyline> polys)
            {
                this.polylines = polys;
                this.perimeterCache = new Dictionary<int, double>();
            }

            /// <summary>
            /// Pairs whose Second is 0 sort after all others. Lengths further apart than ten times
            /// GeneralTolerance sort shortest first, e.g. 0.2 before 0.5. Otherwise the pair whose
            /// two polylines have the larger total perimeter comes first, and equal sums fall back
            /// to First and then Second.
            /// </summary>
            public int Compare(EndpointPair a, EndpointPair b)
            {
                if (a.Second == 0 && b.Second == 0)
                {
                    return 0;
                }
                if (a.Second == 0)
                {
                    return 1;
                }
                if (b.Second == 0)
                {
                    return -1;
                }
                if (Math.Abs(a.Length - b.Length) > ElroBexConfig.Defaults.GeneralTolerance * 10f)
                {
                    if (a.Length < b.Length)
                    {
                        return -1;
                    }
                    if (a.Length > b.Length)
                    {
                        return 1;
                    }
                }
                if (a.PerimeterSum < 0.0)
                {
                    // Endpoint index >> 1 gives the polyline index, e.g. endpoint 7 belongs to
                    // polyline 3.
                    a.PerimeterSum = this.GetPerimeter(a.First >> 1) + this.GetPerimeter(a.Second >> 1);
                }
                if (b.PerimeterSum < 0.0)
                {
                    b.PerimeterSum = this.GetPerimeter(b.First >> 1) + this.GetPerimeter(b.Second >> 1);
                }
                if (a.PerimeterSum == b.PerimeterSum)
                {
                    if (a.First == b.First)
                    {
                        return a.Second.CompareTo(b.Second);
                    }
                    return a.First.CompareTo(b.First);
                }
                // Negated so larger perimeter sums sort first, e.g. a sum of 30 before 12.
                return -a.PerimeterSum.CompareTo(b.PerimeterSum);
            }

            private double GetPerimeter(int i1)
            {
                if (this.perimeterCache.ContainsKey(i1))
                {
                    return this.perimeterCache[i1];
                }
                double perimeter = this.polylines[i1].GetPerimeter();
                this.perimeterCache.Add(i1, perimeter);
                return perimeter;
            }
        }

        /// <summary>
        /// The input list. JoinNodes overwrites an entry with the merged copy at the surviving
        /// index, while absorbed entries stay in place and are listed in RemovedByIndex.
        /// </summary>
        public List<Polyline> Polylines;

        /// <summary>
        /// Merged polylines, one per index in ReplacedByIndex, filled at the end of JoinPolylines
        /// after Update has been called on each.
        /// </summary>
        public List<Polyline> UpdatedPolylines;

        /// <summary>
        /// Every polyline in RemovedByIndex: originals replaced by a merged copy, polylines
        /// absorbed into another, and leftovers with fewer than two points or two points closer
        /// than Epsilon.
        /// </summary>
        public List<Polyline> DiscardedPolylines;

        /// <summary>
        /// Maps a polyline index to the instance taken out of the result. A surviving index appears
        /// here too, holding its pre-join original, so the degenerate check in JoinPolylines skips
        /// it.
        /// </summary>
        public Hashtable RemovedByIndex;

        /// <summary>
        /// Maps a polyline index to the merged polyline now stored there; the index is dropped
        /// again if that polyline is later absorbed into another.
        /// </summary>
        public Hashtable ReplacedByIndex;

        public double JoinTolerance;

        /// <summary>
        /// Distance below which two points count as the same; JoinPolylines sets it to 0.0001.
        /// </summary>
        public double Epsilon;

        /// <summary>
        /// Roots created by BuildJoinTree in sorted pair order, which is also the order in which
        /// JoinPolylines joins them.
        /// </summary>
        private List<JoinNode> rootNodes;

        private BSPNode bspTree;

        /// <summary>
        /// Two slots per polyline: 2i holds the start and 2i + 1 the end of polyline i. A slot is
        /// null when that end cannot be joined, and BuildJoinTree nulls both slots of a pair once
        /// it uses them.
        /// </summary>
        private EndpointItem[] endpoints;

        public PolylineJoiner(List<Polyline> tosort)
        {
            this.Polylines = tosort;
            this.UpdatedPolylines = new List<Polyline>();
            this.DiscardedPolylines = new List<Polyline>();
            this.rootNodes = new List<JoinNode>();
            this.RemovedByIndex = new Hashtable();
            this.ReplacedByIndex = new Hashtable();
        }

        /// <summary>
        /// Returns true if at least one join or closing took place. Merged polylines are updated
        /// only after all joins, so each is updated once. RemovedByIndex is copied into
        /// DiscardedPolylines last, so the degenerate polylines found just before are included.
        /// </summary>
        public bool JoinPolylines(double a)
        {
            this.JoinTolerance = a;
            this.Epsilon = 0.0001;
            this.BuildJoinTree();
            bool result = false;
            foreach (JoinNode allPolyW in this.rootNodes)
            {
                // Each root has exactly one child, its paired end.
                if (allPolyW.PolylineIndex >= 0 && allPolyW.Children != null && allPolyW.Children.Count > 0 && this.JoinNodes(allPolyW, allPolyW.Children[0]))
                {
                    result = true;
                }
            }
            foreach (int key in this.ReplacedByIndex.Keys)
            {
                this.Polylines[key].Update();
                this.UpdatedPolylines.Add(this.Polylines[key]);
            }
            // Indices already in RemovedByIndex, including every index that received a merged
            // copy, are not checked again.
            for (int i = 0; i < this.Polylines.Count; i++)
            {
                if (!this.RemovedByIndex.ContainsKey(i))
                {
                    Polyline polyline = this.Polylines[i];
                    if (polyline.Points.Count < 2)
                    {
                        this.RemovedByIndex.Add(i, polyline);
                    }
                    else if (polyline.Points.Count == 2 && Point3F.Distance(polyline.Points[0].Point, polyline.Points[1].Point) < this.Epsilon)
                    {
                        this.RemovedByIndex.Add(i, polyline);
                    }
                }
            }
            foreach (Polyline value in this.RemovedByIndex.Values)
            {
                this.DiscardedPolylines.Add(value);
            }
            return result;
        }

        /// <summary>
        /// Fills endpoints from each polyline's first and last point. Points are moved by the
        /// polyline's transform when it is not identity, so ends of differently transformed
        /// polylines are compared in one space.
        /// </summary>
        private void BuildEndpoints()
        {
            this.endpoints = new EndpointItem[this.Polylines.Count * 2];
            for (int i = 0; i < this.Polylines.Count; i++)
            {
                Polyline polyline = this.Polylines[i];
                bool flag = polyline.Transform.IsIdentity();
                // Closed polylines and those with fewer than two points have no free ends to join.
                if (polyline.Closed || polyline.Points.Count < 2)
                {
                    this.endpoints[i * 2] = null;
                    this.endpoints[i * 2 + 1] = null;
                }
                else
                {
                    Point3F point3F = polyline.Points[0].Point;
                    Point3F point3F2 = polyline.Points[polyline.Points.Count - 1].Point;
                    if (!flag)
                    {
                        point3F *= polyline.Transform;
                        point3F2 *= polyline.Transform;
                    }
                    // A two-point polyline shorter than Epsilon is treated as a single point, so
                    // its ends are left unjoined.
                    if (polyline.Points.Count == 2 && Point3F.Distance(point3F, point3F2) < this.Epsilon)
                    {
                        this.endpoints[i * 2] = null;
                        this.endpoints[i * 2 + 1] = null;
                    }
                    else
                    {
                        this.endpoints[i * 2] = new EndpointItem(point3F);
                        this.endpoints[i * 2 + 1] = new EndpointItem(point3F2);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the tree over the X/Y bounding box of all non-null endpoints, padded by Epsilon
        /// on every side, and tags each item with its endpoint index for FindNeighbours.
        /// </summary>
        private void BuildBspTree()
        {
            Point2F min = Point2F.Undefined;
            Point2F max = Point2F.Undefined;
            for (int i = 0; i < this.endpoints.Length; i++)
            {
                if (this.endpoints[i] != null)
                {
                    Point3F position = this.endpoints[i].Position;
                    if (min.IsUndefined || max.IsUndefined)
                    {
                        min = position;
                        max = position;
                    }
                    else
                    {
                        if (position.X < min.X)
                        {
                            min.X = position.X;
                        }
                        if (position.Y < min.Y)
                        {
                            min.Y = position.Y;
                        }
                        if (position.X > max.X)
                        {
                            max.X = position.X;
                        }
                        if (position.Y > max.Y)
                        {
                            max.Y = position.Y;
                        }
                    }
                }
            }
            double num = this.Epsilon;
            min += new Point2F(0.0 - num, 0.0 - num);
            max += new Point2F(num, num);
            this.bspTree = new BSPNode(min, max);
            for (int j = 0; j < this.endpoints.Length; j++)
            {
                if (this.endpoints[j] != null)
                {
                    this.bspTree.AddItem(new BSPTaggedItem<int>(this.endpoints[j], j));
                }
            }
        }

        /// <summary>
        /// For each endpoint the BSP tree supplies nearby candidates. The tree works in X and Y
        /// only, so each candidate is kept only after a full 3D distance check.
        /// </summary>
        private void FindNeighbours()
        {
            this.BuildBspTree();
            for (int i = 0; i < this.endpoints.Length; i++)
            {
                if (this.endpoints[i] != null)
                {
                    Point3F position = this.endpoints[i].Position;
                    List<IBSPItem> nearItems = this.bspTree.GetNearItems(position, this.JoinTolerance);
                    List<NeighbourRef> list = this.endpoints[i].Neighbours;
                    if (list == null)
                    {
                        list = new List<NeighbourRef>();
                    }
                    foreach (IBSPItem item in nearItems)
                    {
                        int tag = ((BSPTaggedItem<int>)item).Tag;
                        // The check tag > i records each pair once, from its lower index. The ends
                        // of one polyline may pair only when it has more than two points, which
                        // later closes it; a single segment's endpoints 4 and 5 are never paired.
                        if (tag > i && this.endpoints[tag] != null && (i >> 1 != tag >> 1 || this.Polylines[i >> 1].Points.Count != 2))
                        {
                            Point3F otherPosition = this.endpoints[tag].Position;
                            // The per-axis checks reject far candidates before the square root is
                            // taken.
                            double num = Math.Abs(position.X - otherPosition.X);
                            if (!(num > this.JoinTolerance))
                            {
                                double num2 = Math.Abs(position.Y - otherPosition.Y);
                                if (!(num2 > this.JoinTolerance))
                                {
                                    double num3 = Math.Abs(position.Z - otherPosition.Z);
                                    if (!(num3 > this.JoinTolerance))
                                    {
                                        double num4 = Math.Sqrt(num * num + num2 * num2 + num3 * num3);
                                        if (num4 <= this.JoinTolerance)
                                        {
                                            list.Add(new NeighbourRef(tag, num4));
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // A list is stored only when it gained entries, so Neighbours stays null for
                    // endpoints without close partners.
                    if (this.endpoints[i].Neighbours == null && list.Count > 0)
                    {
                        this.endpoints[i].Neighbours = list;
                    }
                }
            }
        }

        /// <summary>
        /// Turns every neighbour link into an EndpointPair and sorts the list with
        /// EndpointPairComparer; each link was recorded once, so each close pair appears once.
        /// </summary>
        private List<EndpointPair> GetSortedPairs()
        {
            List<EndpointPair> list = new List<EndpointPair>(this.endpoints.Length * 2);
            for (int i = 0; i < this.endpoints.Length; i++)
            {
                if (this.endpoints[i] != null && this.endpoints[i].Neighbours != null)
                {
                    foreach (NeighbourRef item in this.endpoints[i].Neighbours)
                    {
                        EndpointPair item2 = new EndpointPair(i, item.Index, item.Distance);
                        list.Add(item2);
                    }
                }
            }
            list.Sort(new EndpointPairComparer(this.Polylines));
            return list;
        }

        /// <summary>
        /// Greedy matching: pairs are taken in sorted order and used only if both ends are still
        /// free, then both slots are nulled. For example, if endpoints 2 and 5 pair first, a later
        /// pair (5, 8) is skipped, so a polyline links to at most one other per end.
        /// </summary>
        private void BuildJoinTree()
        {
            this.BuildEndpoints();
            this.FindNeighbours();
            List<EndpointPair> list = this.GetSortedPairs();
            foreach (EndpointPair item in list)
            {
                if (this.endpoints[item.First] != null && this.endpoints[item.Second] != null)
                {
                    int num = item.First >> 1;
                    // Odd endpoint indices are ends and even ones are starts, e.g. endpoint 5 is
                    // the End of polyline 2.
                    EndKind tType = ((item.First % 2 != 0) ? EndKind.End : EndKind.Start);
                    JoinNode firstNode = new JoinNode(null, num, tType, 0.0, this.endpoints[item.First].Position);
                    num = item.Second >> 1;
                    tType = ((item.Second % 2 != 0) ? EndKind.End : EndKind.Start);
                    JoinNode secondNode = new JoinNode(firstNode, num, tType, item.Length, this.endpoints[item.Second].Position);
                    firstNode.AddChild(secondNode);
                    this.rootNodes.Add(firstNode);
                    this.endpoints[item.First] = null;
                    this.endpoints[item.Second] = null;
                }
            }
        }

        /// <summary>
        /// Merges the polylines of root pw and child cw into a copy of pw's polyline stored back at
        /// pw's index, or closes the polyline when both nodes are its two ends. Returns false when
        /// a polyline is null, both nodes are the same end, or a transform cannot be applied.
        /// </summary>
        private bool JoinNodes(JoinNode pw, JoinNode cw)
        {
            // A Start joined to another polyline's End is the End/Start case seen from the other
            // side, so the roles are swapped. The gap is copied onto pw because pw becomes the
            // child, and the child's Gap is what is read.
            if (pw.PolylineIndex != cw.PolylineIndex && pw.Kind == EndKind.Start && cw.Kind == EndKind.End)
            {
                pw.Gap = cw.Gap;
                return this.JoinNodes(cw, pw);
            }
            Polyline polyline = this.Polylines[pw.PolylineIndex];
            if (polyline == null)
            {
                return false;
            }
            // The original polyline stays intact, so it can be recorded in RemovedByIndex and
            // listed in DiscardedPolylines.
            Polyline polyline2 = new Polyline(polyline)
            {
                ID = polyline.ID
            };
            if (polyline2.Parent == null)
            {
                polyline2.Parent = polyline.Parent;
            }
            // Both nodes name the same polyline after earlier relabelling, e.g. polyline 3's start
            // paired with its own end after other pieces were appended, so this join closes it.
            if (pw.PolylineIndex == cw.PolylineIndex)
            {
                if (pw.Kind == cw.Kind)
                {
                    return false;
                }
                // Ends closer than Epsilon are the same point, so the last point is dropped rather
                // than repeated as the first.
                if (cw.Gap < this.Epsilon)
                {
                    polyline2.Points.RemoveAt(polyline2.Points.Count - 1);
                }
                polyline2.Closed = true;
            }
            else
            {
                Polyline polyline3 = this.Polylines[cw.PolylineIndex];
                if (polyline3 == null)
                {
                    return false;
                }
                // Both polylines must share one coordinate space before points are copied. A lone
                // transform is applied to its polyline, two differing transforms are both applied,
                // and a matching transform is kept on the copy. polyline3 is the stored object, so
                // its transform is reset in place.
                if (!polyline2.Transform.IsIdentity())
                {
                    if (polyline3.Transform.IsIdentity())
                    {
                        if (polyline2.ApplyTransformation())
                        {
                            polyline2.Transform = Matrix4x4F.Identity;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else if (!Matrix4x4F.Match(polyline2.Transform, polyline3.Transform))
                    {
                        if (polyline2.ApplyTransformation())
                        {
                            polyline2.Transform = Matrix4x4F.Identity;
                        }
                        else
                        {
                            return false;
                        }
                        if (polyline3.ApplyTransformation())
                        {
                            polyline3.Transform = Matrix4x4F.Identity;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                else if (!polyline3.Transform.IsIdentity())
                {
                    if (polyline3.ApplyTransformation())
                    {
                        polyline3.Transform = Matrix4x4F.Identity;
                    }
                    else
                    {
                        return false;
                    }
                }
                // The merged polyline takes the smaller of the two IDs, together with that
                // polyline's Parent.
                if (polyline2.ID > polyline3.ID)
                {
                    polyline2.ID = polyline3.ID;
                    polyline2.Parent = polyline3.Parent;
                }
                // Start to Start: reversing pw's copy moves its start to the end, and cw's points
                // then follow in order.
                if (pw.Kind == EndKind.Start && cw.Kind == EndKind.Start)
                {
                    polyline2.Reverse();
                    int num = 0;
                    // With a gap under Epsilon, the last point is overwritten by cw's first point
                    // and its bulge, and copying starts at 1 so the shared point appears once. For
                    // example, 4 points joined to 3 give 6, or 7 when a connecting segment is
                    // kept.
                    if (cw.Gap < this.Epsilon)
                    {
                        polyline2.Points[polyline2.Points.Count - 1] = new PolylineItem(polyline3.Points[0].Point, polyline3.Points[0].Bulge);
                        num = 1;
                    }
                    for (int i = num; i < polyline3.Points.Count; i++)
                    {
                        polyline2.Points.Add(new PolylineItem(polyline3.Points[i].Point, polyline3.Points[i].Bulge));
                    }
                    // Other pairs may still refer to the ends that moved: pw's old end is now the
                    // merged start, and cw's end is now the merged end.
                    this.RelabelNode(pw.PolylineIndex, EndKind.End, pw.PolylineIndex, EndKind.Start);
                    this.RelabelNode(cw.PolylineIndex, EndKind.End, pw.PolylineIndex, EndKind.End);
                }
                else if (pw.Kind == EndKind.End && cw.Kind == EndKind.Start)
                {
                    int num2 = 0;
                    if (cw.Gap < this.Epsilon)
                    {
                        polyline2.Points[polyline2.Points.Count - 1] = new PolylineItem(polyline3.Points[0].Point, polyline3.Points[0].Bulge);
                        num2 = 1;
                    }
                    for (int i = num2; i < polyline3.Points.Count; i++)
                    {
                        polyline2.Points.Add(new PolylineItem(polyline3.Points[i].Point, polyline3.Points[i].Bulge));
                    }
                    // Only cw's far end moves, to the end of the merged polyline.
                    this.RelabelNode(cw.PolylineIndex, EndKind.End, pw.PolylineIndex, EndKind.End);
                }
                else if (pw.Kind == EndKind.End && cw.Kind == EndKind.End)
                {
                    // End to End: a reversed copy of cw's polyline is appended so it runs away
                    // from the joint, and its old start becomes the merged end.
                    Polyline polyline4 = new Polyline(polyline3);
                    polyline4.Reverse();
                    int num3 = 0;
                    if (cw.Gap < this.Epsilon)
                    {
                        polyline2.Points[polyline2.Points.Count - 1] = new PolylineItem(polyline4.Points[0].Point, polyline4.Points[0].Bulge);
                        num3 = 1;
                    }
                    for (int i = num3; i < polyline4.Points.Count; i++)
                    {
                        polyline2.Points.Add(new PolylineItem(polyline4.Points[i].Point, polyline4.Points[i].Bulge));
                    }
                    this.RelabelNode(cw.PolylineIndex, EndKind.Start, pw.PolylineIndex, EndKind.End);
                }
                // cw's polyline is now part of pw's, so any merged copy stored for it is dropped,
                // the stored polyline is marked removed, and the child node gets index -1.
                if (this.ReplacedByIndex.ContainsKey(cw.PolylineIndex))
                {
                    this.ReplacedByIndex.Remove(cw.PolylineIndex);
                }
                if (!this.RemovedByIndex.ContainsKey(cw.PolylineIndex))
                {
                    this.RemovedByIndex.Add(cw.PolylineIndex, polyline3);
                }
                cw.PolylineIndex = -1;
            }
            // After a second join at the same index, the newer and longer merged copy replaces the
            // earlier one.
            if (!this.ReplacedByIndex.ContainsKey(pw.PolylineIndex))
            {
                this.ReplacedByIndex.Add(pw.PolylineIndex, polyline2);
            }
            else
            {
                this.ReplacedByIndex[pw.PolylineIndex] = polyline2;
            }
            this.Polylines[pw.PolylineIndex] = polyline2;
            // Only the first original at this index is recorded; later merged copies replace each
            // other without being discarded.
            if (!this.RemovedByIndex.ContainsKey(pw.PolylineIndex))
            {
                this.RemovedByIndex.Add(pw.PolylineIndex, polyline);
            }
            // A spent node keeps index -1, so FindNode can no longer match or relabel it.
            pw.PolylineIndex = -1;
            return true;
        }

        /// <summary>
        /// Moves the first node found for an end onto another polyline index and end, so a later
        /// pair that referred to an absorbed end names the same point on the merged polyline. Does
        /// nothing when no node has that end.
        /// </summary>
        private void RelabelNode(int psIndex, EndKind pstype, int pdIndex, EndKind pdType)
        {
            JoinNode node = this.FindNode(psIndex, pstype);
            if (node != null)
            {
                node.PolylineIndex = pdIndex;
                node.Kind = pdType;
            }
        }

        /// <summary>
        /// Searches the roots in order, each root before its subtree, and returns the first node
        /// with the given index and end, or null.
        /// </summary>
        private JoinNode FindNode(int oIndex, EndKind tType)
        {
            foreach (JoinNode allPolyW in this.rootNodes)
            {
                if (allPolyW.PolylineIndex == oIndex && allPolyW.Kind == tType)
                {
                    return allPolyW;
                }
                JoinNode found = allPolyW.FindDescendant(oIndex, tType);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
