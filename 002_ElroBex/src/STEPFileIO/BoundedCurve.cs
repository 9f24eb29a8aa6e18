/*
 * Declares the BOUNDED_CURVE entity as a Curve subclass with no members of its own; one
 * constructor takes no arguments, the other passes a name to Curve.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace STEPFileIO
{
    /// <summary>
    /// STEP BOUNDED CURVE
    /// </summary>
    [DisplayName("BOUNDED_CURVE")]
    public class BoundedCurve : Curve
    {
        [MethodImpl( MethodImplOptions.NoInlining )]
        public BoundedCurve()
        {
        }

        [MethodImpl( MethodImplOptions.NoInlining )]
        public BoundedCurve( string name )
            : base( name )
        {
        }
    }
}
