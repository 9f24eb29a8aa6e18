using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("FACE")]
    public class Face : TopologicalRepresentationItem
    {
        public Face()
            : base()
        {
        }

        public Face(string name)
            : base(name)
        {
        }
    }
}
