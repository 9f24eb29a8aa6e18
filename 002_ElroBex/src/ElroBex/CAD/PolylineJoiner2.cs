/*
 * Joins open polylines whose endpoints lie within a tolerance of each other into longer polylines,
 * and closes any polyline whose two ends meet. Each open polyline contributes two endpoint slots,
 * and a BSP tree is queried for nearby endpoint pairs. The pairs are sorted by distance and then
 * by combined length, and a greedy pass keeps each endpoint in at most one pair. JoinPolylines
 * then merges each pair, replacing the input entry with the merged copy and redirecting pending
 * pairs that named the absorbed polyline, so chains grow across several pairs. Merged results and
 * consumed inputs are reported in separate lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ElroBex.Geom;
using ElroBex.Geom.BSP;

namespace ElroBex.CAD
{
    /// <summary>
    /// Holds the input list and the result tables; the constructor creates empty state and
    /// JoinPolylines fills it.
    /// </summary>
    class PolylineJoiner2
    {
        /// <summary>
        /// Input list; JoinPolylines overwrites entries in place with merged copies, so after a
        /// join an index may hold a polyline built from several inputs.
        /// </summary>
        public List<Polyline> Polylines;
        /// <summary>
        /// Merged polylines, filled from JoinedPolylinesIndex at the end of JoinPolylines; its
        /// order follows Hashtable key enumeration, not input order.
        /// </summary>
        public List<Polyline> JoinedPolylines;
        /// <summary>
        /// Inputs absorbed into a join, as they were before merging, plus degenerate inputs with
        /// fewer than two points or two nearly coincident points.
        /// </summary>
        public List<Polyline> UsedPolylines;
        /// <summary>
        /// Maps input index to polyline for UsedPolylines; the key checks keep each index listed
        /// once even when it takes part in several joins.
        /// </summary>
        public Hashtable UsedPolylinesIndex;
        /// <summary>
        /// Maps the index of each surviving merged polyline to its latest copy; an index is removed
        /// again when that polyline is later absorbed into another.
        /// </summary>
        public Hashtable JoinedPolylinesIndex;

        /// <summary>
        /// Maximum 3D distance between two endpoints for them to be joined.
        /// </summary>
        public double tolerance;
        /// <summary>
        /// Distance under which two points count as one: such endpoints are fused into a single
        /// vertex, and two-point polylines this short are dropped.
        /// </summary>
        public double same_tolerance;
        

        /// <summary>
        /// Root nodes, each a parent endpoint with one child endpoint it is to be joined to.
        /// </summary>
        List<_JoinerNode> _NodeTree = null;

        public PolylineJoiner2(List<Polyline> tosort)
        {
            this.Polylines = tosort;
            this.JoinedPolylines = new List<Polyline>();
            this.UsedPolylines = new List<Polyline>();
            this._NodeTree = new List<_JoinerNode>();
            this.UsedPolylinesIndex = new Hashtable();
            this.JoinedPolylinesIndex = new Hashtable();
        }


        //### JOIN POLYLINES
        public bool JoinPolylines(double JoinTolerance)
        {
            bool joined = false;

            this.tolerance = JoinTolerance;
            // Must be set before _BuildTree2, because _BuildNodeArray reads it to discard
            // degenerate segments.
            this.same_tolerance = 0.0001D;

            this._BuildTree2();

            // Roots are visited in sorted order, closest gaps first; a root whose Poly is -1 has
            // already been consumed by an earlier join.
            foreach (_JoinerNode node in this._NodeTree)
            {
                if (node.Poly >= 0 && node.Children != null && node.Children.Count > 0)
                    if (this._JoinNodes(node, node.Children[0]))
                        joined = true;
            }

            // Update runs once per surviving merged polyline after all joins, not after each
            // merge.
            foreach (int pnum in this.JoinedPolylinesIndex.Keys)
            {
                Polylines[pnum].Update();
                this.JoinedPolylines.Add(Polylines[pnum]);
            }

            // Inputs not touched by a join but too short to keep (under two points, or a two-point
            // segment shorter than same_tolerance) are also reported as used. Unlike
            // _BuildNodeArray, this check uses untransformed points.
            for (int i = 0; i < Polylines.Count; i++)
            {
                if (!this.UsedPolylinesIndex.ContainsKey(i))
                {
                    Polyline p = Polylines[i];
                    if (p.Points.Count < 2)
                        this.UsedPolylinesIndex.Add(i, p);
                    else if (p.Points.Count == 2 && Point3F.Distance(p.Points[0].Point, p.Points[1].Point) < this.same_tolerance)
                        this.UsedPolylinesIndex.Add(i, p);
                }
            }

            foreach (Polyline p in this.UsedPolylinesIndex.Values)
                this.UsedPolylines.Add(p);

            // True if at least one join or closure was made.
            return joined;
        }




        #region Join tree version 2

        /// <summary>
        /// Which end of a polyline a node refers to; in slot numbering an even slot is Start and an
        /// odd slot is End.
        /// </summary>
        enum PolyEnd { Start = 1, End = 2 }

        /// <summary>
        /// Endpoint of one polyline in the join tree. Dist on a child is its gap to the parent
        /// endpoint, and Poly becomes -1 once the node is consumed.
        /// </summary>
        class _JoinerNode
        {
            public _JoinerNode Parent;
            public int Poly;
            public PolylineJoiner2.PolyEnd PolyEnd;
            public double Dist;
            public List<_JoinerNode> Children;
            public Point3F Point = Point3F.Undefined;

            public _JoinerNode(_JoinerNode parent, int poly, PolylineJoiner2.PolyEnd end, double dist, Point3F point)
            {
                this.Parent = parent;
                this.Poly = poly;
                this.PolyEnd = end;
                this.Dist = dist;
                this.Point = point;
            }

            /// <summary>
            /// Depth-first search of this node and its descendants, returning the first node with
            /// this polyline and end, or null.
            /// </summary>
            public _JoinerNode FindNode(int pnum, PolylineJoiner2.PolyEnd end)
            {
                if (this.Poly == pnum && this.PolyEnd == end)
                    return this;

                if (this.Children == null)
                    return null;

                foreach (_JoinerNode child in this.Children)
                {
                    _JoinerNode res = child.FindNode(pnum, end);
                    if (res != null)
                        return res;
                }

                return null;
            }

            public void AddChild(_JoinerNode child)
            {
                if (this.Children == null)
                    this.Children = new List<_JoinerNode>();
                this.Children.Add(child);
                child.Parent = this;
            }

            public void RemoveChild(_JoinerNode child)
            {
                if (this.Children == null)
                    return;
                this.Children.Remove(child);
                child.Parent = null;
            }
        }

        /// <summary>
        /// Endpoint stored in the BSP tree; jnodes lists later slots within tolerance and stays
        /// null when there are none.
        /// </summary>
        class _nodeinfo : IBSPItem
        {
            public Point3F point;
            public List<_joinnode> jnodes;
            public _nodeinfo(Point3F p)
            {
                this.point = p;
                this.jnodes = null;
            }

            public bool IsInside(Rect2F rect)
            {
                return rect.PointInside(this.point, BSPNode.Tolerance);
            }

            /// <summary>
            /// Always false; only the point test in IsInside places this item.
            /// </summary>
            public bool RegionInside(Rect2F rect)
            {
                return false;
            }
        }
        

        /// <summary>
        /// Candidate partner: the slot index of a nearby endpoint and its distance.
        /// </summary>
        struct _joinnode
        {
            public int nodeid;
            public double dist;

            public _joinnode(int id, double d)
            {
                this.nodeid = id;
                this.dist = d;
            }
        }

        /// <summary>
        /// Candidate pair of endpoint slots stored with nodeA &lt; nodeB, so each pair has a single
        /// ordering; a length of -1 means not yet computed.
        /// </summary>
        struct _nodesort
        {
            public int nodeA;
            public int nodeB;
            public double dist;
            public double length;
            public _nodesort(int n1, int n2, double d)
            {
                if (n1 < n2)
                {
                    this.nodeA = n1;
                    this.nodeB = n2;
                }
                else
                {
                    this.nodeA = n2;
                    this.nodeB = n1;
                }
                this.dist = d;
                this.length = -1;
            }
        }


        /// <summary>
        /// Orders candidate pairs. Distances within ten times the general tolerance count as equal
        /// and fall through to combined perimeter length, longest first, then to slot indices so
        /// the order is deterministic.
        /// </summary>
        class _PolyNodeSorter : IComparer<_nodesort>
        {
            List<Polyline> _polys;
            Dictionary<int, double> _polylens;


            public _PolyNodeSorter(List<Polyline> polys)
            {
                this._polys = polys;
                this._polylens = new Dictionary<int, double>();
            }

            public int Compare(_nodesort x, _nodesort y)
            {//Sorting function for join list
                // A pair with both nodes 0 is sorted as if empty, to the end of the list.
                bool xempty = x.nodeA == 0 && x.nodeB == 0;
                bool yempty = y.nodeA == 0 && y.nodeB == 0;
                if (xempty && yempty)
                    return 0;
                else if (xempty)
                    return 1;        //put nulls at the end
                else if (yempty)
                    return -1;        //put nulls at the end

                //first sort by distance
                if (Math.Abs(x.dist - y.dist) > ElroBexConfig.Defaults.GeneralTolerance * 10F)
                {
                    if (x.dist < y.dist) return -1;
                    else if (x.dist > y.dist) return 1;
                }

                //now by polyline length
                if (x.length < 0)
                    x.length = this._polylen(x.nodeA >> 1) + this._polylen(x.nodeB >> 1);
                // Slot >> 1 is the polyline index, e.g. slots 6 and 7 both belong to polyline 3.
                // Since x and y are passed by value, these lengths are recomputed on every
                // comparison from the perimeter cache.
                if (y.length < 0)
                    y.length = this._polylen(y.nodeA >> 1) + this._polylen(y.nodeB >> 1);

                if (x.length == y.length)
                {
                    if (x.nodeA == y.nodeA)
                        return x.nodeB.CompareTo(y.nodeB);
                    return x.nodeA.CompareTo(y.nodeA);
                }
                // Negated so that longer combined lengths sort first.
                return -x.length.CompareTo(y.length);
            }

            /// <summary>
            /// Perimeter per polyline index, computed once per sorter instance.
            /// </summary>
            private double _polylen(int pnum)
            {//cache polyline lengths
                if (this._polylens.ContainsKey(pnum))
                    return this._polylens[pnum];

                double len = this._polys[pnum].GetPerimeter();
                this._polylens.Add(pnum, len);
                return len;
            }
        }

        _nodeinfo[] _PolyNodes;
        BSPNode _bsp;

        /// <summary>
        /// Allocates two slots per polyline: 2i for its first point and 2i+1 for its last. Closed
        /// polylines, those with fewer than two points, and two-point segments shorter than
        /// same_tolerance get null slots and never take part in joins.
        /// </summary>
        void _BuildNodeArray()
        {
            _PolyNodes = new _nodeinfo[this.Polylines.Count * 2];
            for (int i = 0; i < this.Polylines.Count; i++)
            {
                Polyline p = this.Polylines[i];
                bool id = p.Transform.IsIdentity();
                if (p.Closed || p.Points.Count < 2)
                {
                    this._PolyNodes[i * 2] = null;
                    this._PolyNodes[i * 2 + 1] = null;
                }
                else
                {
                    Point3F ps = p.Points[0].Point;
                    Point3F pe = p.Points[p.Points.Count-1].Point;
                    // Endpoints are compared in transformed space, so polylines with different
                    // transforms can still meet.
                    if (!id) { ps *= p.Transform; pe *= p.Transform; }

                    if (p.Points.Count == 2 && Point3F.Distance(ps, pe) < this.same_tolerance)
                    {
                        // do nothing with this one.  don't add.
                        this._PolyNodes[i * 2] = null;
                        this._PolyNodes[i * 2 + 1] = null;
                    }
                    else
                    {
                        this._PolyNodes[i * 2] = new _nodeinfo(ps);
                        this._PolyNodes[i * 2 + 1] = new _nodeinfo(pe);
                    }
                }
            }
        }

        /// <summary>
        /// Bounds cover every non-null endpoint in X and Y only, padded by same_tolerance on each
        /// side so points on the edge still fall inside the root node.
        /// </summary>
        void _BuildBSP()
        {
            Point2F min = Point2F.Undefined;
            Point2F max = Point2F.Undefined;
            for (int i = 0; i < this._PolyNodes.Length; i++)
            {
                if (this._PolyNodes[i] != null)
                {
                    Point3F p = this._PolyNodes[i].point;
                    if (min.IsUndefined || max.IsUndefined)
                    {
                        min = (Point2F)p;
                        max = (Point2F)p;
                    }
                    else
                    {
                        if (p.X < min.X) min.X = p.X;
                        if (p.Y < min.Y) min.Y = p.Y;
                        if (p.X > max.X) max.X = p.X;
                        if (p.Y > max.Y) max.Y = p.Y;
                    }
                }
            }
            double otol = this.same_tolerance;
            min += new Point2F(-otol, -otol);
            max += new Point2F(otol, otol);
            //bsp space needs to enclode all items.... by some amount of tolerance. Check item to size of node.

            this._bsp = new BSPNode(min, max);
            for (int i = 0; i < this._PolyNodes.Length; i++)
            {
                if (this._PolyNodes[i] != null)
                {
                    // The tag is the slot index, which _FindPossibleJoins reads back from query
                    // results.
                    this._bsp.AddItem(new BSPTaggedItem<int>(this._PolyNodes[i], i));
                }
            }
        }

        /// <summary>
        /// For each endpoint, asks the BSP for nearby items and keeps only later slots (id &gt; i),
        /// so each pair is found once, from its lower slot.
        /// </summary>
        void _FindPossibleJoins()
        {
            this._BuildBSP();
            double tx = this.tolerance;
            double ty = this.tolerance;

            for (int i = 0; i < this._PolyNodes.Length; i++)
            {
                if (this._PolyNodes[i] != null)
                {
                    Point3F p = this._PolyNodes[i].point;
                    List<IBSPItem> near = this._bsp.GetNearItems(p, this.tolerance);

                    List<_joinnode> js = this._PolyNodes[i].jnodes;
                    if (js == null)
                        js = new List<_joinnode>();
                    foreach (IBSPItem item in near)
                    {
                        int id = ((BSPTaggedItem<int>)item).Tag;
                        if (id > i && this._PolyNodes[id] != null)
                        {
                            // Skips pairing the two ends of the same two-point polyline, which
                            // would close a single segment onto itself; the ends of a longer
                            // polyline may pair and later close it.
                            if ((i >> 1) != (id >> 1) || this.Polylines[i >> 1].Points.Count != 2)
                            {
                                Point3F node_inside = this._PolyNodes[id].point;
                                //quick AABB check
                                double dx = System.Math.Abs(p.X - node_inside.X);
                                if (dx > tx) continue;
                                double dy = System.Math.Abs(p.Y - node_inside.Y);
                                if (dy > ty) continue;
                                double dz = System.Math.Abs(p.Z - node_inside.Z);
                                if (dz > this.tolerance) continue;

                                // Euclidean distance in 3D; offsets of 0.3, 0.4 and 0 give 0.5,
                                // which joins at tolerance 0.5 but not at 0.4.
                                double dist = System.Math.Sqrt(dx * dx + dy * dy + dz * dz);
                                if (dist <= this.tolerance)
                                    js.Add(new _joinnode(id, dist));
                            }
                        }
                    }
                    // Leaves jnodes null when no partner was found, so later passes can test for
                    // null.
                    if (this._PolyNodes[i].jnodes == null && js.Count > 0)
                        this._PolyNodes[i].jnodes = js;
                }
            }
        }

        /// <summary>
        /// Flattens every candidate into one list and sorts it with _PolyNodeSorter.
        /// </summary>
        List<_nodesort> _SortJoinList()
        {
            List<_nodesort> sorted = new List<_nodesort>(this._PolyNodes.Length * 2);

            for (int i = 0; i < this._PolyNodes.Length; i++)
            {
                if (this._PolyNodes[i] != null && this._PolyNodes[i].jnodes != null)
                {
                    foreach (_joinnode n in this._PolyNodes[i].jnodes)
                    {
                        _nodesort ns = new _nodesort(i, n.nodeid, n.dist);
                        sorted.Add(ns);
                    }
                }
            }

            sorted.Sort(new _PolyNodeSorter(this.Polylines));

            return sorted;
        }

        /// <summary>
        /// Greedy matching: walking the sorted pairs, a pair is taken only if both slots are still
        /// free, and taking it nulls both, so each endpoint joins at most once. For example, slots
        /// 2 and 7 give a root for polyline 1 Start with a child for polyline 3 End.
        /// </summary>
        void _BuildTree2()
        {
            this._BuildNodeArray();
            this._FindPossibleJoins();

            //sort
            List<_nodesort> sorted = this._SortJoinList();

            foreach (_nodesort ns in sorted)
            {//go through each pair, should be sorted on length then by shortest polygons
                if (this._PolyNodes[ns.nodeA] != null && this._PolyNodes[ns.nodeB] != null)
                {
                    //make nodes
                    int p;
                    PolylineJoiner2.PolyEnd l;
                    p = ns.nodeA >> 1;
                    l = (ns.nodeA % 2) == 0 ? PolyEnd.Start : PolyEnd.End;
                    _JoinerNode node1 = new _JoinerNode(null, p, l, 0, this._PolyNodes[ns.nodeA].point);
                    p = ns.nodeB >> 1;
                    l = (ns.nodeB % 2) == 0 ? PolyEnd.Start : PolyEnd.End;
                    _JoinerNode node2 = new _JoinerNode(node1, p, l, ns.dist, this._PolyNodes[ns.nodeB].point);
                    node1.AddChild(node2);
                    this._NodeTree.Add(node1);

                    this._PolyNodes[ns.nodeA] = null;
                    this._PolyNodes[ns.nodeB] = null;
                }
            }
        }
        
        /// <summary>
        /// Merges nodeB's polyline into a copy of nodeA's, or closes nodeA's polyline when both
        /// nodes name the same one. The copy replaces the input entry, and _ChangeNode redirects
        /// the absorbed polyline's free end so later roots extend the merged result.
        /// </summary>
        bool _JoinNodes(_JoinerNode nodeA, _JoinerNode nodeB)
        {//nodeB is currently a child of nodeA, and there may be other polylines that are children of it

            // A Start joined to an End is handled by swapping roles, so the End side becomes nodeA
            // and its points come first; Dist moves to the new child because only the child holds
            // the gap.
            if (nodeA.Poly != nodeB.Poly && nodeA.PolyEnd == PolyEnd.Start && nodeB.PolyEnd == PolyEnd.End)
            {
                nodeA.Dist = nodeB.Dist;
                return this._JoinNodes(nodeB, nodeA);
            }

            Polyline a = this.Polylines[(int)nodeA.Poly];
            if (a == null) return false;
            // Works on a copy so the unmodified original can be reported in UsedPolylines.
            Polyline na = new Polyline(a);
            na.ID = a.ID;
            if (na.Parent == null)
                na.Parent = a.Parent;

            if (nodeA.Poly == nodeB.Poly)
            {//Closing this polyline
                if (nodeA.PolyEnd == nodeB.PolyEnd)
                    return false; //Same node
                // The gap is effectively zero, so the last point duplicates the first and is
                // dropped before closing.
                if (nodeB.Dist < this.same_tolerance)
                    na.Points.RemoveAt(na.Points.Count - 1);
                na.Closed = true;
            }
            else
            {
                Polyline b = this.Polylines[(int)nodeB.Poly];
                if (b == null) return false;
                //transform
                if (!na.Transform.IsIdentity())
                {
                    if (b.Transform.IsIdentity())
                    {
                        if (na.ApplyTransformation())
                            na.Transform = Matrix4x4F.Identity;
                        else return false;
                    }
                    else if (!Matrix4x4F.Match(na.Transform, b.Transform))
                    {
                        if (na.ApplyTransformation())
                            na.Transform = Matrix4x4F.Identity;
                        else return false;
                        if (b.ApplyTransformation())
                            b.Transform = Matrix4x4F.Identity;
                        else return false;
                    }
                }
                else if (!b.Transform.IsIdentity())
                {
                    if (b.ApplyTransformation()) b.Transform = Matrix4x4F.Identity;
                    else return false;
                }

                //we'll just use the shortest ID
                if (na.ID > b.ID)
                {
                    // The merged polyline keeps the smaller ID together with that polyline's
                    // parent.
                    na.ID = b.ID;
                    na.Parent = b.Parent;
                }

                if (nodeA.PolyEnd == PolyEnd.Start && nodeB.PolyEnd == PolyEnd.Start)
                {
                    // Start to Start: reversing na moves its start to the tail, so b can be
                    // appended forward. The node for na's old End therefore becomes Start, and b's
                    // free End becomes na's End.
                    na.Reverse();
                    int startpoint = 0;
                    // When the gap is under same_tolerance, b's first point replaces na's last,
                    // keeping b's bulge, and is not appended again; otherwise the gap becomes a
                    // new segment.
                    if (nodeB.Dist < this.same_tolerance)
                    {
                        na.Points[na.Points.Count - 1] = new PolylineItem(b.Points[0].Point, b.Points[0].Bulge);
                        startpoint = 1;
                    }
                    for (int i = startpoint; i < b.Points.Count; i++)
                        na.Points.Add(new PolylineItem(b.Points[i].Point, b.Points[i].Bulge));
                    _ChangeNode(nodeA.Poly, PolyEnd.End, nodeA.Poly, PolyEnd.Start);
                    _ChangeNode(nodeB.Poly, PolyEnd.End, nodeA.Poly, PolyEnd.End);
                }
                else if (nodeA.PolyEnd == PolyEnd.End && nodeB.PolyEnd == PolyEnd.Start)
                {
                    // End to Start: b is appended as it is, and b's End becomes the merged End.
                    int startpoint = 0;
                    if (nodeB.Dist < this.same_tolerance)
                    {
                        na.Points[na.Points.Count - 1] = new PolylineItem(b.Points[0].Point, b.Points[0].Bulge);
                        startpoint = 1;
                    }
                    for (int i = startpoint; i < b.Points.Count; i++)
                        na.Points.Add(new PolylineItem(b.Points[i].Point, b.Points[i].Bulge));
                    _ChangeNode(nodeB.Poly, PolyEnd.End, nodeA.Poly, PolyEnd.End);
                }
                else if (nodeA.PolyEnd == PolyEnd.End && nodeB.PolyEnd == PolyEnd.End)
                {
                    // End to End: a reversed copy of b is appended, so b's old Start becomes the
                    // merged End.
                    Polyline p = new Polyline(b);
                    p.Reverse();
                    int startpoint = 0;
                    if (nodeB.Dist < this.same_tolerance)
                    {
                        na.Points[na.Points.Count - 1] = new PolylineItem(p.Points[0].Point, p.Points[0].Bulge);
                        startpoint = 1;
                    }
                    for (int i = startpoint; i < p.Points.Count; i++)
                        na.Points.Add(new PolylineItem(p.Points[i].Point, p.Points[i].Bulge));
                    _ChangeNode(nodeB.Poly, PolyEnd.Start, nodeA.Poly, PolyEnd.End);
                }
                // If b was itself a merged result, it is now part of na and no longer a separate
                // output.
                if (this.JoinedPolylinesIndex.ContainsKey((int)nodeB.Poly))
                    this.JoinedPolylinesIndex.Remove((int)nodeB.Poly);
                if (!this.UsedPolylinesIndex.ContainsKey((int)nodeB.Poly))
                    this.UsedPolylinesIndex.Add((int)nodeB.Poly, b);
                nodeB.Poly = -1;
            }

            if (!this.JoinedPolylinesIndex.ContainsKey((int)nodeA.Poly))
                this.JoinedPolylinesIndex.Add((int)nodeA.Poly, na);
            else
                this.JoinedPolylinesIndex[(int)nodeA.Poly] = na;

            // Later roots that were redirected to this index read the merged copy from here.
            this.Polylines[(int)nodeA.Poly] = na;

            if (!this.UsedPolylinesIndex.ContainsKey((int)nodeA.Poly))
                this.UsedPolylinesIndex.Add((int)nodeA.Poly, a);

            // Marks the node consumed so that node searches never match it again.
            nodeA.Poly = -1;

            return true;
        }

        /// <summary>
        /// Retargets the first tree node naming the given end, if one exists; no node means that
        /// end had no partner.
        /// </summary>
        void _ChangeNode(int pnum, PolyEnd end, int newpoly, PolyEnd newend)
        {
            _JoinerNode node = this._FindNode(pnum, end);
            if (node == null) return;
            node.Poly = newpoly;
            node.PolyEnd = newend;
        }

        /// <summary>
        /// Searches the roots in order, each followed by its subtree.
        /// </summary>
        _JoinerNode _FindNode(int pnum, PolyEnd end)
        {
            foreach (_JoinerNode node in this._NodeTree)
            {
                if (node.Poly == pnum && node.PolyEnd == end)
                    return node;
                _JoinerNode res = node.FindNode(pnum, end);
                if (res != null)
                    return res;
            }

            return null;
        }

        #endregion

    }
}
