using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("CYLINDRICAL_SURFACE")]
    public class CylindricalSurface : ElementarySurface
    {
        public double Radius { get; set; }

        public CylindricalSurface()
            : base()
        {
        }

        public CylindricalSurface(string name, string position, string radius)
            : base(name, position)
        {
            Radius = double.Parse(radius);
        }
    }
}
