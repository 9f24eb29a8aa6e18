/*
 * Declares the STEP surface entities SURFACE, PLANE and BOUNDED_SURFACE, each tagged with its
 * entity keyword through DisplayName; every constructor only forwards its arguments to a base
 * class, which holds all their state.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO
{
    [DisplayName("SURFACE")]
    public class Surface : GeometricRepresentationItem
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Surface() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Surface(string name) : base(name) { }
    }

    /// <summary>
    /// Plane derives from ElementarySurface rather than from the Surface class above.
    /// </summary>
    [DisplayName("PLANE")]
    public class Plane : ElementarySurface
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Plane():base() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Plane(string name) : base(name) { }

        /// <summary>
        /// The position string is handed to ElementarySurface unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Plane(string name, string position) : base(name, position) { }
    }

    /// <summary>
    /// BoundedSurface extends Surface directly and adds no members.
    /// </summary>
    [DisplayName("BOUNDED_SURFACE")]
    public class BoundedSurface : Surface
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundedSurface() : base() { }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public BoundedSurface(string name) : base(name) { }
    }
}
