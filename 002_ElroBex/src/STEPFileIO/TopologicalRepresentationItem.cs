/*
 * Declares the LOOP and VERTEX entities as subclasses of TopologicalRepresentationItem with no
 * members of their own, each with a parameterless constructor and one that passes a name to the
 * base.
 */
using System.Runtime.CompilerServices;
using System.ComponentModel;

namespace STEPFileIO
{
    /// <summary>
    /// STEP TOPOLOGY LOOP
    /// </summary>
    [DisplayName("LOOP")]
    public class Loop : TopologicalRepresentationItem
    {
        /// <summary>
        /// NoInlining keeps each of these constructors as its own call rather than being inlined
        /// into callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Loop()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Loop(string name)
            : base(name)
        {
        }
    }

    /// <summary>
    /// STEP VERTEX
    /// </summary>
    [DisplayName("VERTEX")]
    public class Vertex : TopologicalRepresentationItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vertex()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Vertex(string name)
            : base(name)
        {
        }
    }
}
