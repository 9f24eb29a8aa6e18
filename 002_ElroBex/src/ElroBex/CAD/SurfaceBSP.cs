/*
 * Indexes a surface's faces in a BSP node for 2D lookup. The region is the surface's 3D extrema
 * cast to 2D, and faces passing a normal Z test are added tagged with their index.
 */
using System;
using ElroBex.Geom.BSP;
using ElroBex.Geom;

namespace ElroBex.CAD
{
    public class SurfaceBSP: BSPNode
    {
        public Surface surface;

        public SurfaceBSP(Surface s, bool backface_culling)
        {
            this.surface = s;
            Point3F a = Point3F.Undefined;
            Point3F b = Point3F.Undefined;
            surface.GetExtrema(ref a, ref b);
            this.Region.P1 = (Point2F)a;
            this.Region.P2 = (Point2F)b;
            _initialise(backface_culling);
        }
        private void _initialise(bool BackFaceCulling)
        {
            double tol = ElroBexConfig.Defaults.GeneralTolerance;
            for (int fi = 0; fi < this.surface.Faces.Length; fi++)
            {
                Vector3F face_normal = surface.Normal(fi);
                if (BackFaceCulling)
                {
                    // Skips faces whose normal Z is below tol, both those facing away and those
                    // near-vertical.
                    if (face_normal.Z - tol < 0)
                        continue;
                }
                else
                {
                    // Without culling, only near-vertical faces are skipped, so Z = -0.9 is kept.
                    if (Math.Abs(face_normal.Z) < tol)
                        continue;
                }
                var face = this.surface.GetFace(fi);

                // The fi tag maps hits back to the surface face.
                this.AddItem(new BSPTaggedItem<int>(face, fi));
            }
        }
    }
}
