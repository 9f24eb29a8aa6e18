/*
 * Attaches a typed tag to any IBSPItem. The two containment tests are delegated to the wrapped
 * item, while TagObject exposes the tag as object for code that only knows IBSPTaggedItem.
 */
namespace ElroBex.Geom.BSP
{
    #region Using Directives

    #endregion

    public class BSPTaggedItem<t> : IBSPItem, IBSPTaggedItem
    {
        /// <summary>
        /// Not checked for null here; a null item makes IsInside and RegionInside throw
        /// NullReferenceException.
        /// </summary>
        public IBSPItem 	    Item;
        public t 		        Tag;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BSPTaggedItem( IBSPItem item, t tag )
        {
            Item = item;
            Tag = tag;
        }

        #region IBSPItem Members

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool IsInside( Rect2F rect )
        {
            return Item.IsInside( rect );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool RegionInside( Rect2F rect )
        {
            return Item.RegionInside( rect );
        }

        #endregion

        #region IBSPTaggedItem Members

        public object TagObject
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // When t is a value type the tag is boxed, so each call returns a new object.
                return Tag;
            }
        }

        #endregion
    }
}
