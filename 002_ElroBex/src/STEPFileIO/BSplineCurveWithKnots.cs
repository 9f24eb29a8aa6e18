/*
 * Extends the B-spline curve with knot data: multiplicities are parsed as integers, knot values as
 * doubles and the knot specification by enum name, each array keeping the order of its input
 * strings. The full constructor passes the first six parameters to the base curve. The
 * three-argument constructor sets only the knot data and leaves the base fields at their defaults.
 * ToString appends the knot text after the base curve's text.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  [DisplayName("B_SPLINE_CURVE_WITH_KNOTS")]
  public class BSplineCurveWithKnots : BSplineCurve {
    int[] knot_multiplicities;

    /// <summary>
    /// Knot_multiplicities is a list of integers that references each unique knot in
    /// the knots parameter to the number of times that knot is repeated.  The order
    /// of the elements in knot_multiplicities shall be the same as the order of the 
    /// knots they reference in knots.
    /// </summary>
    public int[] KnotMultiplicities
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return knot_multiplicities; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { knot_multiplicities = value; }
    }

    double[] knots;
    public double[] Knots
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return knots; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { knots = value; }
    }

    KnotType knot_spec;
    public KnotType KnotSpec
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return knot_spec; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { knot_spec = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurveWithKnots() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurveWithKnots(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurveWithKnots(string name, string degree, 
        string[] control_points_list, string curve_form,
        string closed_curve, string self_intersect,
        string[] knot_multiplicities, string[] knots,
        string knot_spec) :
        base(name, degree, control_points_list, curve_form, closed_curve, self_intersect) {
      // Each multiplicity is parsed into the same position, so input {"4","4"} gives {4, 4}; a
      // non-integer entry throws and aborts construction.
      KnotMultiplicities = new int[knot_multiplicities.Length];
      for (int i = 0; i < knot_multiplicities.Length; i++) {
        KnotMultiplicities[i] = int.Parse(knot_multiplicities[i]);
      }
      // double.Parse uses the current culture's number format, so a value such as "0.5" is read
      // according to that culture's decimal separator.
      Knots = new double[knots.Length];
      for (int i = 0; i < knots.Length; i++) {
        Knots[i] = double.Parse(knots[i]);
      }
      KnotSpec = (KnotType)Enum.Parse(typeof(KnotType), knot_spec);
    }

    /// <summary>
    /// Builds only the knot part: the base parameterless constructor runs, so Degree is 0,
    /// ControlPointsList is null and the base ToString prints empty control points.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public BSplineCurveWithKnots(string[] knot_multiplicities, string[] knots,
        string knot_spec) {
      KnotMultiplicities = new int[knot_multiplicities.Length];
      for (int i = 0; i < knot_multiplicities.Length; i++) {
        KnotMultiplicities[i] = int.Parse(knot_multiplicities[i]);
      }
      Knots = new double[knots.Length];
      for (int i = 0; i < knots.Length; i++) {
        Knots[i] = double.Parse(knots[i]);
      }
      KnotSpec = (KnotType)Enum.Parse(typeof(KnotType), knot_spec);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      // Null arrays, as after the parameterless constructor, are joined as empty so the output
      // reads "knot_multiplicities=()".
      string l1tos = string.Join(",", KnotMultiplicities ?? new int[0]);
      string l2tos = string.Join(",", Knots ?? new double[0]);
      return base.ToString() + String.Format(
            " knot_multiplicities=({0}) knots=({1}) knot_spec={2}",
            l1tos, l2tos, KnotSpec
        );
    }
  }
}
