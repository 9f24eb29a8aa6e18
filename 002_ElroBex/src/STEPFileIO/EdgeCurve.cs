/*
 * Adds to an edge a reference to the curve that carries its geometry and a same-sense flag, both
 * taken from the raw parameter strings. The start and end vertices are handed to the edge
 * constructor before these two fields are set, and ToString appends them after the edge's text.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  // https://www.steptools.com/support/stdev_docs/stepim/part042/e3149.html
  [DisplayName("EDGE_CURVE")]
  public class EdgeCurve : Edge {
    EntityRef<Curve> edge_geometry;
    public EntityRef<Curve> EdgeGeometry
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return edge_geometry; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { edge_geometry = value; }
    }

    bool same_sense;
    public bool SameSense
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return same_sense; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { same_sense = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EdgeCurve() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EdgeCurve(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EdgeCurve(string name, string edge_start, string edge_end,
        string edge_geometry, string same_sense) : base(name, edge_start, edge_end) {
      EdgeGeometry = new EntityRef<Curve>(edge_geometry);
      // Uses StepBoolean.Parse rather than ParseLogical, so the flag is a plain bool with no
      // unknown state.
      SameSense = StepBoolean.Parse(same_sense);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      return base.ToString() + String.Format(" edge_geometry={0} same_sense={1}",
        EdgeGeometry, SameSense);
    }
  }
}
