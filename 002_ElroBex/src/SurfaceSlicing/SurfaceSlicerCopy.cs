using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ElroBex;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
using ElroBex.UI;
using ElroBex.Values;


namespace SurfaceSlicing
{
    /// <summary>
    /// Slices a surface at each level in Levels and keeps only cut lines and projected edges not
    /// covered by material above. Results holds one shape list per level, in the same order as
    /// Levels.
    /// </summary>
    internal class SurfaceSlicer
    {
        #region Fields

        /// <summary>
        /// When true only faces whose normal points up take part in the cover test and slicing;
        /// when false, near-vertical faces are skipped and downward ones kept.
        /// </summary>
        public bool UpwardOnly = true;
        /// <summary>
        /// Zero or anything below the general tolerance means the arc fit tolerance is taken from
        /// the part size instead.
        /// </summary>
        public double JoinTolerance = 0.0;
        public double IntersectTolerance = 0.0;
        public bool ForceSideCheck = true;
        /// <summary>
        /// Distance either side of a segment midpoint sampled to decide whether both sides lie
        /// inside material.
        /// </summary>
        public double SideCheckOffset = 0.00001;

        private double stepDown;
        private double startZ;
        private double endZ;
        public bool SkipEdgeProcessing = false;

        private Surface surface;
        private ElroBex.Geom.Point3F maxPoint, minPoint;

        public double[] Levels;
        public EdgeList[] SectionEdges, SliceEdges;
        public ShapeList[] Results;
        private BSPNode bspTree;
        #endregion Fields

        #region Constructors

        public SurfaceSlicer(Surface source, double step)
        {
            // clean transform
            if (source.Transform.IsIdentity()) surface = source;
            else
            {
                // The copy is baked so that face coordinates and extrema are in world space; the
                // original surface is left unchanged. The transform is only reset if baking
                // succeeded.
                surface = new Surface(source); if (surface.ApplyTransformation()) surface.Transform = Matrix4x4F.Identity;
            }

            minPoint = ElroBex.Geom.Point3F.Undefined;
            maxPoint = ElroBex.Geom.Point3F.Undefined;
            surface.GetExtrema(ref minPoint, ref maxPoint);

            InitLevels(maxPoint.Z, minPoint.Z, step);
        }

        public SurfaceSlicer(Surface source, double top, double bottom, double step, ElroBex.Geom.Point3F min, ElroBex.Geom.Point3F max)
        {
            // clean transform
            if (source.Transform.IsIdentity()) surface = source;
            else
            {
                surface = new Surface(source); if (surface.ApplyTransformation()) surface.Transform = Matrix4x4F.Identity;
            }

            minPoint = min;
            maxPoint = max;
            // Either bound undefined means the passed box is ignored and the extrema are read from
            // the surface.
            if (minPoint.IsUndefined || maxPoint.IsUndefined)
                surface.GetExtrema(ref minPoint, ref maxPoint);

            InitLevels(top, bottom, step);
        }

        /// <summary>
        /// Builds levels from start down to end, top first. A level within step/50 of the end snaps
        /// to it, so no sliver pass sits just above the bottom. Example: start 10, end 0, step 3
        /// gives 10, 7, 4, 1, 0. The end is always the last level. A zero step gives only the start
        /// and the end; the sign of step is ignored.
        /// </summary>
        private void InitLevels(double start, double end, double step)
        {
            startZ = start;
            endZ = end;
            stepDown = step;

            List<double> levels = new List<double>();
            double z = startZ;
            while (z >= endZ)
            {
                if (z - endZ < step / 50) z = endZ;
                levels.Add(z);
                if (stepDown == 0)
                    break;
                z -= Math.Abs(stepDown);
            }
            // Also covers start below end, where the loop adds nothing and the single level is the
            // end.
            if (levels.Count == 0 || levels[levels.Count - 1] > endZ)
                levels.Add(endZ);

            Levels = levels.ToArray();
            SliceEdges = new EdgeList[Levels.Length];
            SectionEdges = new EdgeList[Levels.Length];
            Results = new ShapeList[Levels.Length];
        }
        #endregion Constructors

        #region Build

        /// <summary>
        /// Only faces that can hide material go in the tree, so later near-face queries never
        /// return vertical faces, and with UpwardOnly never downward ones.
        /// </summary>
        private void BuildBsp()
        {
            // BSP object to speed up intersection calcs
            ElroBex.Geom.Point3F min = ElroBex.Geom.Point3F.Undefined;
            ElroBex.Geom.Point3F max = ElroBex.Geom.Point3F.Undefined;
            surface.GetExtrema(ref min, ref max);
            bspTree = new BSPNode(min, max);
            double tolerance = ElroBexConfig.Defaults.GeneralTolerance;
            for (int face = 0; face < surface.Faces.Length; ++face)
            {
                ElroBex.Geom.Vector3F normal = surface.Normal(face);

                // With UpwardOnly, a normal Z below the tolerance drops the face, so faces tilted
                // only slightly up are excluded as well.
                if (UpwardOnly) { if (normal.Z - tolerance < 0) continue; }
                else if (Math.Abs(normal.Z) < tolerance) continue;

                ElroBex.Geom.Triangle3F triangle = surface.GetFace(face);
                bspTree.AddItem(new BSPTaggedItem<int>(triangle, face));
            }
        }

        public void BuildShapes()
        {
            if (bspTree == null) BuildBsp();

            // Slicing fills SliceEdges first; edge collection then uses them as wires to split
            // projected edges where they cross cut lines.
            SliceFaces();

            // project any wire frame edges
            if (!SkipEdgeProcessing) CollectContourEdges();

            // these values are calculated based on the output geometry
            double maxSize = Math.Max(maxPoint.X - minPoint.X, maxPoint.Y - minPoint.Y); // object size
            double minSize = Math.Min(maxPoint.X - minPoint.X, maxPoint.Y - minPoint.Y); // object size
            // Example: a 200 by 50 part gives minimum segment 0.1 and, with no join tolerance, arc
            // tolerance 0.05. Both are floored at 0.001.
            double minSegment = Math.Max(minSize / 500.0, 0.001); // minimum segment length
            double arcTolerance = Math.Abs(JoinTolerance);
            if (arcTolerance < ElroBexConfig.Defaults.GeneralTolerance) arcTolerance = Math.Max(minSize / 1000.0, 0.001); // arc fit tolerance
            double intersectTolerance = Math.Abs(IntersectTolerance);
            for (int level = 0; level < Levels.Length; ++level)
            {
                // combined edgelists
                EdgeList sliceEdges = SliceEdges[level];
                EdgeList sectionEdges = SectionEdges[level];
                ShapeList shapes = new ShapeList((sliceEdges == null ? 0 : sliceEdges.Count) + (sectionEdges == null ? 0 : sectionEdges.Count));

                EdgeList edges = null;
                if (sliceEdges != null) edges = sliceEdges;
                if (sectionEdges != null)
                {
                    if (edges == null)
                        edges = sectionEdges;
                    else edges.Add(sectionEdges);
                }
                if (edges != null)
                {
                    edges.Flatten();
                    edges.RemoveOverlaps();

                    shapes.AddEdgeList(edges);
                }
                shapes.Flatten(0);

                // break intersections
                ShapeList result = ProcessShapes(shapes, intersectTolerance, minSegment, arcTolerance);
                Results[level] = result;

                // help out the garbage collector
                SliceEdges[level] = null;
                SectionEdges[level] = null;
                // Each level's raw edges are released before the next level is processed, so only
                // finished results stay in memory.
                GC.Collect();
            }
        }
        #endregion Build

        #region Slicing

        /// <summary>
        /// Adds, for every face crossing a level, the horizontal cut through that face, keeping
        /// only parts not under higher material. Always returns true.
        /// </summary>
        public bool SliceFaces()
        {
            if (bspTree == null) BuildBsp();

            double tolerance = ElroBexConfig.Defaults.GeneralTolerance;
            for (int face = 0; face < surface.Faces.Length; ++face)
            {
                ElroBex.Geom.Vector3F normal = surface.Normal(face);
                ElroBex.Geom.Triangle3F triangle = surface.GetFace(face);

                if (!SkipEdgeProcessing)
                {
                    // Faces with a near-zero normal Z or a near-vertical normal give no usable cut
                    // and are skipped; with SkipEdgeProcessing every face is cut.
                    if (UpwardOnly) { if (normal.Z - tolerance < 0 || System.Math.Abs(normal.X) < tolerance && System.Math.Abs(normal.Y) < tolerance) continue; }
                    else if (System.Math.Abs(normal.Z) < tolerance || System.Math.Abs(normal.X) < tolerance && System.Math.Abs(normal.Y) < tolerance) continue;
                }

                bool faceBelow;
                double faceMaxZ = triangle.MaxZ;
                double faceMinZ = triangle.MinZ;
                faceBelow = true;
                for (int level = 0; level < Levels.Length; ++level)
                {
                    // check bounds
                    double z = Levels[level];
                    // The last level is raised by the tolerance so a flat bottom lying exactly at
                    // the end level still yields cut lines.
                    if (SkipEdgeProcessing)
                        if (level == Levels.Length - 1)
                            z += tolerance;

                    // The lower bound is open so a face merely touching the level at its lowest
                    // point gives no cut.
                    if (z <= faceMaxZ && z > faceMinZ)
                    {
                        ElroBex.Geom.Line3F slice = triangle.GetZSlice(z);
                        if (!slice.IsUndefined)
                        {
                            EdgeList edges = SliceEdges[level];
                            if (edges == null)
                            {
                                edges = new EdgeList(); SliceEdges[level] = edges;
                            }

                            if (SkipEdgeProcessing) edges.Add(slice);
                            else AddVisibleSegments(slice, z, false, edges, face, null, ref faceBelow, null);
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Splits the line at every point where another face or a wire crosses it in plan at or
        /// above z, then adds each piece whose midpoint is not under a face higher than z. With
        /// checkSides, a piece with material higher than z on both sides is also dropped, since it
        /// lies inside the solid. The return value is always false.
        /// </summary>
        private bool AddVisibleSegments(ElroBex.Geom.Line3F line, double z, bool checkSides, EdgeList edges, int faceIndex, List<ElroBex.Geom.Line2F> lines_added, ref bool faceBelow, EdgeList wires)
        {
            bool result = false;
            List<int> nearFaces = GetNearFaces(line);
            if (nearFaces == null) return false;
            SortedList<double, ElroBex.Geom.Point3F> splits = new SortedList<double, ElroBex.Geom.Point3F>();

            foreach (int other in nearFaces)
            {
                if (faceIndex == other) continue;
                ElroBex.Geom.Triangle3F otherTriangle = surface.GetFace(other);

                // Faces wholly below the level can neither cover nor split the line.
                if (otherTriangle.MaxZ < z) { faceBelow = true; continue; }
                List<ElroBex.Geom.Point3F> crossings = GetFaceIntersections(other, otherTriangle, line);
                foreach (ElroBex.Geom.Point3F crossing in crossings)
                {
                    // check if within current processing depth
                    if (crossing.Z + ElroBexConfig.Defaults.GeneralTolerance < z) continue;

                    double crossingDist = Point2F.Distance(line.p1, crossing);
                    // Two crossings at the same distance keep the higher one.
                    if (splits.ContainsKey(crossingDist))
                    {
                        ElroBex.Geom.Point3F existing = splits[crossingDist];
                        if (crossing.Z > existing.Z) splits[crossingDist] = crossing;
                    }
                    else splits.Add(crossingDist, crossing);
                }
            }

            // intersections from wires
            if (wires != null)
            {
                Dictionary<ElroBex.Geom.Point2F, ShapeIntersection> wireHits = null;
                wireHits = wires.GetIntersections(line);
                if (wireHits != null)
                {
                    foreach (ElroBex.Geom.Point2F hit in wireHits.Keys)
                    {
                        double hitDist = Point2F.Distance(line.p1, hit);
                        if (!splits.ContainsKey(hitDist))
                            splits.Add(hitDist, new ElroBex.Geom.Point3F(hit.X, hit.Y, z));
                    }
                }
            }

            // needed to ensure last segment is always added
            ElroBex.Geom.Line2F flatLine = line;
            double lineLength = flatLine.Length();
            // The line end is added as a split so the final piece, after the last crossing, is
            // also tested.
            if (!splits.ContainsKey(lineLength))
                splits.Add(lineLength, line.p2);

            // split line into segments
            ElroBex.Geom.Point3F segmentStart = line.p1; double lastDist = 0; double pointParam = 0;
            foreach (double key in splits.Keys)
            {
                double dist = key;
                ElroBex.Geom.Point3F segmentEnd = splits[dist];
                // Pieces no longer than the tolerance are skipped, but the start still moves on so
                // the next piece begins at this split.
                if (dist - lastDist > ElroBexConfig.Defaults.GeneralTolerance)
                {
                    ElroBex.Geom.Point3F mid = (segmentStart + segmentEnd) * 0.5;

                    // see if segment is cut already
                    bool covered = false;
                    foreach (int coverFace in nearFaces)
                    {
                        if (faceIndex == coverFace) continue;
                        ElroBex.Geom.Triangle3F coverTriangle = surface.GetFace(coverFace);
                        if (coverTriangle.MaxZ < z) continue;

                        if (!checkSides)
                        {
                            ElroBex.Geom.Triangle2F flatTriangle = coverTriangle;
                            if (flatTriangle.PointInTriangleNew(mid))
                            {
                                double faceZ = GetZAtPoint(coverFace, coverTriangle, mid); if (faceZ - ElroBexConfig.Defaults.GeneralTolerance > z) { covered = true; break; }
                            }
                        }
                        else
                        {
                            ElroBex.Geom.Triangle2F flatTriangle = coverTriangle;
                            // The side-check path uses the boundary-inclusive test with 0.0001
                            // tolerance, so midpoints on a triangle edge still count as covered.
                            if (flatTriangle.PointInTriangle(mid, true, 0.0001, ref pointParam))
                            {
                                double faceZ = GetZAtPoint(coverFace, coverTriangle, mid); if (faceZ - ElroBexConfig.Defaults.GeneralTolerance > z) { covered = true; break; }
                            }
                        }
                    }

                    if (!covered)
                    {
                        // check below triangle
                        ElroBex.Geom.Line2F segment = new ElroBex.Geom.Line2F(segmentStart, segmentEnd);
                        bool enclosed = false;
                        if (checkSides)
                        {
                            double offset = SideCheckOffset;
                            ElroBex.Geom.Vector2F direction = new ElroBex.Geom.Vector2F(line);
                            ElroBex.Geom.Vector2F normal = direction.Normal();
                            ElroBex.Geom.Vector2F unitNormal = normal.Unit();
                            ElroBex.Geom.Point2F leftPoint = new ElroBex.Geom.Point2F(mid.X + offset * unitNormal.X, mid.Y + offset * unitNormal.Y);
                            ElroBex.Geom.Point2F rightPoint = new ElroBex.Geom.Point2F(mid.X - offset * unitNormal.X, mid.Y - offset * unitNormal.Y);

                            // see if check point is in material
                            bool leftInside = false; bool rightInside = false;
                            foreach (int sideFace in nearFaces)
                            {
                                if (faceIndex == sideFace) continue;
                                ElroBex.Geom.Triangle3F sideTriangle = surface.GetFace(sideFace);
                                ElroBex.Geom.Triangle2F flatSide = sideTriangle;

                                if (!leftInside && flatSide.PointInTriangleNew(leftPoint))
                                {
                                    double leftZ = GetZAtPoint(sideFace, sideTriangle, leftPoint);
                                    if (leftZ > z) leftInside = true;
                                }
                                if (!rightInside && flatSide.PointInTriangleNew(rightPoint))
                                {
                                    double rightZ = GetZAtPoint(sideFace, sideTriangle, rightPoint);
                                    if (rightZ > z) rightInside = true;
                                }
                                if (leftInside && rightInside) break;
                            } if (leftInside && rightInside) enclosed = true;
                        }
                        if (!enclosed) edges.Add(segment);
                    }
                }
                segmentStart = segmentEnd;
                lastDist = dist;
            }
            return result;
        }
        #endregion Slicing

        #region Edges

        /// <summary>
        /// Projects mesh edges onto each level at or below their start point. An edge whose two
        /// faces lie on opposite sides in plan is an interior crease and is skipped; only
        /// silhouette-like edges are kept.
        /// </summary>
        public bool CollectContourEdges()
        {
            if (bspTree == null) BuildBsp();

            Dictionary<ElroBex.Geom.Line3F, List<int>> edgeFaces = surface.GetEdgeList3F(true);
            foreach (ElroBex.Geom.Line3F key in edgeFaces.Keys)
            {
                ElroBex.Geom.Line3F edge = key;
                ElroBex.Geom.Line2F edge2D = edge;
                ElroBex.Geom.Vector2F direction = new ElroBex.Geom.Vector2F(edge2D);
                // Edges that are near vertical in plan have no length to project.
                if (Math.Abs(direction.X) + Math.Abs(direction.Y) < 10 * ElroBexConfig.Defaults.GeneralTolerance) continue;

                bool needsSideCheck = false;
                double tolerance = ElroBexConfig.Defaults.GeneralTolerance;
                List<int> faces = edgeFaces[edge];
                bool opposite = false; int faceCount = 0;
                int lastFace = -1;
                for (int n = 0; !opposite && n < faces.Count; ++n)
                {
                    if (Math.Abs(surface.Normal(faces[n]).Z) < tolerance)
                    {
                        needsSideCheck = true; continue;
                    }
                    ++faceCount;
                    lastFace = faces[n];

                    ElroBex.Geom.Triangle3F firstTriangle = surface.GetFace(faces[n]);
                    ElroBex.Geom.Point3F apexA = GetOppositeVertex(firstTriangle, edge.p1, edge.p2);
                    if (apexA.IsUndefined) { needsSideCheck = true; continue; }
                    // Only one first face is taken per pass; the inner loop pairs it with every
                    // later face.
                    n++;

                    for (int m = n; !opposite && m < faces.Count; ++m)
                    {
                        if (Math.Abs(surface.Normal(faces[m]).Z) < tolerance)
                        {
                            needsSideCheck = true; continue;
                        }
                        ++faceCount;
                        lastFace = faces[m];

                        ElroBex.Geom.Triangle3F secondTriangle = surface.GetFace(faces[m]);
                        ElroBex.Geom.Point3F apexB = GetOppositeVertex(secondTriangle, edge.p1, edge.p2);
                        if (apexB.IsUndefined) { needsSideCheck = true; continue; }

                        ElroBex.Geom.Vector2F toA = new ElroBex.Geom.Vector2F(edge2D.p1, apexA);
                        ElroBex.Geom.Vector2F toB = new ElroBex.Geom.Vector2F(edge2D.p1, apexB);
                        if ((Math.Abs(toA.X) + Math.Abs(toA.Y) < 10 * ElroBexConfig.Defaults.GeneralTolerance) || (Math.Abs(toB.X) + Math.Abs(toB.Y) < 10 * ElroBexConfig.Defaults.GeneralTolerance))
                        {
                            needsSideCheck = true; continue;
                        }

                        direction = direction.Unit(); toA = toA.Unit(); toB = toB.Unit();
                        double detA = ElroBex.Geom.Vector2F.Determinant(direction, toA);
                        double detB = ElroBex.Geom.Vector2F.Determinant(direction, toB);

                        if (double.IsNaN(detA)) detA = 0;
                        if (double.IsNaN(detB)) detB = 0;

                        if (Math.Abs(detA) < ElroBexConfig.Defaults.GeneralTolerance ||
                            Math.Abs(detB) < ElroBexConfig.Defaults.GeneralTolerance)
                        {
                            needsSideCheck = true; continue;
                        }

                        // Opposite signs mean the two apexes lie on either side of the edge in
                        // plan, so the edge is inside a continuous surface.
                        if (Math.Sign(detA) != Math.Sign(detB))
                        {
                            opposite = true; break;
                        }
                    }

                }
                // Edges touching only vertical faces give faceCount zero and are skipped.
                if (faceCount == 0 || opposite) continue;

                bool faceBelow = true;
                for (int level = 0; level < Levels.Length; ++level)
                {
                    double z = Levels[level];
                    // This reads edge.p1 as the top end; levels above it are skipped.
                    if (z > edge.p1.Z) continue;

                    EdgeList sectionEdges = SectionEdges[level];
                    if (sectionEdges == null)
                    {
                        sectionEdges = new EdgeList(); SectionEdges[level] = sectionEdges;
                    }

                    EdgeList sliceEdges = null;
                    if (SliceEdges != null) sliceEdges = SliceEdges[level];

                    ElroBex.Geom.Line3F segment = edge;
                    // If the level lies between the ends the segment is clipped at the level
                    // crossing; otherwise the whole edge is flattened onto the level.
                    if (z > edge.p2.Z)
                    {
                        ElroBex.Geom.Point3F intercept = edge.ZIntercept(z); segment.p2 = intercept;
                    }
                    else segment.p2.Z = z;

                    segment.p1.Z = z;
                    faceBelow = false;
                    // With more than one real face, no face is excluded from the cover test; with
                    // one, that face is excluded so it cannot hide its own edge.
                    if (faceCount > 1) lastFace = -1;

                    AddVisibleSegments(segment, z, needsSideCheck || ForceSideCheck, sectionEdges, lastFace, null, ref faceBelow, sliceEdges);

                }
            }
            return true;
        }
        #endregion Edges

        #region Shape processing

        /// <summary>
        /// Breaks shapes at crossings, joins them with widening gaps, closes them, drops small
        /// ones, arc-fits and unions the result. A zero intersect tolerance becomes average segment
        /// length / 1000, at least 0.0001. Arc tolerance is capped at average length / 30.
        /// </summary>
        private ShapeList ProcessShapes(ShapeList shapes, double intersectTolerance, double minSize, double arcTolerance)
        {
            double averageLength = shapes.GetAverageSegmentLength();
            if (intersectTolerance == 0)
                intersectTolerance = Math.Max(averageLength / 1000.0, 0.0001);

            arcTolerance = Math.Max(Math.Min(arcTolerance, averageLength / 30.0), 0.0001);

            Dictionary<ElroBex.Geom.Point2F, ShapeIntersection> intersections = shapes.GetIntersections(intersectTolerance);
            if (intersections != null)
            {
                // Broken pieces are indexed by the original shape position, so the loop keeps the
                // input order and replaces only shapes that were split.
                Dictionary<int, ShapeList> broken = shapes.BreakAtIntersections(intersections, intersectTolerance);
                if (broken != null)
                {
                    ShapeList combined = new ShapeList();
                    int index;
                    for (index = 0; index < shapes.Count; ++index)
                        if (broken.ContainsKey(index))
                            combined.AddRange(broken[index]);
                        else combined.Add(shapes[index]);

                    shapes = combined;
                }
            }

            shapes = shapes.RemoveDuplicates(intersectTolerance);
            shapes.MinimumSize = 0.001;
            shapes = shapes.Join(ElroBexConfig.Defaults.GeneralTolerance);

            double joinDistance = minSize; double lastJoin = joinDistance;
            // Up to four join passes, with the gap tripling each time: example minSize 0.1 gives
            // 0.1, 0.3, 0.9, 2.7. Passes stop early once every open polyline is smaller than the
            // last gap used.
            for (int pass = 0; pass < 4; ++pass)
            {
                bool hasOpen = false;
                foreach (ShapeListItem item in shapes)
                {
                    if (item.Shape is Polyline)
                    {
                        Polyline polyline = (Polyline)item.Shape;
                        if (!polyline.Closed && !polyline.SmallerThan(lastJoin))
                        {
                            hasOpen = true; break;
                        }
                    }
                }
                if (!hasOpen) break;

                shapes = shapes.Join(joinDistance); lastJoin = joinDistance; joinDistance *= 3;
            }

            List<ShapeListItem> toRemove = new List<ShapeListItem>();
            for (int s = 0; s < shapes.Count; ++s)
            {
                ShapeListItem item = shapes[s];
                if (item.Shape is Polyline)
                {
                    Polyline polyline = (Polyline)item.Shape;
                    bool removed = false;
                    if (polyline.SmallerThan(minSize))
                    {
                        toRemove.Add(item); removed = true;
                    }

                    if (!removed && !polyline.Closed)
                        polyline.Closed = true;
                }
            }

            // Removal happens after the loop so indexes stay valid while scanning.
            foreach (ShapeListItem item in toRemove)
                shapes.Remove(item);

            shapes = shapes.ArcFit(arcTolerance);
            shapes = shapes.Union(true);
            return shapes;
        }
        #endregion Shape processing

        #region Helpers

        /// <summary>
        /// Returns the triangle vertex matching neither edge end within the tolerance in all three
        /// axes, or Undefined if none does, as with a degenerate triangle.
        /// </summary>
        private ElroBex.Geom.Point3F GetOppositeVertex(ElroBex.Geom.Triangle3F triangle, ElroBex.Geom.Point3F p1, ElroBex.Geom.Point3F p2)
        {
            double tolerance = ElroBexConfig.Defaults.GeneralTolerance;
            ElroBex.Geom.Point3F[] vertices = new ElroBex.Geom.Point3F[3] { triangle.A, triangle.B, triangle.C };

            for (int n = 0; n < 3; ++n)
            {
                ElroBex.Geom.Point3F vertex = vertices[n];

                if (Math.Abs(p1.X - vertex.X) < tolerance && Math.Abs(p1.Y - vertex.Y) < tolerance && Math.Abs(p1.Z - vertex.Z) < tolerance) continue;
                if (Math.Abs(p2.X - vertex.X) < tolerance && Math.Abs(p2.Y - vertex.Y) < tolerance && Math.Abs(p2.Z - vertex.Z) < tolerance) continue;
                return vertex;
            }
            return ElroBex.Geom.Point3F.Undefined;
        }

        private double GetZAtPoint(int faceIndex, ElroBex.Geom.Triangle3F triangle, ElroBex.Geom.Point2F point)
        {
            return surface.GetZAtPoint2(faceIndex, triangle, point);
        }

        /// <summary>
        /// Linear Z along an edge, measured in plan from the lower end. Example: ends at Z 0 and
        /// 10, 4 apart in plan, a point 1 from the lower end gives 2.5. Zero plan length gives the
        /// higher Z.
        /// </summary>
        private double InterpolateZ(ElroBex.Geom.Point3F p1, ElroBex.Geom.Point3F p2, ElroBex.Geom.Point2F point)
        {
            ElroBex.Geom.Point3F lower = (p1.Z < p2.Z ? p1 : p2);

            double dx = Math.Abs(p1.X - p2.X);
            double dy = Math.Abs(p1.Y - p2.Y);
            double length = Math.Sqrt(dx * dx + dy * dy);
            if (length == 0)
                return Math.Max(p1.Z, p2.Z);

            double rise = Math.Abs(p1.Z - p2.Z);
            double px = Math.Abs(lower.X - point.X);
            double py = Math.Abs(lower.Y - point.Y);
            double distance = Math.Sqrt(px * px + py * py);

            return lower.Z + distance / length * rise;
        }

        private List<ElroBex.Geom.Point3F> GetFaceIntersections(int faceIndex, ElroBex.Geom.Triangle3F triangle, ElroBex.Geom.Line3F line)
        {
            List<ElroBex.Geom.Point3F> points = new List<ElroBex.Geom.Point3F>();

            AddEdgeIntersections(line, new ElroBex.Geom.Line3F(triangle.A, triangle.B), points);
            AddEdgeIntersections(line, new ElroBex.Geom.Line3F(triangle.B, triangle.C), points);
            AddEdgeIntersections(line, new ElroBex.Geom.Line3F(triangle.C, triangle.A), points);

            ElroBex.Geom.Point3F planePoint = triangle.LinePlaneIntersection(line.p1, line.p2);
            if (!planePoint.IsUndefined)
            {
                double pointParam = 0;
                ElroBex.Geom.Triangle2F flatTriangle = triangle;
                if (flatTriangle.PointInTriangle(planePoint, true, 0.00000001, ref pointParam))
                {
                    ElroBex.Geom.Vector2F lineVector = new ElroBex.Geom.Vector2F(line);
                    ElroBex.Geom.Vector2F toPoint = new ElroBex.Geom.Vector2F(line.p1, planePoint);
                    double along = ElroBex.Geom.Vector2F.DotProduct(toPoint, lineVector.Unit());
                    // Only strictly interior points count; hits at the line ends are left to the
                    // edge tests.
                    if (along > 0 && along < lineVector.Length) points.Add(planePoint);
                }
            }
            return points;
        }

        private void AddEdgeIntersections(ElroBex.Geom.Line3F line, ElroBex.Geom.Line3F edge, List<ElroBex.Geom.Point3F> ret)
        {
            double distance = 0;
            ElroBex.Geom.Point2F crossing = ElroBex.Geom.Line2F.ProjectionIntersect(line, edge);
            if (!crossing.IsUndefined)
            {
                ElroBex.Geom.Line2F flatLine = line;
                ElroBex.Geom.Point2F nearest = flatLine.NearestPoint(crossing, ref distance);
                if (distance < ElroBexConfig.Defaults.GeneralTolerance)
                    ret.Add(new ElroBex.Geom.Point3F(nearest.X, nearest.Y, InterpolateZ(edge.p1, edge.p2, nearest)));
            }
            else
            {
                ElroBex.Geom.Line2F flatLine = line;
                ElroBex.Geom.Line2F flatEdge = edge;
                ElroBex.Geom.Point2F nearest = flatLine.NearestPoint(flatEdge.p1, ref distance);
                if (distance < ElroBexConfig.Defaults.GeneralTolerance)
                    ret.Add(new ElroBex.Geom.Point3F(nearest.X, nearest.Y, InterpolateZ(edge.p1, edge.p2, nearest)));

                ElroBex.Geom.Line2F secondLine = line;
                nearest = secondLine.NearestPoint(edge.p2, ref distance);
                if (distance < ElroBexConfig.Defaults.GeneralTolerance)
                    ret.Add(new ElroBex.Geom.Point3F(nearest.X, nearest.Y, InterpolateZ(edge.p1, edge.p2, nearest)));
            }
        }

        private List<int> GetNearFaces(ElroBex.Geom.Line2F line)
        {
            return FindNearFaces(line.p1, line.p2);
        }

        private List<int> GetNearFacesAtPoint(ElroBex.Geom.Point2F point)
        {
            return FindNearFaces(point, ElroBex.Geom.Point2F.Undefined);
        }

        private List<int> FindNearFaces(ElroBex.Geom.Point2F p1, ElroBex.Geom.Point2F p2)
        {
            ElroBex.Geom.BSP.IBSPItem item = null;
            if (p2.IsUndefined)
                item = p1;
            else item = new ElroBex.Geom.Line2F(p1, p2);
            // A point item with no line uses p1 alone; the null check covers a failed conversion.
            if (item == null) return new List<int>();

            List<IBSPItem> nearItems = bspTree.GetNearItems(item);
            List<int> faces = new List<int>(nearItems.Count);
            foreach (BSPTaggedItem<int> tagged in nearItems)
                faces.Add(tagged.Tag);
            return faces;
        }

        private bool CollectNearFaces(ElroBex.Geom.Point2F p1, ElroBex.Geom.Point2F p2, ElroBex.Geom.BSP.BSPNode node, Dictionary<int, object> faces)
        {
            ElroBex.Geom.BSP.IBSPItem item = null;
            if (p2.IsUndefined)
                item = p1;
            else item = new ElroBex.Geom.Line2F(p1, p2);

            List<IBSPItem> nearItems = node.GetNearItems(item);
            foreach (BSPTaggedItem<int> tagged in nearItems)
            {
                if (!faces.ContainsKey(tagged.Tag))
                    faces.Add(tagged.Tag, null);
            }
            return true;
        }
        #endregion Helpers
    }
}
