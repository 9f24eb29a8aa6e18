/*
 * Converts a STEP file into triangle meshes and edge curves inside a CADFile. ReadFile runs the
 * ANTLR lexer and parser over the whole file, lets a visitor collect every entity by its instance
 * number, and builds an assembly tree. AddToDocument must come after that: it walks the tree from
 * its root nodes, opening a layer per node, reading length and angle units, applying fill colours
 * and composing placement matrices. Each face goes to STEPFaceSurface, which gathers its edge
 * loops and hands them to a converter chosen by surface type. The cylinder, cone, sphere and torus
 * converters unroll the bounds into angle-based 2D coordinates, close them along the ±π seam,
 * triangulate the regions and map the points back onto the surface. Unit factors and the
 * tessellation resolution are shared fields reset for each representation, and placements are
 * cached by id for the whole read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using ElroBex.Geom;

namespace ElroBex.CAD.IO
{
    public partial class STEPFile : CADFileIO
    {
        /// <summary>
        /// Entity table filled by _ReadFile and read by every _GetEntity call; AddToDocument sets
        /// it to null when it finishes, so a second AddToDocument returns false until ReadFile runs
        /// again.
        /// </summary>
        private STEPFileIO.STEPFileVisitor _visitor;
        /// <summary>
        /// Cache of resolved Axis2Placement3d frames keyed by STEP id. It is created on first use
        /// in _GetPlacement and reset to null by each read. A null value records an id that failed
        /// to resolve, so the failure is logged once and later lookups return null at once.
        /// </summary>
        private Dictionary<Int32, STEPPlacement> _placements;
        /// <summary>
        /// Keyed by edge reference plus orientation, because the same STEP edge yields reversed
        /// start and end points when used the other way round; a fresh dictionary is made by each
        /// read.
        /// </summary>
        Dictionary<KeyValuePair<STEPFileIO.EntityRef<STEPFileIO.Edge>, bool>, STEPEdge> _edge_cache;
        STEPShapeTree _shape_tree;
        /// <summary>
        /// Built by _ReadFile; its ShapeRepresentations supply the root and child nodes for
        /// AddTreeNode, and its StyledItems map item ids to the styles that CheckItemStyle follows.
        /// </summary>
        STEPFileIO.STEPAssemblyTree _asm_tree;
        /// <summary>
        /// Set at the start of AddToDocument so the layer handling in AddTreeNode, CheckItemStyle
        /// and AddConnectedFaceSet can reach the target document without passing it along.
        /// </summary>
        CADFile _doc;
        /// <summary>
        /// Cleared whenever AddTreeNode opens a new layer. The first fill colour found then colours
        /// that layer and sets this flag; any later, different colour is sent to another layer
        /// instead of recolouring this one.
        /// </summary>
        bool _layer_colour_set;
        /// <summary>
        /// Reset to 1.0 and then set by CheckAngleConversion for each representation. The cone
        /// converter multiplies its semi-angle by this value before calling Math.Tan.
        /// </summary>
        public double _angle_conversion = 1.0; // angle unit conversion factor
        /// <summary>
        /// Reset and set per representation: 1000 times the SI prefix multiplier for a metre-based
        /// unit. AddRepresenation appends a scale by this factor to the transform, so geometry
        /// stays in file units until then.
        /// </summary>
        public double _length_scale = 1.0; // length unit conversion factor
        /// <summary>
        /// Chord tolerance used when tessellating, in file units. AddRepresenation recomputes it as
        /// the configured default divided by _length_scale, so after the unit scaling the tolerance
        /// in output units is the configured one.
        /// </summary>
        private double _resolution = ElroBexConfig.Defaults.STEPResolution;

        #region STEPsurface

        /// <summary>
        /// Base for the per-surface-type converters. A subclass constructor sets placement from the
        /// surface's own frame. Parse then turns the parent face's bounds into meshes added to the
        /// CADFile; returning true lets the face's edges be added as well.
        /// </summary>
        internal class STEPSurface
        {
            /// <summary>
            /// Owning face: it supplies the edge loops, the STEPFile for lookups and resolution,
            /// the SameSense flag and the assembly transform.
            /// </summary>
            internal STEPFaceSurface parent;
            /// <summary>
            /// The face's boundary flattened into polylines in the surface's local frame, one list
            /// entry per joined chain, filled by _GetBoundingPolys.
            /// </summary>
            internal List<Polyline> _bounding_polys;
            /// <summary>
            /// Maps local surface coordinates to file coordinates. Points are row vectors (p * m),
            /// so placement * parent.transform applies this frame first and the assembly transform
            /// second.
            /// </summary>
            internal Matrix4x4F placement;
            internal Matrix4x4F placement_inverse;

            public STEPSurface(STEPFaceSurface ParentSurface)
            {
                parent = ParentSurface;
                placement = Matrix4x4F.Identity;
                placement_inverse = Matrix4x4F.Identity;
            }

            /// <summary>
            /// Returning false makes STEPFaceSurface.Parse report the face as not converted, so
            /// AddConnectedFaceSet skips adding its edges.
            /// </summary>
            public virtual bool Parse(CADFile doc)
            {
                return false;
            }

            /// <summary>
            /// For each edge loop, every edge curve is cloned, moved into the local frame,
            /// flattened to straight segments, turned to run from the edge's Start, and appended to
            /// the previous open piece when their ends meet. The result feeds the unrolling done by
            /// the cylinder, cone, sphere and torus converters. It returns true in every case.
            /// </summary>
            internal bool _GetBoundingPolys()
            {
                _bounding_polys = new List<Polyline>();
                foreach (STEPEdgeLoop el in this.parent.bounds)
                {
                    // Kept per loop so pieces are only chained with pieces of the same loop; each
                    // loop's chains are appended to _bounding_polys after the loop is done.
                    List<Polyline> last_polys = new List<Polyline>();
                    foreach (STEPEdge step_e in el.Edges)
                    {
                        if (step_e.CBEntity != null)
                        {
                            // Cloned because the original CBEntity is later added to the document
                            // by AddEdgesToDoc and must not carry the inverse placement.
                            Entity e = step_e.CBEntity.Clone();
                            // Composes file-to-local after the entity's own transform, so its
                            // points end up in the surface's local frame, where the surface axis
                            // is Z.
                            e.Transform = e.Transform * placement_inverse;

                            if (e is IToPolylines)
                            {
                                Polyline[] polys = ((IToPolylines)e).ConvertToPolylines(false);
                                if (polys != null)
                                {
                                    foreach (Polyline poly in polys)
                                    {
                                        Point3F ep, sp;
                                        ep = Point3F.Undefined;
                                        sp = Point3F.Undefined;
                                        poly.GetExtrema(ref sp, ref ep);
                                        // r is the largest side of the polyline's extrema box. The
                                        // resolution is then clamped into [r/1000, r/20]. Example:
                                        // with a resolution of 0.01 and r = 100, min gives 0.01,
                                        // then max with 0.1 raises it to 0.1. With r = 0.1, min
                                        // gives 0.005 and max keeps 0.005.
                                        double r = Math.Max(ep.X - sp.X, ep.Y - sp.Y);
                                        r = Math.Max(r, ep.Z - sp.Z);
                                        double resolution = this.parent.file._resolution;
                                        resolution = Math.Min(resolution, r/ 20);
                                        resolution = Math.Max(resolution, r/ 1000);
                                        // Later steps read each pair of consecutive points as a
                                        // straight segment, so arcs have to be replaced by points
                                        // first, at the clamped resolution.
                                        Polyline tpoly = poly.RemoveArcs(resolution);
                                        // A piece with fewer than two points has no segment to
                                        // contribute; it is logged with the edge id and dropped.
                                        if (tpoly.Points.Count < 2)
                                        {
                                            ThisApplication.AddLogMessage("Empty bounds edge #{0}", new object[] { step_e.EdgeRef });
                                            continue;
                                        }
                                        // Bakes the local-frame transform into the points and
                                        // resets the transform, so Points can be read directly as
                                        // local coordinates.
                                        if (tpoly.ApplyTransformation())
                                        {
                                            tpoly.Transform = Matrix4x4F.Identity;
                                        }

                                        // Only open pieces, or edges whose Start and End differ,
                                        // need a direction check. The piece's ends are mapped back
                                        // to file coordinates and compared with the edge Start.
                                        // The piece is reversed when its last point is the nearer
                                        // one.
                                        if (!tpoly.Closed || !Point3F.Match(step_e.Start, step_e.End, 1E-05))
                                        {
                                            Point3F tstart = tpoly.FirstPoint * placement;
                                            Point3F tend = tpoly.LastPoint * placement;

                                            double d1 = Point3F.Distance2(step_e.Start, tstart);
                                            double d2 = Point3F.Distance2(step_e.Start, tend);
                                            // Neither end lies within 1E-8 (as Distance2 measures
                                            // it) of the expected start; the piece is still
                                            // oriented by whichever end is nearer, and a message
                                            // is logged.
                                            if (Math.Min(d1,d2) > 1E-8)
                                            {
                                                ThisApplication.AddLogMessage("Possible edge reversing error #{0}", new object[] { step_e.EdgeRef });
                                            }
                                            if (d1 > d2)
                                            {
                                                tpoly.Reverse();
                                            }
                                        }
                                        // If this open piece starts where the previous open piece
                                        // ends, it is appended to that piece and not stored on its
                                        // own. This is how a loop of several edges becomes one
                                        // chain.
                                        if (last_polys.Count > 0 && !tpoly.Closed)
                                        {
                                            Polyline lastpoly = last_polys[last_polys.Count - 1];
                                            if (!lastpoly.Closed && Point3F.Match(lastpoly.LastPoint, tpoly.FirstPoint))
                                            {
                                                lastpoly.Add(tpoly, ElroBexConfig.Defaults.GeneralTolerance);
                                                continue;
                                            }
                                        }
                                        last_polys.Add(tpoly);
						            }
                                }
                            }
                        }
                    }
                    _bounding_polys.AddRange(last_polys);
                }
                return true;
            }
        }


        /// <summary>
        /// Unrolls the face bounds onto the torus's parameter plane of longitude about the axis and
        /// angle around the tube. It closes the regions cut by the ±π seams, triangulates each
        /// region and maps the mesh points back onto the torus.
        /// </summary>
        internal class STEPToroidalSurface : STEPSurface
        {
            STEPFileIO.ToroidalSurface toroid;

            /// <summary>
            /// The torus frame comes from its Position placement; the inverse is what
            /// _GetBoundingPolys uses to bring edges into the local frame.
            /// </summary>
            public STEPToroidalSurface(STEPFaceSurface ParentSurface, STEPFileIO.ToroidalSurface Toroid) : base(ParentSurface)
            {
                this.toroid = Toroid;

                STEPPlacement position = parent.file._GetPlacement(toroid.Position);
                placement = position.Transform;
                placement_inverse = placement.Invert();
            }

            public override bool Parse(CADFile doc)
            {
                if (!_GetBoundingPolys())
                    return false;

                // First pass: each segment becomes a 3D edge of (longitude, radial offset from the
                // major circle, height).
                EdgeList edges = new EdgeList();
                // stem_boundry ends as the number of edges made from the first polyline.
                // annulus_boundry is the edge count before the last polyline starts, which is 0
                // when there is only one polyline. Both are used to choose -π or +π for seam edges
                // when no reference exists.
                int stem_boundry = 0;
                int annulus_boundry = 0;

                for (var kpoly = 0; kpoly < _bounding_polys.Count; ++kpoly)
                {
                    Polyline poly =_bounding_polys[kpoly];

                    if (kpoly == _bounding_polys.Count - 1)
                    {
                        annulus_boundry = edges.Count;
                    }

                    // The closing segment back to the first point is only made for closed
                    // polylines; an open one stops at its last point.
                    for (int i = 0; i < poly.Points.Count; ++i)
                    {
                        Point3F p1 = poly.Points[i].Point;
                        Point3F p2;
                        if (i < poly.Points.Count-1)
                            p2 = poly.Points[i + 1].Point;
                        else if (poly.Closed)
                            p2 = poly.Points[0].Point;
                        else
                            break;

                        // a and b are longitudes in (-π, π]. asw and bsw are the distances from
                        // the major circle in the radial direction, so a point on the outer
                        // equator has asw equal to the minor radius.
                        double a = Math.Atan2(p1.Y, p1.X);
                        double b = Math.Atan2(p2.Y, p2.X);
                        double asw = Math.Sqrt(p1.X * p1.X + p1.Y * p1.Y) - toroid.MajorRadius;
                        double bsw = Math.Sqrt(p2.X * p2.X + p2.Y * p2.Y) - toroid.MajorRadius;
                        // A jump of more than π between longitudes means the segment crosses the
                        // ±π seam, not that it runs the long way round. It is split into a piece
                        // ending at sign(a)·π and one starting at sign(b)·π. Example: a = 3.1 and
                        // b = -3.1 give pieces ending at +π and starting at -π, joined at (xd,
                        // zd).
                        if ((Math.Abs(a - b) - 1E-08) > Math.PI)
                        {
                            // xd is linear interpolation of point on boundry when a,xd = Pi
                            double xd = bsw + (asw - bsw) * (Math.PI - b) / (a - b);
                            double zd = p2.Z + (p1.Z - p2.Z) * (Math.PI - b) / (a - b);
                            edges.Add(a, asw, p1.Z, Math.Sign(a) * Math.PI, xd, zd);
                            edges.Add(Math.Sign(b) * Math.PI, xd, zd, b, bsw, p2.Z);
                        }
                        else 
                        {
                            edges.Add(a, asw, p1.Z, b, bsw, p2.Z);
                        }
                        // Updated after every segment of the first polyline, so it ends as that
                        // polyline's edge count.
                        if (kpoly == 0)
                        {
                            stem_boundry = edges.Count;
                        }
                    }
                }
                double pi_reference = 0.0; // the constant boundry used to close a region
                //
                // 1. set the PI values for the full boundry
                for (int i = 0; i < edges.Count; ++i)
                {
                    // An edge whose two longitudes are equal and within 1E-8 of ±π lies along the
                    // seam. All such edges are moved to one side so they can join the other
                    // pieces.
                    EdgeListItem edge = edges[i];
                    double x1 = edge.Edge.p1.X;
                    double x2 = edge.Edge.p2.X;

                    if ((Math.Abs(x1 - x2) < 1E-08) && (Math.Abs(Math.Abs(x1) - Math.PI) < 1E-08))
                    {
                        // the edge is at -Pi or Pi
                        if (pi_reference == 0.0)
                        {
                            // first find an edge that isn't at Pi to reference
                            foreach (EdgeListItem pi_edge in edges)
                            {
                                // The reference is the ±π end of the first edge in the list that
                                // is not itself vertical, which is a seam-split piece. Once found
                                // it stays fixed for the rest of the pass.
                                double p1x = pi_edge.Edge.p1.X;
                                double p2x = pi_edge.Edge.p2.X;

                                if (Math.Abs(p1x - p2x) > 1E-08) 
                                {
                                    if (Math.Abs(Math.Abs(p1x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p1x;
                                        break;
                                    }
                                    else if (Math.Abs(Math.Abs(p2x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p2x;
                                        break;
                                    }
                                }
                            }
                        }
                        // With no reference, seam edges from the first polyline go to -π and those
                        // from the last polyline to +π. Reaching one from a middle polyline stops
                        // the whole pass, leaving it and every later edge as they are.
                        if (pi_reference == 0.0)
                        {
                            // no reference so assign based on index
                            if (i < stem_boundry)
                            {
                                edge.Edge.p1.X = -Math.PI;
                                edge.Edge.p2.X = -Math.PI;

                            }
                            else if (i < annulus_boundry)
                            {
                                break;
                            }
                            else
                            {
                                edge.Edge.p1.X = Math.PI;
                                edge.Edge.p2.X = Math.PI;
                            }
                        }
                        else
                        {
                            edge.Edge.p1.X = pi_reference;
                            edge.Edge.p2.X = pi_reference;
                        }
                    }
                }

                // 2. compute a new edge list this time along the length of the major torus direction
                //    unwarping the system back to a shape that can be determined using region/region 
                //    edge intersection tests
                EdgeList edges2 = new EdgeList();
                // Second pass: the (radial offset, height) pair of each edge becomes the angle
                // around the tube, atan2(height, offset). This gives 2D edges of (longitude, tube
                // angle) that region tests can work on.
                foreach (EdgeListItem edge in edges)
                {
                    Point3F p1 = edge.Edge.p1;
                    Point3F p2 = edge.Edge.p2;
                    double a = Math.Atan2(p1.Z, p1.Y);
                    double b = Math.Atan2(p2.Z, p2.Y);
                    // The same seam split as before, now on the tube angle; xd interpolates the
                    // longitude at the crossing.
                    if ((Math.Abs(a - b) - 1E-08) > Math.PI)
                    {
                        double xd = p2.X + (p1.X - p2.X) * (Math.PI - b) / (a - b);
                        edges2.Add(p1.X, a, xd, Math.Sign(a) * Math.PI);
                        edges2.Add(xd, Math.Sign(b) * Math.PI, p2.X, b);
                    }
                    else
                    {
                        edges2.Add(p1.X, a, p2.X, b);
                    }
                }
                // The seam snapping is repeated on the tube angle (Y). When no reference is found
                // the pass stops at the first seam edge.
                pi_reference = 0.0;
                foreach (EdgeListItem edge in edges2)
                {
                    double x1 = edge.Edge.p1.Y;
                    double x2 = edge.Edge.p2.Y;
                    if ((Math.Abs(x1 - x2) < 1E-08) && (Math.Abs(Math.Abs(x1) - Math.PI) < 1E-08))
                    {
                        if (pi_reference == 0.0)
                        {
                            foreach (EdgeListItem pi_edge in edges2)
                            {
                                double p1x = pi_edge.Edge.p1.Y;
                                double p2x = pi_edge.Edge.p2.Y;
                                if (Math.Abs(p1x - p2x) > 1E-08)
                                {
                                    if (Math.Abs(Math.Abs(p1x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p1x;
                                        break;
                                    }
                                    else if (Math.Abs(Math.Abs(p2x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p2x;
                                        break;
                                    }
                                }
                            }
                        }
                        if (pi_reference == 0.0)
                        {
                            break;
                        }
                        edge.Edge.p1.Y = pi_reference;
                        edge.Edge.p2.Y = pi_reference;
                    }
                }

                // Join chains edges whose ends lie within 1E-4 into polylines, so each unbroken
                // stretch of boundary becomes one shape.
                ShapeList sl = new ShapeList();
                sl.AddEdgeList(edges2);

                // join boundries
                const double min_dist = 0.0001;
                ShapeList jl = sl.Join(min_dist);

                bool fill_holes = true;

                // Endpoints of open chains that span more than GeneralTolerance in longitude are
                // collected so that matching ends on the same longitude column can be bridged.
                List<Point3F> points = new List<Point3F>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            Point3F ep, sp;
                            ep = Point3F.Undefined;
                            sp = Point3F.Undefined;

                            p.GetExtrema(ref sp, ref ep);

                            if (Math.Abs(ep.X - sp.X) > ElroBexConfig.Defaults.GeneralTolerance)
                            {
                                points.Add(p.FirstPoint);
                                points.Add(p.LastPoint);
                            }
                        }
                    }
                }

                if (points.Count > 0)
                {
                    // Points are sorted by longitude quantised to steps of 1/200000, then by tube
                    // angle. Consecutive points less than 2E-5 apart in longitude are bridged in
                    // alternate pairs. Example: four points on the seam, sorted by Y as p0..p3,
                    // get lines p0-p1 and p2-p3 but none between p1 and p2. A new column resets
                    // the pairing.
                    List<Point3F> pl = points.OrderBy(a => (int)(a.X * 200000)).ThenBy(a => (int)(a.Y * 200000)).ToList();
                    // sort list
                    int length = 1;
                    double prev = pl[0].X;
                    double prevy = pl[0].Y;
                    bool add = true;
                    while (length < pl.Count)
                    {
                        double x = pl[length].X;
                        double y = pl[length].Y;
                        if ((x - prev) < 0.00002)
                        {
                            if (add)
                            {
                                jl.AddEntity(new Line(prev, prevy, x, y));
                            }
                            // Toggling makes every second near-equal neighbour start a new pair,
                            // so the gap between two bridged pairs is left open.
                            add = !add;
                        }
                        else
                        {
                            add = true;
                        }
                        prev = x;
                        prevy = y;
                        length += 1;
                    }
                }

                // re-Join boundries
                jl = jl.Join(min_dist);

                // The same bridging is done along rows of equal tube angle, for chains still open
                // after the first join that span more than GeneralTolerance in Y; these cross the
                // tube seam.
                points = new List<Point3F>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            Point3F ep, sp;
                            ep = Point3F.Undefined;
                            sp = Point3F.Undefined;

                            p.GetExtrema(ref sp, ref ep);

                            if (Math.Abs(ep.Y - sp.Y) > ElroBexConfig.Defaults.GeneralTolerance)
                            {
                                points.Add(p.FirstPoint);
                                points.Add(p.LastPoint);
                            }
                        }
                    }
                }

                if (points.Count > 0)
                {
                    List<Point3F> pl = points.OrderBy(a => (int)(a.Y * 200000)).ThenBy(a => (int)(a.X * 200000)).ToList();
                    // sort list
                    int length = 1;
                    double prev = pl[0].X;
                    double prevy = pl[0].Y;
                    bool add = true;
                    while (length < pl.Count)
                    {
                        double x = pl[length].X;
                        double y = pl[length].Y;
                        if ((y - prevy) < 0.00002)
                        {
                            if (add)
                            {
                                jl.AddEntity(new Line(prev, prevy, x, y));
                            }
                            add = !add;
                        }
                        else
                        {
                            add = true;
                        }
                        prev = x;
                        prevy = y;
                        length += 1;
                    }
                }

                // Any chain still open after the final join means the regions cannot be closed, so
                // the face falls back to the bounding rectangle of all shapes.
                jl = jl.Join(min_dist);
                foreach (ShapeListItem sli in jl)
                {
                    if ( sli.Shape is Polyline)
                        if (!((Polyline)sli.Shape).Closed)
                        {
                            fill_holes = false;
                            break;
                        }
                }

                // identify all the closed and <max> unclosed shapes
                ShapeList ol = jl;
                if (fill_holes)
                {
                    // With every chain closed, DetectRegions builds the regions to be filled;
                    // their IDs are cleared afterwards.
                    ol = jl.DetectRegions(false);
                    ol.ClearIDs();
                }
                else
                {
                    // use the extents box
                    Point3F sp, ep;
                    ep = Point3F.Undefined;
                    sp = Point3F.Undefined;
                    jl.GetExtrema(ref sp, ref ep);

                    ol = new ShapeList();
                    // Fallback: one rectangle spanning the extrema of all shapes, so the whole box
                    // in parameter space is meshed.
                    ol.AddEntity(new PolyRectangle(sp, ep.X - sp.X, ep.Y - sp.Y));
                }

                foreach (ShapeListItem sli in ol)
                {
                    // A region is used as it is; a closed polyline is wrapped as a region of its
                    // own; any other shape produces nothing.
                    Region r = null;
                    if (sli.Shape is Region)
                    {
                        r = sli.Shape as Region;
                    }
                    if (sli.Shape is Polyline)
                    {
                        r = new Region(sli.Shape as Polyline);
                    }

                    if (r != null)
                    {
                        Point3F sp, ep;
                        ep = Point3F.Undefined;
                        sp = Point3F.Undefined;
                        r.GetExtrema(ref sp, ref ep);

                        double resolution = this.parent.file._resolution;
                        // need to ensure the resolution isn't too fine for the size of the object
                        double t = (ep.Y - sp.Y);
                        // t is the region's span in tube angle. seg_s and seg_t are the step sizes
                        // along longitude and tube angle.
                        double seg_t = t / 12;
                        double seg_s = 2 * Math.PI / 100;  // pi / 50

                        // The step angle θ satisfies R(1 − cos θ) = resolution for the relevant
                        // radius. Example: a minor radius of 10 and a resolution of 0.01 give cos
                        // θ = 0.999, so θ ≈ 0.0447 rad. When the resolution is not smaller than
                        // the radius, the defaults t/12 and 2π/100 remain.
                        if (resolution < this.toroid.MinorRadius)
                        {
                            seg_t = Math.Abs(Math.Acos((this.toroid.MinorRadius - resolution) / Math.Abs(this.toroid.MinorRadius)));
                        }
                        if (resolution < this.toroid.MajorRadius)
                        {
                            seg_s = Math.Abs(Math.Acos((Math.Abs(this.toroid.MajorRadius - resolution) / Math.Abs(this.toroid.MajorRadius))));
                        }

                        // The longitude step is clamped into [π/200, 15°] and the tube step into
                        // [t/100, t/12]. Example: 0.0447 rad lies between 0.0157 and 0.2618, so it
                        // is kept.
                        seg_s = Math.Min(seg_s, 15 * Math.PI / 180);
                        seg_t = Math.Min(seg_t, t / 12);

                        seg_s = Math.Max(seg_s, Math.PI / 200);
                        seg_t = Math.Max(seg_t, t / 100);

                        Surface s = CAD3DUtils.RegionToCylinderSurface(r, this.parent.file._resolution, sp.X, ep.X, sp.Y, ep.Y, seg_s, seg_t);
                        if (s != null)
                        {
                            // Maps (longitude u, tube angle v) back onto the torus. The point is
                            // ((R + r cos v) cos u, (R + r cos v) sin u, r sin v). Example: u = 0,
                            // v = 0 gives (R + r, 0, 0).
                            for (int j = 0; j < s.Points.Count; ++j)
                            {
                                Point3F point = s.Points[j];
                                Point3F point1 = new Point3F(point.X, toroid.MinorRadius * Math.Sin(point.Y), toroid.MinorRadius * Math.Cos(point.Y));
                                Point3F point2 = new Point3F((toroid.MajorRadius + point1.Z) * Math.Cos(point1.X), (toroid.MajorRadius + point1.Z) * Math.Sin(point1.X), point1.Y);
                                s.Points[j] = point2;
                            }

                            // The mesh is in the torus's local frame: the placement takes it to
                            // file coordinates, then the assembly transform is applied. Faces are
                            // flipped when the STEP face runs against the surface normal.
                            s.Transform = this.placement * this.parent.transform;
                            if (!this.parent.face.SameSense)
                            {
                                s.InvertFaces();
                            }
                            doc.Add(s);
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Unrolls the cone's face bounds onto (angle about the axis, distance from the axis). It
        /// closes cut regions along the seam and at the apex, triangulates them, and lifts each
        /// point to the height the cone has at that distance.
        /// </summary>
        internal class STEPConicalSurface : STEPSurface
        {
            STEPFileIO.ConicalSurface cone;

            public STEPConicalSurface(STEPFaceSurface ParentSurface, STEPFileIO.ConicalSurface Cone) : base(ParentSurface)
            {
                this.cone = Cone;

                STEPPlacement position = parent.file._GetPlacement(cone.Position);
                placement = position.Transform;
                placement_inverse = placement.Invert();
            }

            public override bool Parse(CADFile doc)
            {
                if (!_GetBoundingPolys())
                    return false;

                // Edges here are 2D: (angle, distance from axis).
                EdgeList edges = new EdgeList();
                foreach (Polyline poly in _bounding_polys)
                {
                    for (int i = 0; i < poly.Points.Count; ++i)
                    {
                        Point3F p1 = poly.Points[i].Point;
                        Point3F p2;
                        if (i < poly.Points.Count - 1)
                            p2 = poly.Points[i + 1].Point;
                        else if (poly.Closed)
                            p2 = poly.Points[0].Point;
                        else
                            break;

                        double a = Math.Atan2(p1.Y, p1.X);
                        double b = Math.Atan2(p2.Y, p2.X);
                        double asw = Math.Sqrt(p1.X * p1.X + p1.Y * p1.Y);
                        double bsw = Math.Sqrt(p2.X * p2.X + p2.Y * p2.Y);


                        if (asw < 1e-8) // to protect against doing atan2 on singularity point and getting 
                                        // the wrong value
                        {
                            // At the apex atan2(0, 0) gives no usable angle, so the segment
                            // borrows the other end's angle and runs straight out along a
                            // generator line.
                            a = b;
                        }
                        else if (bsw < 1e-8)
                        {
                            b = a;
                        }

                        // The segment crosses the ±π seam and is split in two, with xd as the
                        // interpolated distance from the axis at the crossing.
                        if ((Math.Abs(a - b) - 1E-08) > Math.PI)
                        {
                            // xd is linear interpolation of point on boundry when a,xd = Pi
                            double xd = bsw + (asw - bsw) * (Math.PI - b) / (a - b);
                            edges.Add(a, asw, Math.Sign(a) * Math.PI, xd);
                            edges.Add(Math.Sign(b) * Math.PI, xd, b, bsw);
                        }
                        else
                        {
                            edges.Add(a, asw, b, bsw);
                        }
                    }
                }

                // Seam edges are snapped to the sign of the first seam-split piece's end. When no
                // such piece exists, the pass stops at the first seam edge.
                double pi_reference = 0.0;
                foreach (EdgeListItem edge in edges)
                {
                    double x1 = edge.Edge.p1.X;
                    double x2 = edge.Edge.p2.X;

                    if ((Math.Abs(x1 - x2) < 1E-08) && (Math.Abs(Math.Abs(x1) - Math.PI) < 1E-08))
                    {
                        // the edge is at -Pi or Pi
                        if (pi_reference == 0.0)
                        {
                            // first find an edge that isn't at Pi to reference
                            foreach (EdgeListItem pi_edge in edges)
                            {
                                double p1x = pi_edge.Edge.p1.X;
                                double p2x = pi_edge.Edge.p2.X;

                                if (Math.Abs(p1x - p2x) > 1E-08)
                                {
                                    if (Math.Abs(Math.Abs(p1x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p1x;
                                        break;
                                    }
                                    else if (Math.Abs(Math.Abs(p2x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p2x;
                                        break;
                                    }
                                }
                            }
                        }
                        if (pi_reference == 0.0)
                        {
                            break;
                        }
                        else
                        {
                            edge.Edge.p1.X = pi_reference;
                            edge.Edge.p2.X = pi_reference;
                        }
                    }
                }

                ShapeList sl = new ShapeList();
                sl.AddEdgeList(edges);

                // join boundries
                const double min_dist = 0.0001;
                ShapeList jl = sl.Join(min_dist);

                // add lines to support shapes cut by the -PI,PI boundry
                bool fill_holes = true;
                // When the whole boundary joined into one open chain touching the seam, it is
                // closed with a line at distance 0 between its two end angles. This closes the
                // region through the apex.
                List<Entity> boundries = new List<Entity>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            if (jl.Count == 1)
                            {
                                if ((Math.Abs(Math.Abs(p.FirstPoint.X) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance) ||
                                   (Math.Abs(Math.Abs(p.LastPoint.X) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance) 
                                   )
                                {
                                    // append closing boundry
                                    double closeY = 0.0; // cone is closed on the annulus
                                    boundries.Add(new Line(p.FirstPoint.X, closeY, p.LastPoint.X, closeY));
                                }
                            }
                        }
                    }
                }
                jl.AddEntities(boundries);

                // re-join boundries
                jl = jl.Join(min_dist);

                // Unlike the torus and sphere, every open chain's ends are collected, with no
                // minimum-span filter, before the column bridging.
                List<Point3F> points = new List<Point3F>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            points.Add(p.FirstPoint);
                            points.Add(p.LastPoint);
                        }
                    }
                }

                if (points.Count > 0)
                {
                    // Bridges ends sharing an angle column in alternate pairs, as traced for the
                    // torus: sorted ends p0..p3 on one column get lines p0-p1 and p2-p3.
                    List<Point3F> pl = points.OrderBy(a => (int)(a.X * 200000)).ThenBy(a => (int)(a.Y * 200000)).ToList();
                    // sort list
                    int length = 1;
                    double prev = pl[0].X;
                    double prevy = pl[0].Y;
                    bool add = true;
                    while (length < pl.Count)
                    {
                        double x = pl[length].X;
                        double y = pl[length].Y;
                        if ((x - prev) < 0.00002)
                        {
                            if (add)
                            {
                                jl.AddEntity(new Line(prev, prevy, x, y));
                            }
                            add = !add;
                        }
                        else
                        {
                            add = true;
                        }
                        prev = x;
                        prevy = y;
                        length += 1;
                    }
                }

                // re-Join boundries
                jl = jl.Join(min_dist);
                foreach (ShapeListItem sli in jl)
                {
                    if ( sli.Shape is Polyline)
                        if (!((Polyline)sli.Shape).Closed)
                        {
                            fill_holes = false;
                            break;
                        }
                }

                // identify all the closed and <max> unclosed shapes
                ShapeList ol = jl;
                if (fill_holes)
                {
                    ol = jl.DetectRegions(false);
                    ol.ClearIDs();
                }
                else
                {
                    // use the extents box
                    ThisApplication.AddLogMessage("Error closing boundaries {0}", new object[] { this.parent.face.FaceGeometry.Ref });
                    Point3F sp, ep;
                    ep = Point3F.Undefined;
                    sp = Point3F.Undefined;
                    jl.GetExtrema(ref sp, ref ep);

                    // A flat extents box, in which all ends share one distance, is stretched down
                    // to distance 0 so the fallback rectangle has an area.
                    if (Math.Abs(ep.Y - sp.Y) < ElroBexConfig.Defaults.GeneralTolerance)
                    {
                        sp.Y = 0;
                    }

                    ol = new ShapeList();
                    ol.AddEntity(new PolyRectangle(sp, ep.X - sp.X, ep.Y - sp.Y));
                }

                foreach (ShapeListItem sli in ol)
                {
                    Region r = null;
                    if (sli.Shape is Region)
                    {
                        r = sli.Shape as Region;
                    }
                    if (sli.Shape is Polyline)
                    {
                        r = new Region(sli.Shape as Polyline);
                    }

                    if (r != null)
                    {
                        Point3F sp, ep;
                        ep = Point3F.Undefined;
                        sp = Point3F.Undefined;
                        r.GetExtrema(ref sp, ref ep);

                        // A fixed 9° angular step is used for cones whatever the resolution; the
                        // second step is passed as 0.0.
                        double u = 9 * Math.PI / 180;

                        Surface s = CAD3DUtils.RegionToCylinderSurface(r, this.parent.file._resolution, sp.X, ep.X, sp.Y, ep.Y, u, 0.0);
                        if (s != null)
                        {
                            // The semi-angle multiplied by the file's angle factor, as passed to
                            // Math.Tan below.
                            double slant = cone.SemiAngle * parent.file._angle_conversion;

                            for (int j = 0; j < s.Points.Count; ++j)
                            {
                                Point3F point = s.Points[j];

                                // Lifts (angle θ, distance ρ) to (ρ cos θ, ρ sin θ, (ρ − Radius) /
                                // tan(slant)), so the ring at distance Radius sits at height 0.
                                // Example: Radius 5 with tan(slant) = 1 puts ρ = 7 at height 2.
                                Point3F point2 = new Point3F(point.Y * Math.Cos(point.X), point.Y * Math.Sin(point.X), (point.Y - cone.Radius) / Math.Tan(slant));
                                s.Points[j] = point2;
                            }

                            s.Transform = this.placement * this.parent.transform;
                            if (!this.parent.face.SameSense)
                            {
                                s.InvertFaces();
                            }

                            doc.Add(s);

                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Unrolls the sphere's face bounds onto (longitude, latitude). It handles segments that
        /// pass over a pole and those that cross the ±π seam, closes cut regions along the seam or
        /// at a pole, triangulates them and maps the points back to the sphere.
        /// </summary>
        internal class STEPSphericalSurface : STEPSurface
        {
            STEPFileIO.SphericalSurface sphere;

            public STEPSphericalSurface(STEPFaceSurface ParentSurface, STEPFileIO.SphericalSurface Sphere) : base(ParentSurface)
            {
                this.sphere = Sphere;

                STEPPlacement position = parent.file._GetPlacement(sphere.Position);
                placement = position.Transform;
                placement_inverse = placement.Invert();
            }

            public override bool Parse(CADFile doc)
            {
                if (!_GetBoundingPolys())
                    return false;

                // minZ and maxZ track the height range of all boundary points; their sum picks
                // which pole closes a single open boundary.
                double maxZ = Double.NaN;
                double minZ = Double.NaN;

                EdgeList edges = new EdgeList();
                foreach (Polyline poly in _bounding_polys)
                {
                    for (int i = 0; i < poly.Points.Count; ++i)
                    {
                        Point3F p1 = poly.Points[i].Point;

                        if (Double.IsNaN(maxZ)) {
                            maxZ = p1.Z;
                            minZ = p1.Z;
                        }

                        maxZ = Math.Max(maxZ, p1.Z);
                        minZ = Math.Min(minZ, p1.Z);

                        Point3F p2;
                        if (i < poly.Points.Count - 1)
                            p2 = poly.Points[i + 1].Point;
                        else if (poly.Closed)
                            p2 = poly.Points[0].Point;
                        else
                            break;

                        // a and b are longitudes and c and d are latitudes, atan2(z, distance from
                        // axis), so both poles are at ±π/2.
                        double a = Math.Atan2(p1.Y, p1.X);
                        double b = Math.Atan2(p2.Y, p2.X);
                        double asw = Math.Sqrt(p1.X * p1.X + p1.Y * p1.Y);
                        double bsw = Math.Sqrt(p2.X * p2.X + p2.Y * p2.Y);
                        double c = Math.Atan2(p1.Z, asw);
                        double d = Math.Atan2(p2.Z, bsw);

                        // Ends on opposite meridians (longitudes π apart) mean the segment goes
                        // over a pole. Each end instead gets a meridian edge up to the pole of its
                        // own latitude sign. Example: a = 0, c = 0.5 gives (0, 0.5) to (0, π/2).
                        if (Math.Abs(Math.Abs(a - b) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance)
                        {
                            // operating on a pole
                            edges.Add(a, c, a, Math.Sign(c) * Math.PI / 2);
                            edges.Add(b, d, b, Math.Sign(d) * Math.PI / 2);
                        }
                        else 
                        {
                            // An end on the axis has no defined longitude, so it takes the other
                            // end's, making the segment a meridian piece.
                            if (asw < ElroBexConfig.Defaults.GeneralTolerance)
                            {
                                a = b;
                            }
                            else if (bsw < ElroBexConfig.Defaults.GeneralTolerance)
                            {
                                b = a;
                            }

                            if ((Math.Abs(a - b) - 1E-08) > Math.PI)
                            {
                                // x is the latitude given to both pieces where the segment crosses
                                // the seam. It is p1's latitude when p1 lies on the XZ plane
                                // (|Y| ≤ 1E-08), and stays 0 when xd is within 1E-08 of 0.
                                double x = 0.0;  // when we don't directly intersect the xz plane aka y != 0 the default
                                // Traces where the segment meets the XZ plane. The Y distance of
                                // p1 is stretched along the segment's XY direction, giving the
                                // length to the crossing. That length sets the fraction of the
                                // height change and how far the crossing lies from the axis.
                                // Example: p1 = (-1, 0.5, 0) and p2 = (-1, -0.5, 0.2) give
                                // cosAngle 1, a length of 0.5, z = 0.1, zCos = 0, xd = 1 and a
                                // latitude of atan2(0.1, 1) ≈ 0.0997.
                                if (Math.Abs(p1.Y) > 1E-08)
                                { 
                                    double z = p1.Z;
                                    Vector2F v1 = new Vector2F((Point2F)p1, (Point2F)p2);

                                    Vector2F v2 = new Vector2F(0, -p1.Y); // direction of movement / on xz plane
                                    
                                    double cosAngle = Vector2F.DotProduct(v1.Unit(), v2.Unit());   // angle between that movement and the xz plane
                                    double v1Length = v1.Length;                     // length of the segment
                                    double v2Length = v2.Length / cosAngle;          // length of the segment projected from movement in y to xz plane

                                    double dr = (v2Length / v1Length) * (p2.Z - p1.Z); // proportional to v2/v1
                                    z = p1.Z + dr; // starting height of point on xz plane


                                    double zCos = Math.Sqrt(v2Length * v2Length - p1.Y * p1.Y);
                                    double xd = Math.Abs(p1.X) - zCos;

                                    if (Math.Abs(xd) > 1E-08)
                                    {
                                        x = Math.Atan2(z, xd);
                                    }
                                }
                                else
                                {
                                    x = c;
                                }

                                // The two pieces meet the seam at the shared latitude x, one
                                // ending at sign(a)·π and the other starting at sign(b)·π.
                                edges.Add(a, c, Math.Sign(a) * Math.PI, x);
                                edges.Add(Math.Sign(b) * Math.PI, x, b, d);
                            }
                            else
                            {
                                edges.Add(a, c, b, d);
                            }
                        }
                    }
                }

                // A single reference value serves both the longitude check and the latitude check,
                // so whichever is found first is reused for the other.
                double pi_reference = 0.0; // either PI or -PI!
                foreach (EdgeListItem edge in edges)
                {
                    double x1 = edge.Edge.p1.X;
                    double x2 = edge.Edge.p2.X;

                    double y1 = edge.Edge.p1.Y;
                    double y2 = edge.Edge.p2.Y;

                    if ((Math.Abs(x1 - x2) < ElroBexConfig.Defaults.GeneralTolerance) && (Math.Abs(Math.Abs(x1) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance))
                    {
                        if (pi_reference == 0.0)
                        {
                            foreach (EdgeListItem pi_edge in edges)
                            {
                                double p1x = pi_edge.Edge.p1.X;
                                double p2x = pi_edge.Edge.p2.X;
                                if (Math.Abs(p1x - p2x) > ElroBexConfig.Defaults.GeneralTolerance)
                                {
                                    if (Math.Abs(Math.Abs(p1x) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance)
                                    {
                                        pi_reference = p1x;
                                        break;
                                    }
                                    else if (Math.Abs(Math.Abs(p2x) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance)
                                    {
                                        pi_reference = p2x;
                                        break;
                                    }
                                }
                            }
                        }
                        if (pi_reference == 0.0)
                        {
                            break;
                        }
                        edge.Edge.p1.X = pi_reference;
                        edge.Edge.p2.X = pi_reference;
                    }
                    // Edges lying at a latitude of ±π are snapped the same way as the longitude
                    // seam edges; when no reference is found the pass stops.
                    if ((Math.Abs(y1 - y2) < 1E-08 ) && (Math.Abs(Math.Abs(y1) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance))
                    {
                        if (pi_reference == 0.0)
                        {
                            foreach (EdgeListItem pi_edge in edges)
                            {
                                double p1y = pi_edge.Edge.p1.Y;
                                double p2y = pi_edge.Edge.p2.Y;
                                if (Math.Abs(p1y - p2y) > ElroBexConfig.Defaults.GeneralTolerance)
                                {
                                    if (Math.Abs(Math.Abs(p1y) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance)
                                    {
                                        pi_reference = p1y;
                                        break;
                                    }
                                    else if (Math.Abs(Math.Abs(p2y) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance)
                                    {
                                        pi_reference = p2y;
                                        break;
                                    }
                                }
                            }
                        }
                        if (pi_reference == 0.0)
                        {
                            break;
                        }
                        edge.Edge.p1.Y = pi_reference;
                        edge.Edge.p2.Y = pi_reference;
                    }

                }

                ShapeList sl = new ShapeList();
                sl.AddEdgeList(edges);

                // join boundries
                const double min_dist = 0.0001;
                ShapeList jl = sl.Join(min_dist);

                // add lines to support shapes cut by the -PI,PI boundry
                bool fill_holes = true;
                // A single open chain touching the seam is closed along the latitude of one pole,
                // +π/2 when minZ + maxZ is positive. Example: heights from 2 to 8 close along
                // +π/2. The continue skips the pole checks for that chain.
                List<Entity> boundries = new List<Entity>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            if (jl.Count == 1)
                            {
                                if ((Math.Abs(Math.Abs(p.FirstPoint.X) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance) ||
                                   (Math.Abs(Math.Abs(p.LastPoint.X) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance) 
                                   )
                                {
                                    // append closing boundry
                                    double closeY = Math.Sign(minZ + maxZ) * Math.PI / 2;
                                    boundries.Add(new Line(p.FirstPoint.X, closeY, p.LastPoint.X, closeY));
                                    continue;
                                }
                            }

                            // A chain that starts at a pole is marked closed if it also ends at
                            // that latitude. Otherwise, if it ends on the seam, it is closed with
                            // a line along the pole latitude from its first longitude to its last.
                            if (Math.Abs(Math.Abs(p.FirstPoint.Y) - Math.PI / 2) < ElroBexConfig.Defaults.GeneralTolerance)
                            {
                                if (Math.Abs(p.LastPoint.Y - p.FirstPoint.Y) < ElroBexConfig.Defaults.GeneralTolerance)
                                {
                                    p.Closed = true;
                                }
                                else if (Math.Abs(Math.Abs(p.LastPoint.X) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance) 
                                {
                                    boundries.Add(new Line(p.FirstPoint.X, p.FirstPoint.Y, p.LastPoint.X, p.FirstPoint.Y));
                                }
                            }
                            else if (Math.Abs(Math.Abs(p.LastPoint.Y) - Math.PI / 2) < ElroBexConfig.Defaults.GeneralTolerance)
                            {
                                if (Math.Abs(Math.Abs(p.FirstPoint.X) - Math.PI) < ElroBexConfig.Defaults.GeneralTolerance) 
                                {
                                    boundries.Add(new Line(p.LastPoint.X, p.LastPoint.Y, p.FirstPoint.X, p.LastPoint.Y));
                                }
                            }
                        }
                    }
                }
                jl.AddEntities(boundries);

                // re-join boundries
                jl = jl.Join(min_dist);

                List<Point3F> points = new List<Point3F>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            Point3F ep, sp;
                            ep = Point3F.Undefined;
                            sp = Point3F.Undefined;

                            p.GetExtrema(ref sp, ref ep);

                            // Only chains with a longitude span above GeneralTolerance take part
                            // in the column bridging, which pairs ends on the same longitude in
                            // alternate pairs.
                            if (Math.Abs(ep.X - sp.X) > ElroBexConfig.Defaults.GeneralTolerance)
                            {
 
                                points.Add(p.FirstPoint);
                                points.Add(p.LastPoint);
                            }
                        }
                    }
                }

                if (points.Count > 0)
                {
                    List<Point3F> pl = points.OrderBy(a => (int)(a.X * 200000)).ThenBy(a => (int)(a.Y * 200000)).ToList();
                    // sort list
                    int length = 1;
                    double prev = pl[0].X;
                    double prevy = pl[0].Y;
                    bool add = true;
                    while (length < pl.Count)
                    {
                        double x = pl[length].X;
                        double y = pl[length].Y;
                        if ((x - prev) < 0.00002)
                        {
                            if (add)
                            {
                                jl.AddEntity(new Line(prev, prevy, x, y));
                            }
                            add = !add;
                        }
                        else
                        {
                            add = true;
                        }
                        prev = x;
                        prevy = y;
                        length += 1;
                    }
                }



                jl = jl.Join(min_dist);

                points = new List<Point3F>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            Point3F ep, sp;
                            ep = Point3F.Undefined;
                            sp = Point3F.Undefined;

                            p.GetExtrema(ref sp, ref ep);

                            // The second bridging pass runs along rows of equal latitude for
                            // chains that span more than GeneralTolerance in Y.
                            if (Math.Abs(ep.Y - sp.Y) > ElroBexConfig.Defaults.GeneralTolerance)
                            {

                                points.Add(p.FirstPoint);
                                points.Add(p.LastPoint);
                            }
                        }
                    }
                }

                if (points.Count > 0)
                {
                    List<Point3F> pl = points.OrderBy(a => (int)(a.Y * 200000)).ThenBy(a => (int)(a.X * 200000)).ToList();
                    // sort list
                    int length = 1;
                    double prev = pl[0].X;
                    double prevy = pl[0].Y;
                    bool add = true;
                    while (length < pl.Count)
                    {
                        double x = pl[length].X;
                        double y = pl[length].Y;
                        if ((y - prevy) < 0.00002)
                        {
                            if (add)
                            {
                                jl.AddEntity(new Line(prev, prevy, x, y));
                            }
                            add = !add;
                        }
                        else
                        {
                            add = true;
                        }
                        prev = x;
                        prevy = y;
                        length += 1;
                    }
                }

                // re-Join boundries
                jl = jl.Join(min_dist);
                foreach (ShapeListItem sli in jl)
                {
                    if ( sli.Shape is Polyline)
                        if (!((Polyline)sli.Shape).Closed)
                        {
                            fill_holes = false;
                            break;
                        }
                }

                // identify all the closed and <max> unclosed shapes
                ShapeList ol = jl;
                if (fill_holes)
                {
                    ol = jl.DetectRegions(false);
                    ol.ClearIDs();
                }
                else
                {
                    // use the extents box
                    ThisApplication.AddLogMessage("Error closing boundaries {0}", new object[] { this.parent.face.FaceGeometry.Ref });
                    Point3F sp, ep;
                    ep = Point3F.Undefined;
                    sp = Point3F.Undefined;
                    jl.GetExtrema(ref sp, ref ep);

                    ol = new ShapeList();
                    ol.AddEntity(new PolyRectangle(sp, ep.X - sp.X, ep.Y - sp.Y));
                }

                foreach (ShapeListItem sli in ol)
                {
                    Region r = null;
                    if (sli.Shape is Region)
                    {
                        r = sli.Shape as Region;
                    }
                    if (sli.Shape is Polyline)
                    {
                        r = new Region(sli.Shape as Polyline);
                    }

                    if (r != null)
                    {
                        Point3F sp, ep;
                        ep = Point3F.Undefined;
                        sp = Point3F.Undefined;
                        r.GetExtrema(ref sp, ref ep);

                        // One step angle θ with R(1 − cos θ) = resolution is used in both
                        // directions. Example: R = 10 and a resolution of 0.01 give θ ≈ 0.0447
                        // rad.
                        double r_segment = Math.Acos(Math.Abs(sphere.Radius - parent.file._resolution) / sphere.Radius);
                        Surface res = CAD3DUtils.RegionToCylinderSurface(r, parent.file._resolution, sp.X, ep.X, sp.Y, ep.Y, r_segment, r_segment);

                        if (res != null)
                        {
                            // map longitude / latitude back onto the sphere
                            for (int j = 0; j < res.Points.Count; ++j)
                            {
                                Point3F orig_point = res.Points[j];
                                // lambert is the radius of the latitude circle, R cos(lat); the
                                // point is (lambert cos lon, lambert sin lon, R sin lat). Example:
                                // lat = 0, lon = 0 gives (R, 0, 0).
                                double lambert = sphere.Radius * Math.Cos(orig_point.Y);
                                Point3F correct_point = new Point3F(lambert * Math.Cos(orig_point.X), lambert * Math.Sin(orig_point.X), sphere.Radius * Math.Sin(orig_point.Y));
                                res.Points[j] = correct_point;
                            }

                            res.Transform = this.placement * this.parent.transform;
                            if (!this.parent.face.SameSense)
                            {
                                res.InvertFaces();
                            }
                            doc.Add(res);

                        }
                    }
                }
                return true;
            }
        }


        /// <summary>
        /// Unrolls the cylinder's face bounds onto (angle about the axis, height). It bridges
        /// pieces cut by the ±π seam, triangulates each region and wraps the mesh back around the
        /// cylinder.
        /// </summary>
        internal class STEPCylindricalSurface : STEPSurface
        {
            STEPFileIO.CylindricalSurface cylinder;

            public STEPCylindricalSurface(STEPFaceSurface ParentSurface, STEPFileIO.CylindricalSurface Cylinder) : base(ParentSurface)
            {
                this.cylinder = Cylinder;

                STEPPlacement position = parent.file._GetPlacement(cylinder.Position);
                placement = position.Transform;
                placement_inverse = placement.Invert();
            }

            public override bool Parse(CADFile doc)
            {
                if (!_GetBoundingPolys())
                    return false;

                // Edges here are 2D: (angle, height).
                EdgeList edges = new EdgeList();
                for (int kpoly = 0; kpoly < _bounding_polys.Count; ++kpoly)
                {
                    Polyline poly = _bounding_polys[kpoly];


                    for (int i = 0; i < poly.Points.Count; ++i)
                    {
                        Point3F p1 = poly.Points[i].Point;
                        Point3F p2;
                        if (i < poly.Points.Count - 1)
                            p2 = poly.Points[i + 1].Point;
                        else if (poly.Closed)
                            p2 = poly.Points[0].Point;
                        else
                            break;

                        double a = Math.Atan2(p1.Y, p1.X);
                        double b = Math.Atan2(p2.Y, p2.X);
                        // The segment crosses the ±π seam; x becomes the height where it meets the
                        // XZ plane. It stays p1.Z when p1 already lies on that plane (|Y| ≤
                        // 1E-08).
                        if ((Math.Abs(a - b) - 1E-08) > Math.PI)
                        {

                            double x = p1.Z;
                            if (Math.Abs(p1.Y) > 1E-08)
                            { 
                                Vector2F v1 = new Vector2F((Point2F)p1, (Point2F)p2);

                                Vector2F v2 = new Vector2F(0, -p1.Y); // direction of movement / on xz plane

                                double cosAngle = Vector2F.DotProduct(v1.Unit(), v2.Unit());   // angle between that movement and the xz plane
                                double v1Length = v1.Length;                     // length of the segment
                                // The fraction of the segment's XY length needed to reach Y = 0.
                                // Example: p1 = (-1, 0.5, 0) and p2 = (-1, -0.5, 4) give a
                                // fraction of 0.5, so zd = 2 and x = 2.
                                double v2Length = v2.Length / cosAngle / v1Length;

                                double zd = v2Length * (p2.Z - p1.Z);
                                x = p1.Z + zd; // starting height of point on xz plane
                            }

                            edges.Add(a, p1.Z, Math.Sign(a) * Math.PI, x);
                            edges.Add(Math.Sign(b) * Math.PI, x, b, p2.Z);
                        }
                        else
                        {
                            edges.Add(a, p1.Z, b, p2.Z);
                        }
                    }
                }
                // Seam edges are snapped to the sign of the first seam-split piece's end. When no
                // such piece exists, the pass stops at the first seam edge.
                double pi_reference = 0.0; // either PI or -PI!
                foreach (EdgeListItem edge in edges)
                {
                    double x1 = edge.Edge.p1.X;
                    double x2 = edge.Edge.p2.X;
                    if ((Math.Abs(x1 - x2) < 1E-08) && (Math.Abs(Math.Abs(x1) - Math.PI) < 1E-08))
                    {
                        if (pi_reference == 0.0)
                        {
                            foreach (EdgeListItem pi_edge in edges)
                            {
                                double p1x = pi_edge.Edge.p1.X;
                                double p2x = pi_edge.Edge.p2.X;
                                if (Math.Abs(p1x - p2x) > 1E-08)
                                {
                                    if (Math.Abs(Math.Abs(p1x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p1x;
                                        break;
                                    }
                                    else if (Math.Abs(Math.Abs(p2x) - Math.PI) < 1E-08)
                                    {
                                        pi_reference = p2x;
                                        break;
                                    }
                                }
                            }
                        }
                        if (pi_reference == 0.0)
                        {
                            break;
                        }
                        edge.Edge.p1.X = pi_reference;
                        edge.Edge.p2.X = pi_reference;
                    }
                }

                ShapeList sl = new ShapeList();
                sl.AddEdgeList(edges);

                // join boundries
                const double min_dist = 0.0001;
                ShapeList jl = sl.Join(min_dist);

                // add lines to support shapes cut by the -PI,PI boundry
                bool fill_holes = true;
                // Every open chain's ends are collected; matching ends on the same angle column
                // are bridged in alternate pairs, closing a face that the seam cut into pieces.
                List<Point3F> points = new List<Point3F>();
                foreach (ShapeListItem sli in jl)
                {
                    if (sli.Shape is Polyline)
                    {
                        Polyline p = (Polyline)sli.Shape;
                        if (!p.Closed)
                        {
                            points.Add(p.FirstPoint);
                            points.Add(p.LastPoint);
                        }
                    }
                }

                if (points.Count > 0)
                {
                    List<Point3F> pl = points.OrderBy(a => (int)(a.X * 200000)).ThenBy(a => (int)(a.Y * 200000)).ToList();
                    // sort list
                    int length = 1;
                    double prev = pl[0].X;
                    double prevy = pl[0].Y;
                    bool add = true;
                    while (length < pl.Count)
                    {
                        double x = pl[length].X;
                        double y = pl[length].Y;
                        if ((x - prev) < 0.00002)
                        {
                            if (add)
                            {
                                jl.AddEntity(new Line(prev, prevy, x, y));
                            }
                            add = !add;
                        }
                        else
                        {
                            add = true;
                        }
                        prev = x;
                        prevy = y;
                        length += 1;
                    }
                }

                // re-Join boundries
                jl = jl.Join(min_dist);
                foreach (ShapeListItem sli in jl)
                {
                    if ( sli.Shape is Polyline)
                        if (!((Polyline)sli.Shape).Closed)
                        {
                            fill_holes = false;
                            break;
                        }
                }

                // identify all the closed and <max> unclosed shapes
                ShapeList ol = jl;
                if (fill_holes)
                {
                    ol = jl.DetectRegions(false);
                    ol.ClearIDs();
                }
                else
                {
                    // use the extents box
                    ThisApplication.AddLogMessage("Error closing boundaries {0}", new object[] { this.parent.face.FaceGeometry.Ref });
                    Point3F sp, ep;
                    ep = Point3F.Undefined;
                    sp = Point3F.Undefined;
                    jl.GetExtrema(ref sp, ref ep);

                    ol = new ShapeList();
                    ol.AddEntity(new PolyRectangle(sp, ep.X - sp.X, ep.Y - sp.Y));
                }

                foreach (ShapeListItem sli in ol)
                {
                    Region r = null;
                    if (sli.Shape is Region)
                    {
                        r = sli.Shape as Region;
                    }
                    if (sli.Shape is Polyline)
                    {
                        r = new Region(sli.Shape as Polyline);
                    }

                    if (r != null)
                    {
                        Point3F sp, ep;
                        ep = Point3F.Undefined;
                        sp = Point3F.Undefined;
                        r.GetExtrema(ref sp, ref ep);

                        // The angular step θ with R(1 − cos θ) = resolution; the height step is
                        // passed as 0.0.
                        double r_segment = Math.Acos(Math.Abs(cylinder.Radius - parent.file._resolution) / cylinder.Radius);
                        Surface s = CAD3DUtils.RegionToCylinderSurface(r, parent.file._resolution, sp.X, ep.X, sp.Y, ep.Y, r_segment, 0.0);

                        if (s != null)
                        {
                            // map angle / height back onto the cylinder
                            for (int j = 0; j < s.Points.Count; ++j)
                            {
                                Point3F orig_point = s.Points[j];
                                // Wraps (angle, height) back to (R cos θ, R sin θ, height).
                                Point3F correct_point = new Point3F(cylinder.Radius * Math.Cos(orig_point.X), cylinder.Radius * Math.Sin(orig_point.X), orig_point.Y);
                                s.Points[j] = correct_point;
                            }

                            s.Transform = this.placement * this.parent.transform;
                            if (!this.parent.face.SameSense)
                            {
                                s.InvertFaces();
                            }
                            doc.Add(s);

                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// Meshes a surface of linear extrusion as a strip: its swept B-spline curve is flattened
        /// and copied once along the extrusion direction. The strip length is taken from the
        /// longest face edge parallel to the axis. No placement is set, so the mesh is built
        /// directly in file coordinates.
        /// </summary>
        internal class STEPSurfaceOfLinearExtrusion : STEPSurface
        {
            STEPFileIO.SurfaceOfLinearExtrusion surface;

            public STEPSurfaceOfLinearExtrusion(STEPFaceSurface ParentSurface, STEPFileIO.SurfaceOfLinearExtrusion Surface) : base(ParentSurface)
            {
                surface = Surface;
            }

            public override bool Parse(CADFile doc)
            {
                // The extrusion vector is the direction scaled by the STEP vector's magnitude;
                // only its direction is used below.
                Vector3F axis = parent.file._GetVector(surface.ExtrusionAxis.Ref);
                if (axis.IsUndefined)
                {
                    ThisApplication.AddLogMessage("ExtrusionAxis undefined");
                    return false;
                }

                Point3F edge_start = Point3F.Undefined;
                Vector3F edge_direction = Vector3F.Undefined;
                double edge_length = 0;
                foreach (STEPEdgeLoop el in this.parent.bounds)
                {
                    foreach (STEPEdge st_e in el.Edges)
                    {
                        Vector3F dir = new Vector3F(st_e.Start, st_e.End);
                        double cos = Vector3F.DotProduct(axis.Unit(), dir.Unit());
                        // Only edges count for which the dot product of the unit axis with the edge's unit
                        // chord is within 1E-8 of ±1. The longest such edge sets the start and the
                        // strip length, with its direction turned to point along the axis.
                        if (Math.Abs(Math.Abs(cos) - 1) < 1E-8)
                        {
                            if (edge_direction.IsUndefined || dir.Length > edge_length)
                            {
                                if (cos < 0)
                                {
                                    dir.Invert();
                                    edge_start = st_e.End;
                                }
                                else
                                {
                                    edge_start = st_e.Start;
                                }
                                edge_direction = dir;
                                edge_length = dir.Length;
                            }
                        }
                    }
                }

                STEPFileIO.Curve sweep = parent.file._GetEntity<STEPFileIO.Curve>(surface.SweptCurve);
                if (sweep == null)
                {
                    return false;
                }
                if (sweep is STEPFileIO.BSplineCurveWithKnots)
                {
                    Spline spline = parent.file._GetSpline(sweep as STEPFileIO.BSplineCurveWithKnots);
                    Polyline poly = spline.ToPolyline(parent.file._resolution / 2).RemoveArcs(parent.file._resolution / 2);
                    Point3F p1 = poly.FirstPoint;
                    // a is how far the profile's first point lies past edge_start along the edge
                    // direction. Adding −a along the unit axis slides the whole profile back so it
                    // starts level with edge_start. Example: a = 5 moves every profile point 5
                    // units back along the axis.
                    double a = Vector3F.DotProduct(new Vector3F(edge_start, p1), edge_direction.Unit());
                    axis = axis.Unit();
                    axis *= -a;
                    Surface s = new Surface();
                    // Two points per profile point: even indices lie on the shifted profile, odd
                    // ones on the same point moved by edge_direction.
                    s.Points = new Point3FArray(poly.Points.Count * 2, true);
                    s.Faces = new TriangleFace[(poly.Points.Count - 1) * 2];
                    int idx = 0;
                    for (int i = 0; i < poly.Points.Count; ++i)
                    {
                        Point3F p = poly.Points[i].Point;
                        p.X += axis.X;
                        p.Y += axis.Y;
                        p.Z += axis.Z;
                        s.Points.Add(p);
                        Point3F p_o = p;
                        p_o.X += edge_direction.X;
                        p_o.Y += edge_direction.Y;
                        p_o.Z += edge_direction.Z;
                        s.Points.Add(p_o);
                        // Two triangles per profile segment join row i to row i+1. Example: with 3
                        // profile points, segment 0 gives (0, 2, 1) and (2, 3, 1), and 4 faces in
                        // all.
                        if (i < poly.Points.Count - 1)
                        {
                            s.Faces[idx++] = new TriangleFace() { A = i * 2, B = i * 2 + 2, C = i * 2 + 1 };
                            s.Faces[idx++] = new TriangleFace() { A = i * 2 + 2, B = i * 2 + 3, C = i * 2 + 1 };
                        }
                    }
                    if (!parent.face.SameSense)
                    {
                        s.InvertFaces();
                    }
                    s.Tag = parent.DebugTag;
                    // Only the assembly transform is applied; the points are already in file
                    // coordinates.
                    s.Transform *= parent.transform;
                    doc.Add(s);
                }
                else 
                {
                    ThisApplication.AddLogMessage(string.Format("Unhandled swept curve type {0}", sweep.TypeName));
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Meshes a surface of revolution by turning its flattened B-spline profile about the axis,
        /// through the angle between the ends of the first face edge that spans an angle about that
        /// axis.
        /// </summary>
        internal class STEPSurfaceOfRevolution : STEPSurface
        {
            STEPFileIO.SurfaceOfRevolution surface;

            public STEPSurfaceOfRevolution(STEPFaceSurface ParentSurface, STEPFileIO.SurfaceOfRevolution Surface) : base(ParentSurface)
            {
                surface = Surface;
            }

            public override bool Parse(CADFile doc)
            {
                STEPFileIO.Axis1Placement sp = parent.file._GetEntity<STEPFileIO.Axis1Placement>(surface.AxisPosition);
                if (sp == null)
                {
                    return false;
                }
                //
                // get axis
                Point3F center = parent.file._GetPoint(sp.Location);
                // The axis defaults to +Z when the placement has no direction reference; the
                // location is the centre of rotation.
                Vector3F axis = new Vector3F(0,0,1);
                if (sp.Axis.Ref != 0)
                {
                    axis = parent.file._GetDirection(sp.Axis.Ref);
                }

                //
                // determine boundaries of revolve
                Vector3F revolve_start = Vector3F.Undefined;
                Vector3F revolve_end = Vector3F.Undefined;
                double revolve_angle = 0.0;
                foreach (STEPEdgeLoop el in this.parent.bounds)
                {
                    foreach (STEPEdge st_e in el.Edges)
                    {
                        // Edges touching the centre are skipped because their direction from the
                        // axis is undefined.
                        Vector3F rv1 = new Vector3F(center, st_e.Start);
                        Vector3F rv2 = new Vector3F(center, st_e.End);
                        if (rv1.Length < 1E-8 || rv2.Length < 1E-8)
                        {
                            continue;
                        }
                        // v1 and v2 are unit vectors from the axis out to the edge ends,
                        // perpendicular to it. An edge whose ends point the same way or exactly
                        // opposite (|cos| = 1) gives no angle and is passed over.
                        double l1 = Vector3F.DotProduct(rv1, axis);
                        Vector3F v1 = new Vector3F(center + axis * l1, st_e.Start).Unit();
                        double l2 = Vector3F.DotProduct(rv2, axis);
                        Vector3F v2 = new Vector3F(center + axis * l2, st_e.End).Unit();
                        double cos = Vector3F.DotProduct(v1, v2);
                        // Example: v1 = (1, 0, 0), v2 = (0, 1, 0), axis +Z: the cross product is
                        // +Z, so revolve_start = v2, revolve_end = v1, and the angle is π/2.
                        if (Math.Abs(Math.Abs(cos) - 1) > 1E-8)
                        {
                            // The mesh below turns from revolve_start towards revolve_start x axis,
                            // that is clockwise about the axis, so it starts at the end from which
                            // the other end lies clockwise.
                            if (Vector3F.DotProduct(Vector3F.CrossProduct(v1, v2), axis) > 0)
                            {
                                revolve_start = v2;
                                revolve_end = v1;
                            }
                            else
                            {
                                revolve_start = v1;
                                revolve_end = v2;
                            }
                            // Acos limits the angle to at most π, and the break keeps the first
                            // qualifying edge of the current loop only; later loops can still
                            // replace it.
                            revolve_angle = Math.Acos(cos);
                            break;
                        }
                    }
                }
                if (revolve_start.IsUndefined || revolve_end.IsUndefined || revolve_angle == 0)
                {
                    return false;
                }

                STEPFileIO.Curve sweep = parent.file._GetEntity<STEPFileIO.Curve>(surface.SweptCurve);
                if (sweep == null)
                {
                    return false;
                }
                if (sweep is STEPFileIO.BSplineCurveWithKnots)
                {
                    Spline spline = parent.file._GetSpline(sweep as STEPFileIO.BSplineCurveWithKnots);
                    Polyline poly = spline.ToPolyline(parent.file._resolution / 2).RemoveArcs(parent.file._resolution / 2);

                    Point3F profile_start = poly.FirstPoint;
                    Point3F profile_end = poly.LastPoint;
                    Vector3F rvs = new Vector3F(center, profile_start);
                    Vector3F rvl = new Vector3F(center, profile_end);
                    // The profile end farther from the centre is the reference point for the
                    // profile's own frame.
                    Vector3F rv = rvs;
                    Point3F pstart = profile_start;
                    if (rvl.Length > rvs.Length)
                    {
                        rv = rvl;
                        pstart = profile_end;
                    }
                    double l = Vector3F.DotProduct(rv, axis);
                    Point3F cp = center + axis * l;
                    Vector3F pv = new Vector3F(cp, pstart);
                    double profile_radius = pv.Length;
                    pv = pv.Unit();
                    Vector3F py = Vector3F.CrossProduct(pv, axis).Unit();
                    // profile_mat maps a frame with X towards the profile point, Y = X × axis and
                    // Z = axis, centred on the axis, into file coordinates. revolve_mat is the
                    // same kind of frame with X along revolve_start.
                    Matrix4x4F profile_mat = new Matrix4x4F(
                        pv.X, pv.Y, pv.Z, 0,
                        py.X, py.Y, py.Z, 0,
                        axis.X, axis.Y, axis.Z, 0,
                        center.X, center.Y, center.Z, 1);

                    py = Vector3F.CrossProduct(revolve_start, axis).Unit();
                    Matrix4x4F revolve_mat = new Matrix4x4F(
                        revolve_start.X, revolve_start.Y, revolve_start.Z, 0,
                        py.X, py.Y, py.Z, 0,
                        axis.X, axis.Y, axis.Z, 0,
                        center.X, center.Y, center.Z, 1);

                    // The angular step θ with r(1 − cos θ) = resolution for the profile radius.
                    // divisions rounds angle/θ and the step is evened out. Example: r = 10 and a
                    // resolution of 0.01 give θ ≈ 0.0447; over π/2 that makes 35 divisions of
                    // about 0.0449 rad.
                    double res = Math.Abs(Math.Acos(Math.Abs(profile_radius - parent.file._resolution) / profile_radius));
                    int divisions = (int)(revolve_angle / res +0.5);
                    res = revolve_angle / divisions;
                    // When divisions rounds to 0 the division gives infinity, and Math.Min brings
                    // the step back to the full angle.
                    res = Math.Min(res, revolve_angle);
                    int idx_start = poly.Points.Count;

                    Surface s = new Surface();
                    s.Points = new Point3FArray(idx_start * (divisions + 1), true);
                    s.Faces = new TriangleFace[(idx_start - 1) * 2 * divisions];
                    int idx = 0;
                    double curr_angle = 0;
                    for (int i = 0; i <= divisions; ++i)
                    {
                        Matrix4x4F rot_mat = Matrix4x4F.RotationZ(curr_angle);
                        // Each ring takes the profile into its own frame, rotates it about Z by
                        // the ring's angle, then places it in the revolve frame, so ring 0 lies
                        // along revolve_start.
                        Matrix4x4F revolve_transform = profile_mat.Invert() * rot_mat * revolve_mat;
                        for (int j = 0; j < idx_start; ++j)
                        {
                            Point3F p = poly.Points[j].Point;
                            p = p * revolve_transform;
                            s.Points.Add(p);
                            // Two triangles per profile segment between ring i and ring i+1.
                            // Example: with 3 profile points, ring 0, segment 0 gives (0, 1, 4)
                            // and (0, 4, 3).
                            if (j < idx_start - 1 && i < divisions)
                            {
                                s.Faces[idx++] = new TriangleFace() { A = idx_start * i + j, B = idx_start * i + j + 1, C = idx_start * (i + 1) + j + 1 };
                                s.Faces[idx++] = new TriangleFace() { A = idx_start * i + j, B = idx_start * (i + 1) + j + 1, C = idx_start * (i +1) + j };
                            }
                        }
                        curr_angle += res;
                    }
                    if (!parent.face.SameSense)
                    {
                        s.InvertFaces();
                    }
                    s.Tag = parent.DebugTag;
                    s.Transform *= parent.transform;
                    doc.Add(s);
                }
                else
                {
                    ThisApplication.AddLogMessage(string.Format("Unhandled swept curve type {0}", sweep.TypeName));
                    return false;
                }
                return true;
            }
        }

        #endregion

        /// <summary>
        /// Meshes a B-spline surface with knots by building a SplineSurface from the STEP data and
        /// rendering it at a fixed step count from the configuration.
        /// </summary>
        internal class STEPBSplineSurfaceWithKnots : STEPSurface
        {
            STEPFileIO.BSplineSurfaceWithKnots surface;

            public STEPBSplineSurfaceWithKnots(STEPFaceSurface ParentSurface, STEPFileIO.BSplineSurfaceWithKnots Surface) : base(ParentSurface)
            {
                surface = Surface;
            }
            /// <summary>
            /// Expands the knot values by their multiplicities, collects control points row by row
            /// with weights, and copies degrees and closed flags. Example: U knots [0, 1] with
            /// multiplicities [4, 4] become [0, 0, 0, 0, 1, 1, 1, 1].
            /// </summary>
            SplineSurface GetSplineSurface()
            {
                SplineSurface ss = new SplineSurface();

                // generate combined knots list
                int ucount = 0;
                foreach (int m in surface.UMultiplicities)
                {
                    ucount += m;
                }
                ss.UKnots = new double[ucount];
                ucount = 0;
                for (int i = 0; i < surface.UKnots.Length; ++i)
                {
                    for (int j = 0; j < surface.UMultiplicities[i]; ++j)
                    {
                        ss.UKnots[ucount++] = surface.UKnots[i];
                    }
                }

                int vcount = 0;
                foreach (int m in surface.VMultiplicities)
                {
                    vcount += m;
                }
                ss.VKnots = new double[vcount];
                ucount = 0;
                for (int i = 0; i < surface.VKnots.Length; ++i)
                {
                    for (int j = 0; j < surface.VMultiplicities[i]; ++j)
                    {
                        ss.VKnots[ucount++] = surface.VKnots[i];
                    }
                }

                ss.Weights = new double[surface.ControlPointsList.Count][];
                ss.ControlPoints = new List<Point3FArray>(surface.ControlPointsList.Count);

                // generate control point list
                for (int i = 0; i < surface.ControlPointsList.Count; ++i)
                {
                    Point3FArray ctrl_points = new Point3FArray(surface.ControlPointsList[i].Count, true);
                    ss.ControlPoints.Add(ctrl_points);
                    ss.Weights[i] = new double[surface.ControlPointsList[i].Count];
                    for (int j = 0; j < surface.ControlPointsList[i].Count; ++j)
                    {
                        Point3F ctrl = parent.file._GetPoint(surface.ControlPointsList[i][j]);

                        ctrl_points.Add(ctrl);
                        // Non-rational surfaces get weight 1.0 for every control point; rational
                        // ones take their weights at the same row and column.
                        if (surface.RationalBSpline != null)
                        {
                            ss.Weights[i][j] = surface.RationalBSpline.Weights[i][j];
                        }
                        else
                        {
                            ss.Weights[i][j] = 1.0;
                        }
                    }
                }
                ss.UDegree = surface.UDegree;
                ss.VDegree = surface.VDegree;
                // A missing closed flag counts as not closed.
                ss.UClosed = surface.UClosed ?? false;
                ss.VClosed = surface.VClosed ?? false;
                ss.Update();
                return ss;
            }

            /// <summary>
            /// The face bounds are still gathered, but the mesh comes from the spline alone; only
            /// the assembly transform is applied, as the control points are in file coordinates.
            /// </summary>
            public override bool Parse(CADFile doc)
            {
                if (!this._GetBoundingPolys())
                    return false;

                SplineSurface ss = GetSplineSurface();

                // render surface to mesh
                Surface s = ss.RenderToMesh(ElroBexConfig.Defaults.SplineCurveSteps);
                if (s != null)
                {
                    if (!parent.face.SameSense)
                    {
                        s.InvertFaces();
                    }
                    s.Tag = parent.DebugTag;
                    s.Transform *= parent.transform;
                    doc.Add(s);
                }
                return true;
            }
        }

        /// <summary>
        /// Meshes a planar face: each loop's edges are moved into the plane's frame and joined, all
        /// loops are joined into regions, and each region is triangulated flat and placed back with
        /// the plane's placement.
        /// </summary>
        internal class STEPPlaneSurface : STEPSurface
        {
            STEPFileIO.Plane plane;
            static bool debug_dump = false;

            public STEPPlaneSurface(STEPFaceSurface ParentSurface, STEPFileIO.Plane Plane) : base(ParentSurface)
            {
                this.plane = Plane;

                STEPPlacement position = parent.file._GetPlacement(plane.Position);
                placement = position.Transform;
                placement_inverse = placement.Invert();
            }

            public override bool Parse(CADFile doc)
            {

                // Gap tolerance used when joining edge pieces into loops.
                double d = 0.0001;
                ShapeList l3 = new ShapeList();
                foreach (STEPEdgeLoop el in this.parent.bounds)
                {
                    ShapeList l2 = new ShapeList();
                    l2.JoinOnAdd = true;
                    foreach (STEPEdge st_e in el.Edges)
                    {
                        if (st_e.CBEntity != null)
                        {
                            Entity e = st_e.CBEntity.Clone();
                            // Moves the cloned edge into the plane's local frame, where the plane
                            // is z = 0.
                            e.Transform = e.Transform * placement_inverse;

                            if (e.ApplyTransformation())
                            {
                                e.Transform = Matrix4x4F.Identity; // Don't Want to apply plane transformation 
                            }
                            else
                            {
                                // If baking fails, a message is logged and the entity still
                                // carries the composed transform when it is added to the loop.
                                ThisApplication.AddLogMessage(parent.surf.Name + " uh oh");
                            }
                            l2.AddEntity(e);
                        }
                    }
                    // Each loop's pieces are joined on their own before all loops are combined.
                    l3.AddRange(l2.Join(d));
                }

                // Joins across loops and builds regions from the closed outlines; their IDs are
                // cleared before use.
                ShapeList l4 = l3.Join(d).DetectRegions(false);
                l4.ClearIDs();
                foreach (ShapeListItem ji in l4)
                {
                    Region r = null;
                    if (ji.Shape is Region)
                    {
                        r = ji.Shape as Region;
                    }
                    if (ji.Shape is Polyline)
                    {
                        r = new Region(ji.Shape as Polyline);
                    }

                    if (r != null)
                    {
                        // The region is triangulated in the plane's own XY coordinates, then moved
                        // into place by its placement and the assembly transform.
                        Surface s = CAD3DUtils.RegionToSurface(r, this.parent.file._resolution);
                        if (s != null)
                        {
                            s.Transform = this.placement * this.parent.transform;
                            if (!this.parent.face.SameSense)
                            {
                                s.InvertFaces();
                            }
                            doc.Add(s);
                        }
                    }
                }
                return true;

            }
        }

        /// <summary>
        /// Wraps one STEP face during conversion. Parse resolves its surface geometry, gathers its
        /// edge loops into bounds, and picks the converter for the surface type. AddEdgesToDoc
        /// later adds the loop curves to the document.
        /// </summary>
        internal class STEPFaceSurface
        {
            public STEPFile file;
            public STEPFileIO.FaceSurface face;
            public STEPFileIO.Surface surf;
            /// <summary>
            /// Edge loops of this face, filled by GetBounds and read by the converters and
            /// AddEdgesToDoc.
            /// </summary>
            internal List<STEPEdgeLoop> bounds;
            public CADFile doc;
            /// <summary>
            /// Text naming the solid or shell and face this face came from; meshes from the swept
            /// and B-spline converters carry it as their Tag.
            /// </summary>
            public string DebugTag;
            /// <summary>
            /// Assembly transform including the unit scale, set by AddConnectedFaceSet; applied
            /// after each surface's placement.
            /// </summary>
            public Matrix4x4F transform;
            public STEPFaceSurface(STEPFile File, STEPFileIO.FaceSurface Face)
            {
                file = File;
                face = Face;
                transform = Matrix4x4F.Identity;
            }

            /// <summary>
            /// Returns false for a missing surface, a face kind other than AdvancedFace, or an
            /// unhandled surface type, each logged. Otherwise it returns the converter's result.
            /// </summary>
            public bool Parse(CADFile doc)
            {
                // A missing or mistyped geometry reference resolves to null, and the face is
                // skipped.
                surf = file._GetEntity<STEPFileIO.Surface>(face.FaceGeometry);
                if (surf == null)
                    return false;

                if (!GetBounds())
                    return false;
                if (face is STEPFileIO.AdvancedFace)
                {
                    if (surf is STEPFileIO.ElementarySurface)
                    {
                        if (surf is STEPFileIO.Plane)
                        {
                            STEPPlaneSurface ps = new STEPPlaneSurface(this, surf as STEPFileIO.Plane);
                            return ps.Parse(doc);
                        }
                        else if (surf is STEPFileIO.CylindricalSurface)
                        {
                            STEPCylindricalSurface cs = new STEPCylindricalSurface(this, surf as STEPFileIO.CylindricalSurface);
                            return cs.Parse(doc);
                        }
                        else if (surf is STEPFileIO.ConicalSurface)
                        {
                            STEPConicalSurface cs = new STEPConicalSurface(this, surf as STEPFileIO.ConicalSurface);
                            return cs.Parse(doc);
                        }
                        else if (surf is STEPFileIO.ToroidalSurface)
                        {
                            STEPToroidalSurface ts = new STEPToroidalSurface(this, surf as STEPFileIO.ToroidalSurface);
                            return ts.Parse(doc);
                        }
                        else if (surf is STEPFileIO.SphericalSurface)
                        {
                            STEPSphericalSurface ss = new STEPSphericalSurface(this, surf as STEPFileIO.SphericalSurface);
                            return ss.Parse(doc);
                        }

                        else
                        {
                            ThisApplication.AddLogMessage(string.Format("STEP surface {0} unhandled", surf.TypeName));
                            return false;
                        }
                    }
                    else if (surf is STEPFileIO.SweptSurface)
                    {
                        if (surf is STEPFileIO.SurfaceOfLinearExtrusion)
                        {
                            STEPSurfaceOfLinearExtrusion se = new STEPSurfaceOfLinearExtrusion(this, surf as STEPFileIO.SurfaceOfLinearExtrusion);
                            return se.Parse(doc);
                        }
                        else if (surf is STEPFileIO.SurfaceOfRevolution)
                        {
                            STEPSurfaceOfRevolution sr = new STEPSurfaceOfRevolution(this, surf as STEPFileIO.SurfaceOfRevolution);
                            return sr.Parse(doc);
                        }
                        else
                        {
                            ThisApplication.AddLogMessage(string.Format("STEP surface {0} unhandled", surf.TypeName));
                            return false;
                        }
                    }
                    else if (surf is STEPFileIO.BoundedSurface)
                    {
                        if (surf is STEPFileIO.BSplineSurfaceWithKnots)
                        {
                            return new STEPBSplineSurfaceWithKnots(this, surf as STEPFileIO.BSplineSurfaceWithKnots).Parse(doc);
                        }
                        else
                        {
                            ThisApplication.AddLogMessage(string.Format("STEP surface {0} unhandled", surf.TypeName));
                            return false;
                        }
                    }
                    else
                    {
                        ThisApplication.AddLogMessage(string.Format("STEP surface {0} unhandled", surf.TypeName));
                        return false;
                    }
                }
                else
                {
                    ThisApplication.AddLogMessage(string.Format("STEP face {0} unhandled", face.TypeName));
                    return false;
                }
            }

            /// <summary>
            /// Resolves each face bound to its loop; edge loops are converted into STEPEdgeLoops
            /// and other loop kinds are only logged. It returns true in every case.
            /// </summary>
            private bool GetBounds()
            {
                bounds = new List<STEPEdgeLoop>();
                foreach (STEPFileIO.EntityRef<STEPFileIO.FaceBound> bound in face.Bounds)
                {
                    STEPFileIO.FaceBound fb = file._GetEntity<STEPFileIO.FaceBound>(bound);
                    if (fb != null)
                    {
                        STEPFileIO.Loop l = file._GetEntity<STEPFileIO.Loop>(fb.Bound);
                        if (l != null)
                        {
                            if (l is STEPFileIO.EdgeLoop)
                            {
                                STEPEdgeLoop el = file._GetEdgeLoop(fb.Bound.Ref, l as STEPFileIO.EdgeLoop);
                                if (el != null)
                                {
                                    bounds.Add(el);
                                }
                            }
                            else
                            {
                                ThisApplication.AddLogMessage(string.Format("STEP edge loop {0} unhandled", l.TypeName));
                            }
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Adds each edge curve of the face to the document once per edges_added key. The
            /// transform is multiplied into the edge entity in place, and that same object is
            /// added.
            /// </summary>
            public void AddEdgesToDoc(CADFile doc, Dictionary<int, bool> edges_added, Matrix4x4F transform)
            {
                if (bounds == null)
                {
                    return;
                }
                foreach (STEPEdgeLoop el in bounds)
                {
                    foreach (STEPEdge step_e in el.Edges)
                    {
                        if (step_e.CBEntity != null)
                        {
                            // EdgeRef is the STEP edge id set by _GetStepEdge; the dictionary is
                            // cleared per assembly node by AddTreeNode.
                            if (!edges_added.ContainsKey(step_e.EdgeRef))
                            {
                                edges_added.Add(step_e.EdgeRef, true);
                                step_e.CBEntity.Transform *= transform;
                                doc.Add(step_e.CBEntity);
                            }
                        }
                    }
                }
            }
        }

        public STEPFile()
        {
        }

        /// <summary>
        /// The path is handed to the base class.
        /// </summary>
        public STEPFile(string fullpath)
            : base(fullpath)
        {
        }

        /// <summary>
        /// A file-dialog filter string in "description|patterns" form for .stp and .step files.
        /// </summary>
        public override string FileFilter
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return "STEP File (*.stp,*.step)|*.stp;*.step"; }
        }

        #region read

        /// <summary>
        /// A garbage collection is forced once reading ends, whether or not it succeeded.
        /// Exceptions from parsing are not caught here. Numbers are read with the invariant
        /// culture, whatever the thread's culture is.
        /// </summary>
        public override bool ReadFile(string path)
        {
            // The current culture is saved so the finally block can put it back even when parsing
            // throws.
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
                this.FullPath = path;
                return _ReadFile();
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                System.GC.Collect();
            }
        }

        /// <summary>
        /// Lexes and parses the file at FullPath into one parse tree, visits it to build the entity
        /// table, and builds the assembly tree from those entities. It returns true once all steps
        /// have run; errors surface as exceptions from the error listener.
        /// </summary>
        protected bool _ReadFile()
        {
            var input = new AntlrFileStream(this.FullPath);
            STEPFileIO.STEPFileLexer lexer = new STEPFileIO.STEPFileLexer(input);
            STEPFileIO.STEPErrorListener erl = new STEPFileIO.STEPErrorListener();
            lexer.AddErrorListener(erl);
            var tokens = new CommonTokenStream(lexer);
            STEPFileIO.STEPFileParser parser = new STEPFileIO.STEPFileParser(tokens);
            // The error listener throws at the first syntax error, with its line, instead of
            // letting the parser recover, so a malformed file never reaches the visitor.
            parser.AddErrorListener(erl);
            ThisApplication.AddLogMessage("Parsing file...");
            STEPFileIO.STEPFileParser.CompileUnitContext unit = parser.compileUnit();

            // A new visitor per read, so entities from an earlier file are not mixed in.
            _visitor = new STEPFileIO.STEPFileVisitor();
            // Placements from an earlier file are dropped; _GetPlacement rebuilds the cache on
            // demand.
            _placements = null;
            _edge_cache = new Dictionary<KeyValuePair<STEPFileIO.EntityRef<STEPFileIO.Edge>, bool>, STEPEdge>();
            ThisApplication.AddLogMessage("Extracting objects...");
                       
            _visitor.Visit(unit);
            _asm_tree = new STEPFileIO.STEPAssemblyTree();
            // The assembly tree is built from the finished entity table, so it must come after the
            // visit.
            _asm_tree.Populate(_visitor.Entities);
                    
            return true;
        }

        #endregion

        #region side effects

        /// <summary>
        /// Walks every root representation node (ParentRef 0) into the document. The file name
        /// without extension serves as the layer name when a product has no name. Exceptions are
        /// passed to HandleException and give false. The entity table is released at the end in all
        /// cases, so ReadFile must run again before another call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool AddToDocument(CADFile doc)
        {
            // Shared by the whole walk so an edge is not added twice, but AddTreeNode clears it at
            // each node.
            Dictionary<int, bool> edges_added = new Dictionary<int, bool>();
            _doc = doc;
            try
            {
                if (_visitor == null || _asm_tree == null)
                {
                    return false;
                }
                foreach (STEPFileIO.RepresentationRelationshipNode n in _asm_tree.ShapeRepresentations.Values)
                {
                    if (n.ParentRef == 0)
                    {
                        AddTreeNode(doc, n, edges_added, Matrix4x4F.Identity, Path.GetFileNameWithoutExtension(this.FullPath));
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                ThisApplication.HandleException(ex);
                return false;
            }
            finally
            {
                _visitor = null;
            }
        }

        /// <summary>
        /// Opens a uniquely named layer for one assembly node, adds the node's representation, then
        /// recurses into its children. Each child's placement is composed in front of the parent's
        /// transform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddTreeNode(CADFile doc, STEPFileIO.RepresentationRelationshipNode node, Dictionary<int, bool> edges_added, Matrix4x4F transform, string productname)
        {
            // The layer is named after the product when it has a name; otherwise the name passed
            // down by the parent is used.
            string layername = productname;
            if (node.ProductDef != null)
            {
                if (!string.IsNullOrEmpty(node.ProductDef.Name))
                {
                    layername = node.ProductDef.Name;
                }
            }
            // A still-empty active layer, such as one opened for a node without geometry, is
            // removed before a new layer is made.
            if (_doc.ActiveLayer.Entities.Count == 0)
            {
                // remove the unused layer
                _doc.Layers.Remove(_doc.ActiveLayer);
            }

            // Finds a free name by appending 1, 2, … to the base name. Example: with "Bolt" and
            // "Bolt1" taken, the layer becomes "Bolt2".
            if (_doc.HasLayer(layername))
            {
                string base_name = layername;
                int i = 1;
                while (_doc.HasLayer(layername = base_name + i.ToString()))
                {
                    ++i;
                }
            }
            _doc.CreateLayer(layername);
            _doc.SetActiveLayer(layername);
            // The new layer has no colour yet, so the first fill colour found will be applied to
            // it.
            _layer_colour_set = false;
            edges_added.Clear();
            STEPFileIO.Representation rep = _GetEntity<STEPFileIO.Representation>(node.RepresentationRef);
            if (rep != null)
            {
                AddRepresenation(doc, rep, edges_added, transform);
            }
            foreach (STEPFileIO.RepresentationRelationshipLink l in node.Children)
            {
                // Children without a transformation reference keep a copy of the parent's
                // transform.
                Matrix4x4F tansform_temp = new Matrix4x4F(transform);
                if (l.TransformationRef != 0)
                {
                    // Row-vector order: the child's placement applies first, then the parent's
                    // transform.
                    tansform_temp = _GetPlacement(l.TransformationRef).Transform * transform;
                }
                // The child inherits this node's final layer name as its fallback name.
                AddTreeNode(doc, _asm_tree.ShapeRepresentations[l.RepresentationRef], edges_added, tansform_temp, layername);
            }
        }

        /// <summary>
        /// Walks a STEPShapeTreeNode using either its Rep1 or its Rep2 map of child id to
        /// transformation id. Each child's transform is built from identity and its own placement
        /// only; the incoming transform applies just to this node's representation.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddTreeNode(CADFile doc, STEPShapeTreeNode node, bool UseRep1, Dictionary<int, bool> edges_added, Matrix4x4F transform)
        {
            STEPFileIO.Representation rep = _GetEntity<STEPFileIO.Representation>(node.Node);
            if (rep != null)
            {
                AddRepresenation(doc, rep, edges_added, transform);
            }
            foreach (KeyValuePair<int, int> l in UseRep1 ? node.Rep1 : node.Rep2)
            {
                int refid = l.Key;
                int xrefid = l.Value;
                Matrix4x4F new_transform = Matrix4x4F.Identity;
                if (xrefid != 0)
                {
                    STEPFileIO.StepEntity vp = _GetEntity<STEPFileIO.StepEntity>(xrefid);
                    if (vp != null)
                    {
                        if (vp is STEPFileIO.ItemDefinedTransformation)
                        {
                            STEPFileIO.ItemDefinedTransformation tr = vp as STEPFileIO.ItemDefinedTransformation;
                            // Which side of the item-defined transformation is used depends on the
                            // direction of the walk: TransformItem2 for Rep1, TransformItem1 for
                            // Rep2.
                            if (UseRep1)
                            {
                                STEPPlacement p = _GetPlacement(tr.TransformItem2.Ref);
                                new_transform *= p.Transform;
                            }
                            else
                            {
                                STEPPlacement p = _GetPlacement(tr.TransformItem1.Ref);
                                new_transform *= p.Transform;
                            }
                        }
                    }
                }
                AddTreeNode(doc, _shape_tree.Nodes[refid], UseRep1, edges_added, new_transform);
            }
        }

        /// <summary>
        /// Resets the unit factors, reads them from the representation's context, derives the
        /// resolution, and adds every item with the unit scale appended to the transform.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddRepresenation(CADFile doc, STEPFileIO.Representation representation, Dictionary<int, bool> edges_added, Matrix4x4F transform)
        {
            _angle_conversion = 1.0;
            _length_scale = 1.0;
            this.CheckAngleConversion(representation.ContextOfItems.Ref);
            // Resolution in file units so that after scaling it equals the configured value,
            // floored at GeneralTolerance. Example: a scale of 1000 divides the default by 1000.
            this._resolution = ElroBexConfig.Defaults.STEPResolution / _length_scale;
            this._resolution = Math.Max(_resolution, ElroBexConfig.Defaults.GeneralTolerance);

            // The scale comes last, so both the file-unit geometry and the file-unit translations
            // of the placements are converted.
            transform *= Matrix4x4F.ScaleMatrix(this._length_scale);

            foreach (STEPFileIO.EntityRef<STEPFileIO.RepresentationItem> r in representation.Items)
            {
                AddRepresenationItem(doc, r, edges_added, transform);
            }
        }

        /// <summary>
        /// Searches a compound context for a GlobalUnitAssignedContext and sets _angle_conversion
        /// from its plane angle unit and _length_scale from its length unit. Any other kind of
        /// context leaves both factors at 1.0.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CheckAngleConversion(int context_ref)
        {
            STEPFileIO.StepEntity context = _GetEntity<STEPFileIO.StepEntity>(context_ref);
            if (context is STEPFileIO.CompoundStepEntity)
            {
                foreach (STEPFileIO.StepEntity e in (context as STEPFileIO.CompoundStepEntity).Children)
                {
                    if (e is STEPFileIO.GlobalUnitAssignedContext)
                    {
                        foreach (STEPFileIO.EntityRef<STEPFileIO.StepUnit> su in (e as STEPFileIO.GlobalUnitAssignedContext).Units)
                        {
                            STEPFileIO.StepUnit s = _GetEntity<STEPFileIO.StepUnit>(su);
                            if (s is STEPFileIO.PlaneAngleUnit)
                            {
                                STEPFileIO.PlaneAngleUnit p = s as STEPFileIO.PlaneAngleUnit;
                                if (p.Units is STEPFileIO.SIUnit)
                                {
                                    // A plain SI radian needs no conversion.
                                    if ((p.Units as STEPFileIO.SIUnit).Name == STEPFileIO.SIUnitName.RADIAN)
                                    {
                                        _angle_conversion = 1.0;
                                    }
                                }
                                else if (p.Units is STEPFileIO.ConversionBasedUnit)
                                {
                                    STEPFileIO.ConversionBasedUnit cb = p.Units as STEPFileIO.ConversionBasedUnit;
                                    STEPFileIO.MeasureWithUnit m = _GetEntity<STEPFileIO.MeasureWithUnit>(cb.ConversionFactor);
                                    if (m != null)
                                    {
                                        STEPFileIO.StepUnit u = _GetEntity<STEPFileIO.StepUnit>(m.UnitComponent);
                                        if (u is STEPFileIO.PlaneAngleUnit)
                                        {
                                            STEPFileIO.PlaneAngleUnit pu = u as STEPFileIO.PlaneAngleUnit;
                                            if (pu.Units is STEPFileIO.SIUnit)
                                            {
                                                if ((pu.Units as STEPFileIO.SIUnit).Name == STEPFileIO.SIUnitName.RADIAN)
                                                {
                                                    _angle_conversion = m.ValueComponent;
                                                }
                                            }
                                            else
                                            {
                                                string units = "NULL";
                                                if (pu.Units != null)
                                                {
                                                    units = pu.Units.ToString();
                                                }
                                                ThisApplication.AddLogMessage("Unhandled plane angle units {0}", new object[] { units });
                                            }
                                        }
                                        else
                                        {
                                            ThisApplication.AddLogMessage("Unhandled plane angle units {0}", new object[] { u });
                                        }
                                    }
                                }
                                else
                                {
                                    string units = "NULL";
                                    if (p.Units != null)
                                    {
                                        units = p.Units.ToString();
                                    }
                                    ThisApplication.AddLogMessage("Unhandled plane angle units {0}", new object[] { units });
                                }
                            }
                            if (s is STEPFileIO.LengthUnit)
                            {
                                STEPFileIO.LengthUnit p = s as STEPFileIO.LengthUnit;
                                if (p.Units is STEPFileIO.SIUnit)
                                {
                                    STEPFileIO.SIUnit si = p.Units as STEPFileIO.SIUnit;
                                    // An SI metre, possibly prefixed, gives 1000 times its prefix
                                    // multiplier. Example: a multiplier of 0.001 gives 1.
                                    if (si.Name == STEPFileIO.SIUnitName.METRE)
                                    {
                                        _length_scale = 1000 * si.PrefixMultiplier;
                                    }
                                }
                                else if (p.Units is STEPFileIO.ConversionBasedUnit)
                                {
                                    STEPFileIO.ConversionBasedUnit cb = p.Units as STEPFileIO.ConversionBasedUnit;
                                    STEPFileIO.MeasureWithUnit m = _GetEntity<STEPFileIO.MeasureWithUnit>(cb.ConversionFactor);
                                    if (m != null)
                                    {
                                        STEPFileIO.StepUnit u = _GetEntity<STEPFileIO.StepUnit>(m.UnitComponent);
                                        if (u is STEPFileIO.LengthUnit)
                                        {
                                            STEPFileIO.LengthUnit lu = u as STEPFileIO.LengthUnit;
                                            if (lu.Units is STEPFileIO.SIUnit)
                                            {
                                                STEPFileIO.SIUnit si = lu.Units as STEPFileIO.SIUnit;
                                                if (si.Name == STEPFileIO.SIUnitName.METRE)
                                                {
                                                    // A conversion-based length multiplies its factor by
                                                    // 1000 and by the prefix of the metre unit it is
                                                    // measured in. Example: 25.4 of a unit with prefix
                                                    // multiplier 0.001 gives 25.4 × 1000 × 0.001 = 25.4.
                                                    _length_scale = m.ValueComponent * 1000 * si.PrefixMultiplier;
                                                }
                                            }
                                            else
                                            {
                                                string units = "NULL";
                                                if (lu.Units != null)
                                                {
                                                    units = lu.Units.ToString();
                                                }
                                                ThisApplication.AddLogMessage("Unhandled length units {0}", new object[] { units });
                                            }
                                        }
                                        else
                                        {
                                            ThisApplication.AddLogMessage("Unhandled length units {0}", new object[] { u });
                                        }
                                    }
                                }
                                else
                                {
                                    string units = "NULL";
                                    if (p.Units != null)
                                    {
                                        units = p.Units.ToString();
                                    }
                                    ThisApplication.AddLogMessage("Unhandled length units {0}", new object[] { units });
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Resolves an item reference; the item's style is applied before conversion, so its
        /// geometry lands on the layer that style selects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddRepresenationItem(CADFile doc, STEPFileIO.EntityRef<STEPFileIO.RepresentationItem> itemref, Dictionary<int, bool> edges_added, Matrix4x4F transform)
        {
            STEPFileIO.RepresentationItem item = _GetEntity<STEPFileIO.RepresentationItem>(itemref);
            if (item == null)
            {
                return;
            }
            CheckItemStyle(itemref.Ref);
            AddRepresenationItem(doc, itemref, item, edges_added, transform);
        }

        /// <summary>
        /// Follows an item's styles through presentation style assignment, surface style usage,
        /// side style, fill area and fill area style down to an RGB colour. That colour goes to the
        /// active layer, or the item is moved to another layer. Any link that is missing is
        /// skipped; one of another kind is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void CheckItemStyle(int itemref)
        {
            if (!_asm_tree.StyledItems.ContainsKey(itemref))
            {
                return;
            }
            foreach (STEPFileIO.EntityRef<STEPFileIO.StepEntity> r in _asm_tree.StyledItems[itemref].Styles)
            {
                STEPFileIO.StepEntity e = _GetEntity<STEPFileIO.StepEntity>(r);
                if (e == null)
                {
                    continue;
                }
                if (e is STEPFileIO.PresentationStyleAssignment)
                {
                    foreach (STEPFileIO.EntityRef<STEPFileIO.StepEntity> r1 in (e as STEPFileIO.PresentationStyleAssignment).Styles)
                    {
                        STEPFileIO.StepEntity e1 = _GetEntity<STEPFileIO.StepEntity>(r1);
                        if (e1 == null)
                        {
                            continue;
                        }
                        if (e1 is STEPFileIO.SurfaceStyleUsage)
                        {
                            STEPFileIO.SurfaceStyleUsage ss = e1 as STEPFileIO.SurfaceStyleUsage;
                            STEPFileIO.StepEntity e2 = _GetEntity<STEPFileIO.StepEntity>(ss.Style);
                            if (e2 == null)
                            {
                                continue;
                            }
                            if (e2 is STEPFileIO.SurfaceSideStyle)
                            {
                                foreach (STEPFileIO.EntityRef<STEPFileIO.StepEntity> r2 in (e2 as STEPFileIO.SurfaceSideStyle).Styles)
                                {
                                    STEPFileIO.StepEntity e3 = _GetEntity<STEPFileIO.StepEntity>(r2);
                                    if (e3 == null)
                                    {
                                        continue;
                                    }
                                    if (e3 is STEPFileIO.SurfaceStyleFillArea)
                                    {
                                        STEPFileIO.SurfaceStyleFillArea sfa = e3 as STEPFileIO.SurfaceStyleFillArea;
                                        STEPFileIO.FillAreaStyle s = _GetEntity<STEPFileIO.FillAreaStyle>(sfa.FillArea);
                                        if (s != null)
                                        {
                                            if (s != null)
                                            {
                                                foreach (STEPFileIO.EntityRef<STEPFileIO.StepEntity> r3 in s.FillStyles)
                                                {
                                                    STEPFileIO.StepEntity e4 = _GetEntity<STEPFileIO.StepEntity>(r3);
                                                    if (e4 == null)
                                                    {
                                                        continue;
                                                    }
                                                    if (e4 is STEPFileIO.FillAreaStyleColour)
                                                    {
                                                        STEPFileIO.FillAreaStyleColour fa = e4 as STEPFileIO.FillAreaStyleColour;
                                                        STEPFileIO.ColourSpecification s1 = _GetEntity<STEPFileIO.ColourSpecification>(fa.FillColour);
                                                        if (s1 != null)
                                                        {
                                                            if (s1 is STEPFileIO.ColourRGB)
                                                            {
                                                                STEPFileIO.ColourRGB crgb = s1 as STEPFileIO.ColourRGB;
                                                                // Components in 0..1 are scaled to 0..255, rounded
                                                                // and capped at 255. Example: 0.5 gives (int)128.0 =
                                                                // 128, and 1.0 gives 255. Alpha is fully opaque.
                                                                System.Drawing.Color col = System.Drawing.Color.FromArgb(255, Math.Min((int)(crgb.Red * 255 + 0.5), 255), Math.Min((int)(crgb.Green * 255 + 0.5), 255), Math.Min((int)(crgb.Blue * 255 + 0.5), 255));
                                                                // Once the layer has a colour, a different colour
                                                                // moves the item to another layer and the first
                                                                // colour is kept.
                                                                if (_layer_colour_set)
                                                                {
                                                                    // more than one colour set per layer
                                                                    if (_doc.ActiveLayer.Color != col)
                                                                    {
                                                                        // need to choose a new sub layer based on the name assigned by the file
                                                                        bool layer_ok = false;
                                                                        // Only layers after the active one in the list are
                                                                        // searched, from the end back; the first with the
                                                                        // same colour becomes active.
                                                                        for (int i = _doc.Layers.Count - 1; i >= 0; --i)
                                                                        {
                                                                            if (_doc.Layers[i] == _doc.ActiveLayer)
                                                                            {
                                                                                break;
                                                                            }
                                                                            if (_doc.Layers[i].Color == col)
                                                                            {
                                                                                layer_ok = true;
                                                                                _doc.SetActiveLayer(_doc.Layers[i].Name);
                                                                                layer_ok = true;
                                                                                break;
                                                                            }
                                                                        }
                                                                        if (!layer_ok)
                                                                        {
                                                                            string layername = _doc.ActiveLayer.Name;
                                                                            // The sub-layer base is the active name with
                                                                            // trailing digits and one underscore removed, then
                                                                            // "_N" is appended. Example: "Bolt2" gives "Bolt_1",
                                                                            // and "Bolt_1" gives "Bolt_2" once "Bolt_1" exists.
                                                                            layername = layername.TrimEnd(new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9' });
                                                                            if (layername.EndsWith("_"))
                                                                            {
                                                                                layername = layername.Substring(0, layername.Length - 1);
                                                                            }
                                                                            string base_name = layername;
                                                                            int i = 1;
                                                                            while (_doc.HasLayer(layername = base_name + "_" + i.ToString()))
                                                                            {
                                                                                ++i;
                                                                            }
                                                                            _doc.CreateLayer(layername);
                                                                            _doc.SetActiveLayer(layername);
                                                                            _doc.ActiveLayer.Color = col;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The first colour for this layer colours it
                                                                    // directly.
                                                                    _doc.ActiveLayer.Color = col;
                                                                    _layer_colour_set = true;
                                                                }
                                                            }
                                                            else
                                                            {
                                                                ThisApplication.AddLogMessage("Unhandled fill colour {0}", new object[] { s1.TypeName });
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                ThisApplication.AddLogMessage("Unhandled fill area syle {0}", new object[] { s.TypeName });
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ThisApplication.AddLogMessage("Unhandled surface style {0}", new object[] { e3.TypeName });
                                    }
                                }
                            }
                            else
                            {
                                ThisApplication.AddLogMessage("Unhandled style usage {0}", new object[] { e2.TypeName });
                            }
                        }
                        else
                        {
                            ThisApplication.AddLogMessage("Unhandled style usage {0}", new object[] { e1.TypeName });
                        }
                    }
                }
                else
                {
                    ThisApplication.AddLogMessage("Unexpected style {0}", new object[] { e.TypeName });
                }
            }
        }

        /// <summary>
        /// Converts one representation item. Placements are ignored, point sets become point lists,
        /// manifold solid breps and shell-based surface models have their face sets converted, and
        /// everything else is logged.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddRepresenationItem(CADFile doc, STEPFileIO.EntityRef<STEPFileIO.RepresentationItem> itemref, STEPFileIO.RepresentationItem item, Dictionary<int, bool> edges_added, Matrix4x4F transform)
        {
            if (item is STEPFileIO.Axis2Placement3d)
            {
                // ignore this here
                return;
            }
            if (item is STEPFileIO.GeometricSet)
            {
                STEPFileIO.GeometricSet gs = item as STEPFileIO.GeometricSet;
                foreach (STEPFileIO.EntityRef<STEPFileIO.GeometricRepresentationItem> r in gs.Elements)
                {
                    object o = _visitor.Entities[r.Ref];
                    if (o is STEPFileIO.CartesianPoint)
                    {
                        // Each Cartesian point becomes its own PointList, tagged with the point's
                        // name when it has one and placed by the transform.
                        PointList pl = new PointList();
                        STEPFileIO.CartesianPoint cp = o as STEPFileIO.CartesianPoint;
                        pl.Add(cp.Coordinates[0], cp.Coordinates[1], cp.Coordinates[2]);
                        if (!string.IsNullOrEmpty(cp.Name))
                        {
                            pl.Tag = cp.Name;
                        }
                        pl.Transform = pl.Transform * transform;
                        doc.Add(pl);
                    }
                    else
                    {
                        ThisApplication.AddLogMessage(string.Format("STEP set element {0} unhandled", _TypeName(o)));
                    }
                }
            }
            else if (item is STEPFileIO.SolidModel)
            {
                STEPFileIO.SolidModel sm = item as STEPFileIO.SolidModel;
                if (sm is STEPFileIO.ManifoldSolidBrep)
                {
                    STEPFileIO.ManifoldSolidBrep msbr = sm as STEPFileIO.ManifoldSolidBrep;
                    // Only the outer closed shell is used; its own style is applied before its
                    // faces are converted.
                    STEPFileIO.ClosedShell cs = _GetEntity<STEPFileIO.ClosedShell>(msbr.Outer);
                    if (cs == null)
                        return;
                    CheckItemStyle(msbr.Outer.Ref);

                    // The tag records the solid and its shell and ends up on some of the generated
                    // meshes.
                    string tag = string.Format("solid: {0} = {1}\r\nface: #{2} = {3}", new object[] { itemref, sm.ToString(), msbr.Outer, cs.ToString() });
                    AddConnectedFaceSet(doc, cs, edges_added, tag, transform);

                }
                else
                {
                    ThisApplication.AddLogMessage(string.Format("STEP solid {0} unhandled", sm.TypeName));
                }
            }
            else if (item is STEPFileIO.ShellBasedSurfaceModel)
            {
                STEPFileIO.ShellBasedSurfaceModel sbsm = item as STEPFileIO.ShellBasedSurfaceModel;
                // Each boundary shell that is a connected face set has its style applied and its
                // faces converted; other boundary kinds are logged.
                foreach (STEPFileIO.EntityRef<STEPFileIO.StepEntity> r in sbsm.SbsmBoundary)
                {
                    STEPFileIO.StepEntity o = _GetEntity<STEPFileIO.StepEntity>(r);
                    if (o != null)
                    {
                        if (o is STEPFileIO.ConnectedFaceSet)
                        {
                            CheckItemStyle(r.Ref);
                            string tag = string.Format("sbsm: {0} = {1}\r\nface: {2} = {3}", new object[] { itemref, sbsm.ToString(), r, o.ToString() });
                            AddConnectedFaceSet(doc, o as STEPFileIO.ConnectedFaceSet, edges_added, tag, transform);
                        }
                        else
                        {
                            ThisApplication.AddLogMessage(string.Format("STEP shell {0} unhandled", o.TypeName));
                        }
                    }
                }
            }
            else
            {
                ThisApplication.AddLogMessage(string.Format("STEP representation item {0} unhandled", item.TypeName));
            }
        }

        /// <summary>
        /// Readable type name for log messages: the STEP type name for entities, the .NET type name
        /// otherwise, and "NULL" for null.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        string _TypeName(object o)
        {

            if (o == null)
            {
                return "NULL";
            }
            if (o is STEPFileIO.StepEntity)
            {
                return (o as STEPFileIO.StepEntity).TypeName;
            }
            else
            {
                return o.GetType().Name;
            }
        }

        /// <summary>
        /// Converts each face of a face set. The active layer is saved before the face's style is
        /// applied and restored after, so a colour change at face level lasts only for that face.
        /// Edges are added only when the surface conversion succeeded.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void AddConnectedFaceSet(CADFile doc, STEPFileIO.ConnectedFaceSet cfs, Dictionary<int, bool> edges_added, string tag, Matrix4x4F transform)
        {
            foreach (STEPFileIO.EntityRef<STEPFileIO.Face> faceref in cfs.CfsFaces)
            {
                STEPFileIO.Face face = _GetEntity<STEPFileIO.Face>(faceref);
                if (face != null)
                {
                    Layer l = this._doc.ActiveLayer;
                    CheckItemStyle(faceref.Ref);
                    if (face is STEPFileIO.FaceSurface)
                    {
                        STEPFaceSurface fs = new STEPFaceSurface(this, face as STEPFileIO.FaceSurface);
                        fs.DebugTag = tag;
                        fs.transform = transform;
                        if (fs.Parse(doc))
                        {
                            fs.AddEdgesToDoc(doc, edges_added, transform);
                        }
                    }
                    else
                    {
                        ThisApplication.AddLogMessage(string.Format("STEP face {0} unhandled", face.TypeName));
                    }
                    this._doc.SetActiveLayer(l.Name);
                }
            }
        }

        #endregion

        #region Parse utils

        /// <summary>
        /// Looks up an entity by typed reference through the id overload.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        T _GetEntity<T>(STEPFileIO.EntityRef<T> id)
        {
            return _GetEntity<T>(id.Ref);
        }

        /// <summary>
        /// Returns the entity with that id when it has the requested type. A missing id or a wrong
        /// type is logged and gives default(T), which is null for the entity classes, so callers
        /// test for null instead of catching exceptions.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        T _GetEntity<T>(int id)
        {
            if (!_visitor.Entities.ContainsKey(id))
            {
                ThisApplication.AddLogMessage(string.Format("{0} #{1} not found", typeof(T).Name, id));
                return default(T);
            }
            object o = _visitor.Entities[id];
            if (o is T)
            {
                return (T)o;
            }
            string ot = _TypeName(o);
            ThisApplication.AddLogMessage(string.Format("ID:#{0} expected {1} found {2}", id, typeof(T).Name, ot));
            return default(T);
        }

        /// <summary>
        /// Resolves a vertex to its point; only a VertexPoint whose geometry is a Cartesian point
        /// gives a defined result, and anything else gives Point3F.Undefined.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Point3F _GetPoint(STEPFileIO.EntityRef<STEPFileIO.Vertex> id)
        {
            STEPFileIO.Vertex v = _GetEntity<STEPFileIO.Vertex>(id);
            if (v == null)
            {
                return Point3F.Undefined;
            }
            if (v is STEPFileIO.VertexPoint)
            {
                STEPFileIO.Point p = _GetEntity<STEPFileIO.Point>((v as STEPFileIO.VertexPoint).VertexGeometry);
                if (p is STEPFileIO.CartesianPoint)
                {
                    STEPFileIO.CartesianPoint cp = p as STEPFileIO.CartesianPoint;
                    return new Point3F(cp.Coordinates[0], cp.Coordinates[1], cp.Coordinates[2]);
                }
            }
            return Point3F.Undefined;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Point3F _GetPoint(STEPFileIO.EntityRef<STEPFileIO.CartesianPoint> id)
        {
            return _GetPoint(id.Ref);
        }

        /// <summary>
        /// Reads the first three coordinates of a Cartesian point, or gives Undefined when the id
        /// does not resolve.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Point3F _GetPoint(Int32 id)
        {
            STEPFileIO.CartesianPoint cp = _GetEntity<STEPFileIO.CartesianPoint>(id);
            if (cp == null)
            {
                return Point3F.Undefined;
            }
            return new Point3F(cp.Coordinates[0], cp.Coordinates[1], cp.Coordinates[2]);
        }

        /// <summary>
        /// Direction ratios are normalised to a unit vector; an unresolved id gives Undefined.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Vector3F _GetDirection(Int32 id)
        {
            STEPFileIO.Direction dir = _GetEntity<STEPFileIO.Direction>(id);
            if (dir == null)
            {
                return Vector3F.Undefined;
            }
            return new Vector3F(dir.DirectionRatios[0], dir.DirectionRatios[1], dir.DirectionRatios[2]).Unit();
        }

        /// <summary>
        /// Unit direction times magnitude; Undefined when the vector or its direction does not
        /// resolve.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Vector3F _GetVector(Int32 id)
        {
            STEPFileIO.Vector v = _GetEntity<STEPFileIO.Vector>(id);
            if (v == null)
            {
                return Vector3F.Undefined;
            }
            Vector3F d = _GetDirection(v.Orientation.Ref);
            if (d.IsUndefined)
            {
                return Vector3F.Undefined;
            }
            return d * v.Magnitude;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STEPPlacement _GetPlacement(STEPFileIO.EntityRef<STEPFileIO.Axis2Placement3d> id)
        {
            return _GetPlacement(id.Ref);
        }

        /// <summary>
        /// Builds and caches an orthonormal frame from an Axis2Placement3d. The placement's Axis
        /// becomes Z, the reference direction with its Z part removed becomes X, and Y = Z × X.
        /// Example: axis (0, 0, 1) with reference (0.707, 0, 0.707) gives X = (1, 0, 0) and Y = (0,
        /// 1, 0).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STEPPlacement _GetPlacement(int id)
        {
            if (_placements == null)
            {
                _placements = new Dictionary<int, STEPPlacement>();
            }
            // Cached results, null ones included, are returned without another lookup.
            if (_placements.ContainsKey(id))
            {
                return _placements[id];
            }
            STEPFileIO.Axis2Placement3d p = _GetEntity<STEPFileIO.Axis2Placement3d>(id);
            if (p == null)
            {
                _placements.Add(id, null); // exists but has an error
                return null;
            }
            Point3F origin = _GetPoint(p.Location.Ref);
            Vector3F x = _GetDirection(p.Axis.Ref);
            if (origin.IsUndefined || x.IsUndefined)
            {
                _placements.Add(id, null);
                return null;
            }
            // Without a reference direction, X is taken from +X, or from +Y when the axis is
            // itself along ±X, so the projection below never vanishes.
            Vector3F y = new Vector3F(1, 0, 0);
            if (Math.Abs(Math.Abs(x.X) - 1) < 1E-8)
            {
                y = new Vector3F(0, 1, 0);
            }
            if (p.RefDirection.Ref != 0)
            {
                Vector3F yy = _GetDirection(p.RefDirection.Ref);
                if (!yy.IsUndefined)
                {
                    y = yy;
                }
            }
            // Gram-Schmidt step: the axis component is subtracted from the reference direction
            // before normalising.
            Vector3F ux = y - x * Vector3F.DotProduct(y, x);
            ux = ux.Unit();
            Vector3F uy = Vector3F.CrossProduct(x, ux).Unit();
            STEPPlacement r = new STEPPlacement(ux, uy, x, origin);
            _placements.Add(id, r);
            return r;

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STEPEdgeLoop _GetEdgeLoop(STEPFileIO.EntityRef<STEPFileIO.EdgeLoop> loopref)
        {
            STEPFileIO.EdgeLoop el = _GetEntity<STEPFileIO.EdgeLoop>(loopref);
            return _GetEdgeLoop(loopref.Ref, el);
        }

        /// <summary>
        /// Builds a STEPEdgeLoop from a loop's oriented edges in order. Edges that fail to resolve
        /// are skipped. A gap between one edge's End and the next edge's Start is logged but the
        /// edge is kept.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STEPEdgeLoop _GetEdgeLoop(int loopref, STEPFileIO.EdgeLoop loop)
        {
            STEPEdgeLoop el = new STEPEdgeLoop();
            foreach (STEPFileIO.EntityRef<STEPFileIO.OrientedEdge> edgeref in loop.EdgeList)
            {
                STEPFileIO.OrientedEdge shape = _GetEntity<STEPFileIO.OrientedEdge>(edgeref);
                if (shape != null)
                {
                    STEPEdge edge = _GetStepEdge(shape.EdgeElement, shape.Orientation);
                    if (edge != null)
                    {
                        if (el.Edges.Count > 0)
                        {
                            Point3F p1 = (el.Edges[el.Edges.Count - 1].End);
                            Point3F p2 = edge.Start;
                            if (!Point3F.Match(p1, p2))
                            {
                                ThisApplication.AddLogMessage("Edgeloop {0} not joined", new object[] { loopref });
                            }
                        }
                        el.Edges.Add(edge);
                    }
                }
            }
            return el;
        }


        /// <summary>
        /// Resolves an edge by reference and records that reference as EdgeRef, which AddEdgesToDoc
        /// uses to add each edge once and log messages use to name it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STEPEdge _GetStepEdge(STEPFileIO.EntityRef<STEPFileIO.Edge> edgeref, bool orientation)
        {
            STEPFileIO.Edge edge = _GetEntity<STEPFileIO.Edge>(edgeref);
            if (edge == null)
            {
                return null;
            }
            STEPEdge ret_edge = _GetStepEdge(edge, orientation);
            if (ret_edge == null)
            {
                return null;
            }
            ret_edge.EdgeRef = edgeref.Ref;
            return ret_edge;
        }

        /// <summary>
        /// Builds a Spline from a B-spline curve: control points in order, knots expanded by
        /// multiplicity, weights from the rational part or 1.0. Example: knots [0, 1] with
        /// multiplicities [3, 3] become [0, 0, 0, 1, 1, 1].
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        Spline _GetSpline(STEPFileIO.BSplineCurveWithKnots bspline)
        {
            Spline spline = new Spline();
            foreach (STEPFileIO.EntityRef<STEPFileIO.CartesianPoint> ep in bspline.ControlPointsList)
            {
                Point3F p = _GetPoint(ep);
                spline.ControlPoints.Add(p);
            }
            int ksize = 0;
            foreach (int km in bspline.KnotMultiplicities)
            {
                ksize += km;
            }
            spline.Knots = new double[ksize];
            spline.Weights = new double[spline.ControlPoints.Count];
            for (int i = 0; i < spline.Weights.Length; ++i)
            {
                if (bspline.RationalBSpline != null)
                {
                    spline.Weights[i] = bspline.RationalBSpline.Weights[i];
                }
                else
                {
                    spline.Weights[i] = 1.0;
                }
            }
            int kidx = 0;
            for (int i = 0; i < bspline.Knots.Length; ++i)
            {
                for (int j = 0; j < bspline.KnotMultiplicities[i]; ++j)
                {
                    spline.Knots[kidx++] = bspline.Knots[i];
                }
            }
            spline.Degree = bspline.Degree;
            // A missing closed flag counts as open; Update runs after every field is set.
            spline.Closed = bspline.ClosedCurve ?? false;
            spline.Update();
            return spline;
        }

        /// <summary>
        /// Makes a STEPEdge whose Start and End follow the orientation, and converts its curve to a
        /// CAD entity. Lines, circles, ellipses and B-splines are handled. Other curves leave
        /// CBEntity null, and such edges are skipped when bounds are flattened and when edges are
        /// added.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        STEPEdge _GetStepEdge(STEPFileIO.Edge edge, bool orientation)
        {
            // For a reversed orientation the vertex ends are swapped, so Start is always the end
            // the loop reaches first.
            Point3F spt = _GetPoint(orientation ? edge.EdgeStart : edge.EdgeEnd);
            Point3F ept = _GetPoint(orientation ? edge.EdgeEnd : edge.EdgeStart);
            Entity e = null;
            if (edge is STEPFileIO.EdgeCurve)
            {
                STEPFileIO.EdgeCurve edge_curve = edge as STEPFileIO.EdgeCurve;
                STEPFileIO.Curve cv = this._GetEntity<STEPFileIO.Curve>(edge_curve.EdgeGeometry);
                if (cv == null)
                {
                    return null;
                }
                if (cv is STEPFileIO.Line)
                {
                    e = new Line(spt, ept);
                }
                else if (cv is STEPFileIO.Conic)
                {
                    STEPFileIO.Conic cn = cv as STEPFileIO.Conic;
                    STEPPlacement p = _GetPlacement(cn.Position.Ref);
                    if (cn is STEPFileIO.Circle)
                    {
                        // Both ends are moved into the circle's own frame, where it is centred at
                        // the origin in the XY plane.
                        Matrix4x4F m = p.Transform.Invert();
                        Point3F ts = spt * m;
                        Point3F te = ept * m;
                        // Counter-clockwise when orientation and SameSense agree, clockwise
                        // otherwise.
                        Arc.Direction dir = orientation ? Arc.Direction.CCW : Arc.Direction.CW;
                        if (!edge_curve.SameSense)
                        {
                            dir = dir == Arc.Direction.CW ? Arc.Direction.CCW : Arc.Direction.CW;
                        }
                        Arc c = new Arc(new Point2F(0, 0), (Point2F)ts, (Point2F)te, dir);
                        // A sweep near 0° or 360° means the ends coincide, so a full circle is
                        // made instead of an arc.
                        if (Math.Abs(c.Sweep) < 1E-8 || ((Math.Abs(c.Sweep) + 1E-8) > 360))
                        {
                            e = new Circle(c.Point, c.Radius);
                        }
                        else
                        {
                            e = c;
                        }
                        e.Transform = p.Transform;
                    }
                    else if (cn is STEPFileIO.Ellipse)
                    {
                        STEPFileIO.Ellipse el = cn as STEPFileIO.Ellipse;
                        Matrix4x4F m = p.Transform.Invert();
                        Point3F ts = spt * m;
                        Point3F te = ept * m;

                        // start and end parameter angles on the ellipse
                        double semi = el.SemiAxis1 / el.SemiAxis2;
                        // Scaling Y by a/b recovers the ellipse's parameter angle from a point on
                        // it. Example: semi-axes 2 and 1 turn the point (0, 1) into atan2(2, 0) =
                        // π/2.
                        double x = Math.Atan2(ts.Y * semi, ts.X);
                        double y = Math.Atan2(te.Y * semi, te.X);
                        // The arc runs counter-clockwise from x to y, so it starts at the curve's
                        // start only when the edge runs with the curve; otherwise the angles swap.
                        if (orientation != edge_curve.SameSense)
                        {
                            double t = x;
                            x = y;
                            y = t;
                        }

                        Point3F upper = new Point3F(-Math.Abs(el.SemiAxis1), -Math.Abs(el.SemiAxis2), 0);
                        Point3F lower = new Point3F( Math.Abs(el.SemiAxis1),  Math.Abs(el.SemiAxis2), 0);
                        // The corners span the whole ellipse, and x and y bound the arc taken from
                        // it.
                        Polyline n = CADUtils.EllipseArc(upper, lower, 50, false, x, y);
                        if (n == null)
                        {
                            ThisApplication.AddLogMessage(string.Format("invalid ellipse arc", cn.TypeName));

                        }
                        else
                        {
                            // The points are reversed for a curve used against its sense; the
                            // result is placed by the ellipse's frame.
                            if (!edge_curve.SameSense)
                            {
                                n.Reverse();
                            }
                            e = n;
                            e.Transform = p.Transform;
                        }
                    }
                    else
                    {
                        ThisApplication.AddLogMessage(string.Format("STEP conic {0} unhandled", cn.TypeName));
                    }
                }
                else if (cv is STEPFileIO.BSplineCurveWithKnots)
                {
                    // The spline stays in file coordinates with no placement; _GetBoundingPolys
                    // reverses its points when they run the wrong way for the edge.
                    e = _GetSpline(cv as STEPFileIO.BSplineCurveWithKnots);
                }
                else
                {
                    ThisApplication.AddLogMessage(string.Format("STEP curve {0} unhandled", cv.TypeName));
                }
            }
            else
            {
                ThisApplication.AddLogMessage(string.Format("STEP edge {0} unhandled", edge.TypeName));
            }
            // An edge is returned even when its curve could not be converted, so its Start and End
            // stay available to the linear extrusion and revolution converters.
            return new STEPEdge() { StepEdge = edge, Start = spt, End = ept, CBEntity = e };
        }

        #endregion
    }
}
