/*
 * Adds to an edge a reference to the underlying edge element and a boolean orientation, taken from
 * raw parameter strings after the start and end vertices are passed to the edge constructor.
 * ToString appends both after the edge's text.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  [DisplayName("ORIENTED_EDGE")]
  public class OrientedEdge : Edge {
    EntityRef<Edge> edge_element;
    public EntityRef<Edge> EdgeElement
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return edge_element; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { edge_element = value; }
    }

    bool orientation;
    public bool Orientation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return orientation; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { orientation = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrientedEdge() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrientedEdge(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public OrientedEdge(string name, string edge_start, string edge_end,
        string edge_element, string orientation) : base(name, edge_start, edge_end) {
      EdgeElement = new EntityRef<Edge>(edge_element);
      // StepBoolean.Parse gives a plain bool here, so the orientation has no unknown value, unlike
      // the nullable flags on B-spline curves.
      Orientation = StepBoolean.Parse(orientation);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      return base.ToString() + String.Format(" edge_element={0} orientation={1}",
        EdgeElement, Orientation);
    }
  }
}
