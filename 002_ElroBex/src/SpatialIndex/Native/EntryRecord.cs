/*
 * Lays out an index entry for marshaling in declared field order: two ints, the bounds struct,
 * then two shorts.
 */
using System.Runtime.InteropServices;

namespace SpatialIndex.Native {
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    internal struct EntryRecord {
        public int Id;
        public int Level;
        [MarshalAs(UnmanagedType.Struct)]
        public NativeBounds Bounds;
        public short Kind;
        public short Flags;
    }
}
