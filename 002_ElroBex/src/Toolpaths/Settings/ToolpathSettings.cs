/*
 * A plain data holder for one toolpath's geometry, tabs, transforms and flags. The constructor
 * stores the source path, sets both transforms to identity and gives offset and direction new
 * vectors. The arrays stay null and both flags stay false until they are assigned.
 */
using ElroBex;
using ElroBex.Geom;
using ElroBex.CAD;
using ElroBex.CAM;
using ElroBex.UI;

namespace Toolpaths.Settings
{
    class ToolpathSettings
    {
        public string SourcePath;
        public ElroBex.Geom.Point3F[] Points;
        public PathSegment[] Segments;
        public TabSpec[] Tabs;
        public Matrix4x4F ModelTransform;
        public Matrix4x4F PlaneTransform;
        public Vector3F Offset;
        public Vector3F Direction;
        public bool IsEnabled;
        public bool IsLocked;

        public ToolpathSettings(string sourcePath)
        {
            SourcePath = sourcePath;
            ModelTransform = Matrix4x4F.Identity;
            PlaneTransform = Matrix4x4F.Identity;
            Offset = new Vector3F();
            Direction = new Vector3F();
        }
    }
}
