using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("ELEMENTARY_SURFACE")]
    public class ElementarySurface : Surface
    {
        public EntityRef<Axis2Placement3d> Position { get; set; }

        public ElementarySurface()
            : base()
        {
        }

        public ElementarySurface(string name)
            : base(name)
        {
        }

        public ElementarySurface(string name, string position)
            : base(name)
        {
            Position = new EntityRef<Axis2Placement3d>(position);
        }
    }
}
