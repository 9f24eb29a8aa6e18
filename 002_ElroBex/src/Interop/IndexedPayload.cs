/*
 * Holds a StateBlock with its own index and a parent index, laid out for unmanaged marshaling.
 */
using System;
using System.Runtime.InteropServices;
using InteropTypes;

namespace Interop
{
    struct IndexedPayload
    {
        public int Index;
        public int ParentIndex;
        [MarshalAs(UnmanagedType.Struct)]
        public StateBlock Payload;
    }
}
