using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("TOROIDAL_SURFACE")]
    public class ToroidalSurface : ElementarySurface
    {
        public double MajorRadius { get; set; }
        public double MinorRadius { get; set; }

        public ToroidalSurface()
            : base()
        {
        }

        public ToroidalSurface(string name, string position, string major_radius, string minor_radius)
            : base(name, position)
        {
            MajorRadius = double.Parse(major_radius);
            MinorRadius = double.Parse(minor_radius);
        }
    }
}
