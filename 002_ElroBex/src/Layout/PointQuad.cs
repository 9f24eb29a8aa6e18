/*
 * Groups four ShortPoint values into one value type, each field marshaled inline as a struct for
 * interop.
 */
namespace Layout
{
    internal struct PointQuad
    {
        /// <summary>
        /// C# structs default to sequential layout, so First through Fourth marshal in declaration
        /// order.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public ShortPoint First;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public ShortPoint Second;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public ShortPoint Third;

        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public ShortPoint Fourth;
    }
}
