using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  [DisplayName("RATIONAL_B_SPLINE_CURVE")]
  public class RationalBSplineCurve : StepEntity {
    double[] weights_data;

    /// <summary>
    /// A list of weights.
    /// The ordering of weights shall follow the topology of the cartesian points that 
    /// define control polygon. The dimensionality of this list shall be the same as the 
    /// dimensionality of the cartesian point list. 
    /// </summary>
    public double[] Weights
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return weights_data; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { weights_data = value; }
    }

    /// <summary>
    /// Leaves Weights null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RationalBSplineCurve() { }

    /// <summary>
    /// One weight per control point is expected, in the same order. A malformed entry throws
    /// FormatException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RationalBSplineCurve(string[] weights) {
      Weights = new double[weights.Length];
      for (int i = 0; i < weights.Length; i++) {
        Weights[i] = double.Parse(weights[i]);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      return base.ToString() + String.Format(" weights=({0})",
        string.Join<double>(",", Weights ?? new double[0]));
    }
  }
}
