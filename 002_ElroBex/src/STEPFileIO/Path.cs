/*
 * Stores an ordered list of oriented-edge references built one per raw parameter string, and
 * prints them comma-separated after the loop's base text.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;

namespace STEPFileIO {
  [DisplayName("PATH")]
  public class Path : Loop {
    List<EntityRef<OrientedEdge>> edge_list;
    public List<EntityRef<OrientedEdge>> EdgeList
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return edge_list; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { edge_list = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Path() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Path(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Path(string name, string[] p) : base(name) {
      // An empty parameter array throws, so any path built from parameters has at least one edge;
      // the other constructors leave EdgeList null.
      if (p.Length < 1)
        throw new Exception("Path must have 1+ params");
      // Capacity is preset to the parameter count, and the references keep the input order.
      EdgeList = new List<EntityRef<OrientedEdge>>(p.Length);
      foreach (string s in p)
        EdgeList.Add(new EntityRef<OrientedEdge>(s));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString() {
      string edges = string.Join(",", EdgeList);
      return base.ToString() +
        String.Format(" edge_list=({0})", edges);

    }
  }
}
