/*
 * Two integers plus a nested block, shaped for interop marshaling.
 */
namespace App.Records
{
    internal struct MarshaledRecord
    {

        public int FirstValue;

        public int SecondValue;

        /// <summary>
        /// Marshaled inline as a struct.
        /// </summary>
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)]
        public WBugNcjk02okXBmK0jY.NativeBlock NestedPayload;
    }
}
