/*
 * Three integer vertex indices that together describe one triangle; MeshObject.Triangles holds an
 * array of them.
 */
namespace GeometryStructs {
    internal struct TriangleIndex {
        public int VertexA;

        public int VertexB;

        public int VertexC;
    }
}
