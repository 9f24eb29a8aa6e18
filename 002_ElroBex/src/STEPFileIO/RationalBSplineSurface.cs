using System;
using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// Weights have the same row layout as the control points of the surface.
    /// </summary>
    [DisplayName("RATIONAL_B_SPLINE_SURFACE")]
    public class RationalBSplineSurface : StepEntity
    {
        public double[][] Weights { get; set; }

        public RationalBSplineSurface()
        {
        }

        public RationalBSplineSurface(string[][] weights)
        {
            Weights = new double[weights.Length][];
            for (int i = 0; i < weights.Length; i++)
            {
                Weights[i] = Array.ConvertAll(weights[i], double.Parse);
            }
        }
    }
}
