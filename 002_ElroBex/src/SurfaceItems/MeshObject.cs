/*
 * Plain data holder for a named mesh with points, triangles, faces and a transform paired with its
 * inverse. Both matrices start at identity, while Position and Scale start at their type's default
 * value. IsVisible and IsEnabled start false.
 */
using ElroBex.Geom;
using GeometryStructs;
using kiJmPtDChnn73Y8tKc;
namespace SurfaceItems {
    internal class MeshObject
    {
        public string Name;
        public Point3F[] Points;
        public TriangleIndex[] Triangles;
        public SurfaceFace[] Faces;
        public Matrix4x4F Transform;
        public Matrix4x4F InverseTransform;
        public Vector3F Position;
        public Vector3F Scale;
        public bool IsVisible;
        public bool IsEnabled;

        public MeshObject() : this(string.Empty)
        {
        }

        /// <summary>
        /// Scale is set to the default value rather than a unit scale, so callers have to assign it
        /// before applying it.
        /// </summary>
        public MeshObject(string oname)
        {
            this.Name = oname;            
            this.Transform = Matrix4x4F.Identity;
            this.InverseTransform = Matrix4x4F.Identity;            
            this.Position = default(Vector3F);
            this.Scale = default(Vector3F);
        }
    }
}
