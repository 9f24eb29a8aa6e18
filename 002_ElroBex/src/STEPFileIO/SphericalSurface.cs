using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("SPHERICAL_SURFACE")]
    public class SphericalSurface : ElementarySurface
    {
        public double Radius { get; set; }

        public SphericalSurface()
            : base()
        {
        }

        public SphericalSurface(string name, string position, string radius)
            : base(name, position)
        {
            Radius = double.Parse(radius);
        }
    }
}
