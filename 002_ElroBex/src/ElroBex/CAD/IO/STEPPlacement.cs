/*
 * Keeps a placement's three axes and origin, and builds a 4x4 transform from them at construction.
 */
using ElroBex.Geom;

namespace ElroBex.CAD.IO
{
    internal class STEPPlacement
    {
        public ElroBex.Geom.Matrix4x4F Transform;

        public ElroBex.Geom.Point3F Location;

        public ElroBex.Geom.Vector3F AxisX;

        public ElroBex.Geom.Vector3F AxisY;

        public ElroBex.Geom.Vector3F AxisZ;

        public STEPPlacement(ElroBex.Geom.Vector3F vx, ElroBex.Geom.Vector3F vy, ElroBex.Geom.Vector3F vz, ElroBex.Geom.Point3F lc)
        {
            this.Location = lc;
            this.AxisX = vx;
            this.AxisY = vy;
            this.AxisZ = vz;
            // Matrix arguments run X axis, Y axis, Z axis, then location, each padded with 0
            // except the final 1.
            this.Transform = new ElroBex.Geom.Matrix4x4F(vx.X, vx.Y, vx.Z, 0, vy.X, vy.Y, vy.Z, 0, vz.X, vz.Y, vz.Z, 0, lc.X, lc.Y, lc.Z, 1);
        }
    }
}
