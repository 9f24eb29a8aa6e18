/*
 * Value record that pairs an integer id and size with a payload field marked for struct
 * marshaling.
 */
using System.Runtime.InteropServices;

namespace NativeMessaging
{
    struct NativeMessageInfo
    {
        public int Id;
        public int Size;
        [MarshalAs (UnmanagedType.Struct)]
        public JDu5s9Ar3lnogMvnhN.NativePayload Payload;
    }
}
