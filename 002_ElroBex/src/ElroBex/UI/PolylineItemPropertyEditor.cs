/*
 * Lets a property grid edit a PolylineItemList in the same modal PolylineItemUI dialog used for
 * point arrays. The difference is that bulge display is switched on. A modal edit is offered only
 * when the context has an instance, and otherwise the base editor is used. The list is loaded into
 * the point grid. On OK, the rows are read back into a new list; any other dialog result returns
 * the incoming value.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.Geom;
using System.Windows.Forms;

using ElroBex.CAD;

namespace ElroBex.UI
{
  public class PolyLineItemPropertyEditor : System.Drawing.Design.UITypeEditor
  {
    #region "Methods"
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public PolyLineItemPropertyEditor() : base()
    {
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
    {
      if ( context != null && context.Instance != null )
      {
        // Indicates that this editor can display a modal window that can be closed after the user 
        // is done working with the value. 
        return System.Drawing.Design.UITypeEditorEditStyle.Modal;
      }
      return System.Drawing.Design.UITypeEditorEditStyle.None;
    }

    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public override object EditValue( ITypeDescriptorContext context, System.IServiceProvider provider, object value )
    {
      if ( context == null || context.Instance == null )
      {
        return base.EditValue( context, provider, value );
      }
      PolylineItemUI editControl = new PolylineItemUI();
      // This is set before LoadGrid, so the grid is already in bulge mode when the list items are
      // loaded.
      editControl.PointGrid.ShowBulge = true;
      if ( ( value == null ) && context.Instance is Array )
      {
        return value;
      }
      // The cast throws if the value is not a PolylineItemList.
      editControl.PointGrid.LoadGrid( (PolylineItemList)value );
      if ( editControl.ShowDialog() != DialogResult.OK )
      {
        return value;
      }
      // The returned list is newly built from the grid rows, separate from the object passed in.
      PolylineItemList ret = new PolylineItemList();
      editControl.PointGrid.ReadGrid( ret );
      return ret;
    }
    #endregion
  }
}
