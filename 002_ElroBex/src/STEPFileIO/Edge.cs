/*
 * Represents a topological edge as two vertex references built from the raw start and end strings
 * of an entity record, and prints both after the base text. Subclasses such as edge curves and
 * oriented edges call the three-argument constructor to fill these two fields before setting their
 * own.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  [DisplayName("EDGE")]
  public class Edge : TopologicalRepresentationItem {
    EntityRef<Vertex> edge_start;
    public EntityRef<Vertex> EdgeStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return edge_start; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { edge_start = value; }
    }

    EntityRef<Vertex> edge_end;
    public EntityRef<Vertex> EdgeEnd
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return edge_end; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { edge_end = value; }
    }

    /// <summary>
    /// The parameterless and name-only constructors leave both vertex references null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Edge() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Edge(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Edge(string name, string edge_start, string edge_end) : base(name) {
      EdgeStart = new EntityRef<Vertex>(edge_start);
      EdgeEnd = new EntityRef<Vertex>(edge_end);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      return base.ToString() + String.Format(" edge_start={0} edge_end={1}",
        EdgeStart, EdgeEnd);
    }
  }
}
