// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

namespace Microsoft.Vsa
{
    public enum VsaItemFlag
    {
        None
    }
}
