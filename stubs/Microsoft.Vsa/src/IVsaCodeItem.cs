// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

namespace Microsoft.Vsa
{
    public interface IVsaCodeItem : IVsaItem
    {
        string SourceText { get; set; }
    }
}
