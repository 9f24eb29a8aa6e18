/*
 * Value record with two long tick fields, a uint attribute field and ushort flags.
 */
using System;

namespace NativeStatistics
{
    struct NativeFileStats
    {
        public long CreatedTicks;
        public long ModifiedTicks;
        public uint Attributes;
        public ushort Flags;
    }
}
