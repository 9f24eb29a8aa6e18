using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// Channel values run from 0 to 1.
    /// </summary>
    [DisplayName("COLOUR_RGB")]
    public class ColourRGB : ColourSpecification
    {
        public double Red { get; set; }
        public double Green { get; set; }
        public double Blue { get; set; }
    }
}
