/*
 * Adds two semi-axis lengths to a conic: the position string goes to the conic constructor and the
 * two axis strings are parsed as doubles. ToString appends both values after the conic's text.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  // http://www.steptools.com/support/stdev_docs/stepim/part042/e3437.html
  [DisplayName("ELLIPSE")]
  public class Ellipse : Conic {
    double semi_axis_1;
    public double SemiAxis1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return semi_axis_1; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { semi_axis_1 = value; }
    }

    double semi_axis_2;
    public double SemiAxis2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return semi_axis_2; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { semi_axis_2 = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ellipse() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ellipse(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Ellipse(string name, string position, string semi_axis_1, string semi_axis_2) : 
        base(name, position) {
      // double.Parse follows the current culture's number format and throws on text it cannot
      // read, so a bad axis stops construction after the base position is already set.
      SemiAxis1 = double.Parse(semi_axis_1);
      SemiAxis2 = double.Parse(semi_axis_2);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      return base.ToString() +
        String.Format(" semi_axis_1={0} semi_axis_2={1}", SemiAxis1, SemiAxis2);

    }

  }
}
