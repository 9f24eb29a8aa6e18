using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("FACE_BOUND")]
    public class FaceBound : TopologicalRepresentationItem
    {
        public EntityRef<Loop> Bound { get; set; }
        public bool Orientation { get; set; }

        public FaceBound()
            : base()
        {
        }

        public FaceBound(string name)
            : base(name)
        {
        }

        public FaceBound(string name, string bound, string orientation)
            : base(name)
        {
            Bound = new EntityRef<Loop>(bound);
            Orientation = StepBoolean.Parse(orientation);
        }
    }
}
