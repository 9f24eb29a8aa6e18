/*
 * Treats a path as a loop and exposes its edge count as Ne.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO {
  [DisplayName("EDGE_LOOP")]
  public class EdgeLoop : Path {
    public int Ne
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        // EdgeList is null after the parameterless or name-only constructor, so this reports 0
        // rather than throwing.
        if (EdgeList == null)
          return 0;
        return EdgeList.Count;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public EdgeLoop() { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EdgeLoop(string name) : base(name) { }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public EdgeLoop(string name, string[] p) : base(name, p) { }
  }
}
