// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

namespace Microsoft.Vsa
{
    public interface IVsaGlobalItem : IVsaItem
    {
        /// <summary>
        /// Full name of the global object's type.
        /// </summary>
        string TypeString { set; }
    }
}
