// Stand-in for the VSA engine: the item list of Microsoft.VisualBasic.Vsa.VsaEngine (code, global
// and reference items), kept for the engine's Compile and Run.

using System.Collections.Generic;
using Microsoft.Vsa;

namespace Microsoft.VisualBasic.Vsa
{
    internal class VsaItems : IVsaItems
    {
        public readonly List<IVsaItem> List = new List<IVsaItem>();

        public IVsaItem CreateItem(string name, VsaItemType itemType, VsaItemFlag itemFlag)
        {
            IVsaItem item;
            switch (itemType)
            {
                case VsaItemType.Code:
                    item = new VsaCodeItem();
                    break;
                case VsaItemType.AppGlobal:
                    item = new VsaGlobalItem();
                    break;
                default:
                    item = new VsaReferenceItem();
                    break;
            }
            item.Name = name;
            List.Add(item);
            return item;
        }
    }

    internal class VsaCodeItem : IVsaCodeItem
    {
        public string Name { get; set; }

        public string SourceText { get; set; }
    }

    internal class VsaGlobalItem : IVsaGlobalItem
    {
        public string Name { get; set; }

        /// <summary>
        /// Full name of the global's type.
        /// </summary>
        public string Type;

        public string TypeString
        {
            set { Type = value; }
        }
    }

    internal class VsaReferenceItem : IVsaReferenceItem
    {
        public string Name { get; set; }

        public string AssemblyName { get; set; }
    }
}
