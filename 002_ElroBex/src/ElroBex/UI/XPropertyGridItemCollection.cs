/*
 * Defines property-grid items that hold child items: a base collection that starts expanded, a
 * group variant adding nothing, and an expandable property built from a PropertyDescriptor that
 * starts collapsed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using ElroBex;
using ElroBex.UI;

namespace ElroBex.UI
{
    using System.Runtime.CompilerServices;

    public class XPropertyGridItemCollection : XPropertyGridItem
    {
        /// <summary>
        /// Child items, created empty by the constructor and filled by callers.
        /// </summary>
        public List<XPropertyGridItem> Items;
        public bool Expanded;

        public int Level;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XPropertyGridItemCollection(string name) : 
        base(name)
        {
            this.Items = new List<XPropertyGridItem>();
            this.Expanded = true;
        }
    }
    public class XPropertyGridGroup : XPropertyGridItemCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XPropertyGridGroup(string name) : 
        base(name)
        {
        }
    }
    public class XPropertyGridExpandableProperty : XPropertyGridItemCollection
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public XPropertyGridExpandableProperty(PropertyDescriptor pdesc, object value, int level
        ) : 
        base(pdesc.Name)
        {
            // pdesc must be non-null, because the base call has already read its Name.
            this.PropertyDescriptor = pdesc;
            this.PropertyType = pdesc.PropertyType;
            this.Value = value;
            // Overrides the true set by the base constructor, so expandable properties start
            // collapsed.
            this.Expanded = false;
            this.Level = level;
        }
        
    }
}
