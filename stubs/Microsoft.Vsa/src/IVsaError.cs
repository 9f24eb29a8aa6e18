// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

namespace Microsoft.Vsa
{
    public interface IVsaError
    {
        /// <summary>
        /// 1-based line in the whole source text of the code item.
        /// </summary>
        int Line { get; }

        string Description { get; }
    }
}
