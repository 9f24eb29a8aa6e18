using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SWEPT_SURFACE")]
    public class SweptSurface : Surface
    {
        public EntityRef<Curve> SweptCurve { get; set; }

        public SweptSurface()
            : base()
        {
        }

        public SweptSurface(string name)
            : base(name)
        {
        }

        public SweptSurface(string name, string swept_curve)
            : base(name)
        {
            SweptCurve = new EntityRef<Curve>(swept_curve);
        }
    }
}
