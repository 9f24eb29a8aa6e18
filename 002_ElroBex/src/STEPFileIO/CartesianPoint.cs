/*
 * Holds a point's coordinates as a three-element array and prints them as "(x,y,z)"; the
 * parameterless constructor yields the origin with an empty name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  [DisplayName("CARTESIAN_POINT")]
  public class CartesianPoint : Point {
    double[] coordinates;
    public double[] Coordinates
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return coordinates; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { coordinates = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public CartesianPoint() : this(String.Empty, 0, 0, 0) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CartesianPoint(string name, double x, double y, double z) : base(name) {
      Coordinates = new double[] { x, y, z };
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public CartesianPoint(string name, double[] p) : base(name) {
      // Exactly three values are required; a two- or four-element array throws before Coordinates
      // is set.
      if (p.Length != 3)
        throw new Exception("CartesianPoint must have 3 coordinates");
      // The caller's array is stored directly, so later changes to it show through Coordinates.
      Coordinates = p;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      // Reads indices 0 to 2, so any array assigned through the Coordinates setter needs at least
      // three elements.
      return base.ToString() +
        String.Format(" coordinates=({0},{1},{2})",
        Coordinates[0],
        Coordinates[1],
        Coordinates[2]);

    }
  }
}
