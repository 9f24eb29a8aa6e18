using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// A face bounded by loops on one surface. SameSense tells whether the face normal follows the
    /// surface normal.
    /// </summary>
    [DisplayName("FACE_SURFACE")]
    public class FaceSurface : Face
    {
        public List<EntityRef<FaceBound>> Bounds { get; set; }
        public EntityRef<Surface> FaceGeometry { get; set; }
        public bool SameSense { get; set; }

        public FaceSurface()
            : base()
        {
        }

        public FaceSurface(string name)
            : base(name)
        {
        }

        public FaceSurface(string name, string[] bounds, string face_geometry, string same_sense)
            : base(name)
        {
            Bounds = new List<EntityRef<FaceBound>>(bounds.Length);
            foreach (string s in bounds)
            {
                Bounds.Add(new EntityRef<FaceBound>(s));
            }
            FaceGeometry = new EntityRef<Surface>(face_geometry);
            SameSense = StepBoolean.Parse(same_sense);
        }
    }
}
