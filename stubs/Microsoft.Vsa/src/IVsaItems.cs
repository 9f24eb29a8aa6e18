// Stand-in for the VSA engine: only the types and members VBScriptHost uses.

namespace Microsoft.Vsa
{
    public interface IVsaItems
    {
        /// <summary>
        /// The result is castable to IVsaCodeItem, IVsaGlobalItem or IVsaReferenceItem by itemType.
        /// </summary>
        IVsaItem CreateItem(string name, VsaItemType itemType, VsaItemFlag itemFlag);
    }
}
