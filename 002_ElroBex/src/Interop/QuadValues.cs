/*
 * Holds four values of the same type, named primary to quaternary, and each field is marked to
 * marshal as UnmanagedType.Struct, so the four are laid out in declaration order when the struct
 * crosses an interop boundary.
 */
namespace Interop {
    internal struct QuadValues {
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public mi8oXTqem6dkZu6DWs.bv Primary;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public mi8oXTqem6dkZu6DWs.bv Secondary;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public mi8oXTqem6dkZu6DWs.bv Tertiary;
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public mi8oXTqem6dkZu6DWs.bv Quaternary;
    }
}
