using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("MANIFOLD_SOLID_BREP")]
    public class ManifoldSolidBrep : SolidModel
    {
        public EntityRef<ClosedShell> Outer { get; set; }

        public ManifoldSolidBrep()
            : base()
        {
        }

        public ManifoldSolidBrep(string name, string outer)
            : base(name)
        {
            Outer = new EntityRef<ClosedShell>(outer);
        }
    }
}
