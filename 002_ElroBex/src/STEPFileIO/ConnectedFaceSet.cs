using System.Collections.Generic;
using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("CONNECTED_FACE_SET")]
    public class ConnectedFaceSet : TopologicalRepresentationItem
    {
        public List<EntityRef<Face>> CfsFaces { get; set; }

        public ConnectedFaceSet()
            : base()
        {
        }

        public ConnectedFaceSet(string name)
            : base(name)
        {
        }

        public ConnectedFaceSet(string name, string[] cfs_faces)
            : base(name)
        {
            CfsFaces = new List<EntityRef<Face>>(cfs_faces.Length);
            foreach (string s in cfs_faces)
            {
                CfsFaces.Add(new EntityRef<Face>(s));
            }
        }
    }
}
