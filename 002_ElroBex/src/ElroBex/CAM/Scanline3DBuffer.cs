/*
 * Builds a height map over a regular XY grid by sampling the heights of a list of surfaces, then
 * widens it for a cutter footprint. The constructor sizes the grid and stores the bounds, offsets
 * and Z limits. BuildBuffer fills one float per grid node: each surface is searched through its
 * spatial tree, the highest hit is kept, and the result is clamped to the Z bounds, with mold mode
 * mirroring the map in X and inverting it in Z. ToolRadiusCompensation must run after BuildBuffer,
 * because it reads the filled map and overwrites it. GetZ, GetIX and GetIY then read the result by
 * grid index.
 */
using System;
using System.Collections.Generic;
using ElroBex.CAD;
using OpenTK;
using ElroBex.Geom;
using ElroBex.Geom.BSP;
using System.Drawing;

namespace ElroBex.CAM
{
    class Scanline3DBuffer
    {
        /// <summary>
        /// The grid has one more node than the cx and cy passed in per axis, so nodes sit on both
        /// the lower and the upper edge of the range.
        /// </summary>
        int SizeX, SizeY;
        double StepX, StepY;
        /// <summary>
        /// Min and Max bound the sampled XY range and clamp the stored heights in Z.
        /// </summary>
        Point3F Min, Max;
        Point2F Offset;
        bool Mold;

        List<Entity> Surfaces;
        List<SurfaceBSP> _surface_bsp;

        /// <summary>
        /// HTestMinZ and HTestMaxZ bound each surface height query. HTestMoldZ is the floor height
        /// used in mold mode.
        /// </summary>
        double HTestMoldZ, HTestMinZ, HTestMaxZ;
        double RoughingClearance;

        /// <summary>
        /// Row-major height map: the node (ix, iy) is stored at SizeX * iy + ix.
        /// </summary>
        float[] hm;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Scanline3DBuffer(int cx, int cy, double xstep, double ystep, Point3F min, Point3F max, Point2F offset,
            double hitMinZ, double hitMaxZ, double roughing, bool mold, double moldZ, List<Entity> surfaces, List<SurfaceBSP> surface_bsp)
        {
            SizeX = cx + 1;
            SizeY = cy + 1;
            StepX = xstep;
            StepY = ystep;
            Min = min;
            Max = max;
            Offset = offset;
            HTestMinZ = hitMinZ;
            HTestMaxZ = hitMaxZ;
            RoughingClearance = roughing;
            Mold = mold;
            HTestMoldZ = moldZ;
            Surfaces = surfaces;
            _surface_bsp = surface_bsp;
            hm = new float[SizeX * SizeY];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public double GetZ(int x, int y)
        {
            return (double)hm[SizeX * y + x];
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetIX(double x)
        {
            // Rounds to the nearest column by adding half a step before Floor, then clamps to the
            // grid. With Min.X = 0 and StepX = 0.5, x = 0.74 gives Floor(1.98) = 1 and x = 0.76
            // gives Floor(2.02) = 2. Only Min.X is used here, not Offset.
            int ix = (int)Math.Floor((x - Min.X + StepX / 2) / StepX);
            if (ix < 0)
                ix = 0;
            if (ix > (SizeX - 1))
                ix = SizeX - 1;
            return ix;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int GetIY(double y)
        {
            // Same nearest-row rounding and clamping as GetIX, applied to Y.
            int iy = (int)Math.Floor((y - Min.Y + StepY / 2) / StepY);
            if (iy < 0)
                iy = 0;
            if (iy > (SizeY - 1))
                iy = SizeY - 1;
            return iy;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BuildBuffer()
        {
            _BuildBuffer1();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void _BuildBuffer1()
        {
		    double h, maxZ;
            Point2F p;
            for (int iy = 0; iy < SizeY; ++iy)
            {
                // World Y of this row. Offset shifts the sample points but not the stored grid
                // index.
                double y = (Min.Y + Offset.Y) + iy * StepY;
                for (int ix = 0; ix < SizeX; ++ix)
                {
                    double x;
                    // In mold mode the columns are mirrored, so column 0 samples Max.X and the X
                    // offset is not applied.
                    if (Mold)
                        x = Max.X - ix * StepX;
                    else
                        x = Min.X + Offset.X + ix * StepX;

                    // NaN marks that no surface has hit this node yet. Each hit either replaces
                    // the NaN or raises the value.
                    maxZ = double.NaN;
                    for (int n = 0; n < Surfaces.Count; ++n)
                    {
                        Surface surface = (Surface)Surfaces[n];
                        p = Point2F.Undefined;

                        // When the steps differ, extra points are sampled along the longer axis at
                        // multiples of the shorter step. With StepX = 0.25 and StepY = 1, ys takes
                        // the values 0.25, 0.5 and 0.75, which adds six samples at y±ys besides
                        // the centre.
                        if (StepX < StepY)
                        {
                            // trick to avoid gaps between the quadtree leaf nodes
                            for (double ys = StepX; ys < StepY; ys += StepX)
                            {
                                p = new Point2F(x, y + ys);
                                if (p.IsInside(_surface_bsp[n].Region))
                                {
                                    h = _GetMaxZ(surface, _surface_bsp[n], p, HTestMinZ, HTestMaxZ);
                                    // A NaN at y + ys jumps to the next offset, so y - ys is not
                                    // sampled for that offset.
                                    if (double.IsNaN(h))
                                        continue;
                                    if (double.IsNaN(maxZ) || h > maxZ)
                                        maxZ = h;
                                }
                                p = new Point2F(x, y - ys);
                                if (p.IsInside(_surface_bsp[n].Region))
                                {
                                    h = _GetMaxZ(surface, _surface_bsp[n], p, HTestMinZ, HTestMaxZ);
                                    if (!double.IsNaN(h))
                                    {
                                        if (double.IsNaN(maxZ) || h > maxZ)
                                            maxZ = h;
                                    }
                                }
                            }
                        }
                        else if (StepX > StepY)
                        {
                            // trick to avoid gaps between the quadtree leaf nodes
                            for (double xs = StepY; xs < StepX; xs += StepY)
                            {
                                p = new Point2F(x + xs, y);
                                if (p.IsInside(_surface_bsp[n].Region))
                                {
                                    h = _GetMaxZ(surface, _surface_bsp[n], p, HTestMinZ, HTestMaxZ);
                                    if (double.IsNaN(h))
                                        continue;
                                    if (double.IsNaN(maxZ) || h > maxZ)
                                        maxZ = h;
                                }
                                p = new Point2F(x - xs, y);
                                if (p.IsInside(_surface_bsp[n].Region))
                                {
                                    h = _GetMaxZ(surface, _surface_bsp[n], p, HTestMinZ, HTestMaxZ);
                                    if (!double.IsNaN(h))
                                    {
                                        if (double.IsNaN(maxZ) || h > maxZ)
                                            maxZ = h;
                                    }
                                }
                            }
                        }
                        // The node's own point is always tested, provided it lies inside the
                        // surface's root region.
                        p = new Point2F(x, y);
                        if (p.IsInside(_surface_bsp[n].Region))
                        {
                            h = _GetMaxZ(surface, _surface_bsp[n], p, HTestMinZ, HTestMaxZ);
                            if (!double.IsNaN(h))
                            {
                                if (double.IsNaN(maxZ) || h > maxZ)
                                    maxZ = h;
                            }
                        }
                    }
                    // Mold mode: a miss becomes the mold floor HTestMoldZ. A hit is clamped to at
                    // most Max.Z and at least HTestMoldZ, and to at least Min.Z when Min.Z lies
                    // above the floor. The value is then flipped about the band, so with
                    // HTestMoldZ = 0 and Max.Z = 10 a hit at 3 becomes 7 and a miss becomes 10.
                    if (Mold)
                    {
                        if (double.IsNaN(maxZ))
                        {
                            maxZ = HTestMoldZ;
                        }
                        else if (maxZ > Max.Z)
                        {
                            maxZ = Max.Z;
                        }
                        else if (maxZ < HTestMoldZ)
                        {
                            maxZ = HTestMoldZ;
                        }
                        else if (Min.Z > HTestMoldZ)
                        {
                            if (maxZ < Min.Z)
                                maxZ = Min.Z;
                        }
                        maxZ = (float)(HTestMoldZ + Max.Z - maxZ);
                    }
                    else
                    {
                        // Without mold mode a miss becomes Min.Z and a hit is clamped into the
                        // range from Min.Z to Max.Z.
                        if (double.IsNaN(maxZ))
                        {
                            maxZ = Min.Z;
                        }
                        else if (maxZ > Max.Z)
                        {
                            maxZ = Max.Z;
                        }
                        else if (maxZ < Min.Z)
                        {
                            maxZ = Min.Z;
                        }
                    }
                    // The roughing clearance raises every node, but never above Max.Z.
                    hm[SizeX * iy + ix] = (float)Math.Min(Max.Z, maxZ + RoughingClearance);
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ToolRadiusCompensation(double ToolDiameter, ToolProfiles ToolProfile, 
            Profile3DMethods direction, System.Drawing.Point[]_CutterPoints, double[] _CutterHeight)
        {
            // apply tool radius compensation
            int dir = 1;
            // Footprint diameter including the clearance on both sides. cx and cy are its radius
            // rounded to whole cells: d = 6 with StepX = 1 gives Floor(3.5) = 3. They only decide
            // whether any compensation is done.
            double d = ToolDiameter + 2 * RoughingClearance;
            if (d > 0)
            {
                int cy = (int)Math.Floor((d / 2 + 0.5 * StepY) / StepY);
                int cx = (int)Math.Floor((d / 2 + 0.5 * StepX) / StepX);
                // Reads come from this unmodified copy and writes go to hm, so compensated values
                // never feed later cells and the traversal direction does not change the result.
                float[] tmp = (float[])hm.Clone();
                if (cy > 0 || cx > 0)
                {
                    // Horizontal walks rows and any other method walks columns. dir flips after
                    // each row or column, giving a back-and-forth order.
                    if (direction == Profile3DMethods.Horizontal)
                    {
                        // X direction
                        double h;
                        for (int iy = 0; iy < SizeY; ++iy)
                        {
                            for (int ix = ((dir > 0) ? 0 : (SizeX - 1));
                                ix >= 0 && ix < SizeX; ix += dir)
                            {
                                float maxh = float.NaN;
                                // Each cutter point is a cell offset from the current node. The
                                // node takes the highest neighbour height minus that point's
                                // cutter height, which is the lowest tool position that touches no
                                // sampled surface.
                                for (int i = 0; i < _CutterPoints.Length; ++i)
                                {
                                    Point p = _CutterPoints[i];
                                    h = 0;
                                    // A cutter height is subtracted only for BullNose and
                                    // BallNose, so every other profile is treated as flat-bottomed
                                    // with a height of 0.
                                    if (ToolProfile == ToolProfiles.BullNose || ToolProfile == ToolProfiles.BallNose)
                                    {
                                        h = _CutterHeight[i];
                                    }
                                    // Offsets that fall outside the grid are ignored. If none fall
                                    // inside, maxh stays NaN and the node keeps its height.
                                    if ((iy + p.Y) >= 0 && (iy + p.Y) < SizeY
                                            && (ix + p.X) >= 0 && (ix + p.X) < SizeX)
                                    {
                                        float z = tmp[SizeX * (iy + p.Y) + (ix + p.X)] - (float)h;
                                        if (float.IsNaN(maxh) || z > maxh)
                                            maxh = z;
                                    }
                                }
                                if (!float.IsNaN(maxh))
                                    hm[SizeX * iy + ix] = maxh;
                            }
                            dir = -dir;
                        }
                    }
                    else
                    {
                        // Y direction
                        double h;
                        for (int ix = 0; ix < SizeX; ++ix)
                        {
                            for (int iy = ((dir > 0) ? 0 : (SizeY - 1));
                                iy >=0 && iy < SizeY; iy += dir)
                            {
                                // Same footprint maximum as in the horizontal case, walking down
                                // each column instead.
                                float maxh = float.NaN;
                                for (int i = 0; i < _CutterPoints.Length; ++i)
                                {
                                    Point p = _CutterPoints[i];
                                    h = 0;
                                    if (ToolProfile == ToolProfiles.BullNose || ToolProfile == ToolProfiles.BallNose)
                                    {
                                        h = _CutterHeight[i];
                                    }
                                    if ((iy + p.Y) >= 0 && (iy + p.Y) < SizeY
                                            && (ix + p.X) >= 0 && (ix + p.X) < SizeX)
                                    {
                                        float z = tmp[SizeX * (iy + p.Y) + (ix + p.X)] - (float)h;
                                        if (float.IsNaN(maxh) || z > maxh)
                                            maxh = z;
                                    }
                                }
                                if (!float.IsNaN(maxh))
                                    hm[SizeX * iy + ix] = maxh;
                            }
                            dir = -dir;
                        }
                    }
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private double _GetMaxZ(Surface s, BSPNode bsp, Point2F p, double minZ, double maxZ)
        {
            double z;
            double maxh = double.NaN;
            // Items at this node carry an int tag that is passed to GetZAtPoint. The query window
            // is widened by 1 beyond the minZ to maxZ range on each side.
            if (bsp.Items.Count > 0)
            {
                foreach (BSPTaggedItem<int> node in bsp.Items)
                {
                    z = s.GetZAtPoint(node.Tag, p.X, p.Y, maxZ + 1, minZ - 1);
                    if (!double.IsNaN(z))
                    {
                        if (double.IsNaN(maxh) || z > maxh)
                            maxh = z;
                    }
                }
            }
            // Only children whose region contains p are searched, so the recursion follows the
            // branches over the point. Hits from this node and from those children are merged by
            // taking the maximum.
            if (bsp.Child != null)
            {
                foreach (BSPNode node in bsp.Child)
                {
                    if (p.IsInside(node.Region))
                    {
                        z = _GetMaxZ(s, node, p, minZ, maxZ);
                        if (!double.IsNaN(z))
                        {
                            if (double.IsNaN(maxh) || z > maxh)
                                maxh = z;
                        }
                    }
                }
            }
            // NaN when neither this node's items nor any matching child gave a height.
            return maxh;
        }

    }


}
