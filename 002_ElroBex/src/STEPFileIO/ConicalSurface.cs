using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// SemiAngle is in the file's plane angle unit.
    /// </summary>
    [DisplayName("CONICAL_SURFACE")]
    public class ConicalSurface : ElementarySurface
    {
        public double Radius { get; set; }
        public double SemiAngle { get; set; }

        public ConicalSurface()
            : base()
        {
        }

        public ConicalSurface(string name, string position, string radius, string semi_angle)
            : base(name, position)
        {
            Radius = double.Parse(radius);
            SemiAngle = double.Parse(semi_angle);
        }
    }
}
