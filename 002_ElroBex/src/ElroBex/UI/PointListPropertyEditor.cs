/*
 * Lets a property grid edit a Point3FArray value in a modal PolylineItemUI dialog. GetEditStyle
 * asks for a modal editor only when the context has an instance, and EditValue falls back to the
 * base editor in the same case. The current value is loaded into the dialog's point grid. On OK,
 * the grid rows are read into a new array that is returned; otherwise the incoming value comes
 * back.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using ElroBex.Geom;
using System.Windows.Forms;

namespace ElroBex.UI
{
  public class PointListPropertyEditor : System.Drawing.Design.UITypeEditor
  {
    #region "Methods"
    [System.Runtime.CompilerServices.MethodImpl( System.Runtime.CompilerServices.MethodImplOptions.NoInlining )]
    public PointListPropertyEditor() : base()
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
      // A null value on an Array instance returns null at once, so LoadGrid never sees null in
      // that case.
      if ( ( value == null ) && context.Instance is Array )
      {
        return value;
      }
      // The cast throws if the value is not a Point3FArray.
      editControl.PointGrid.LoadGrid( (Point3FArray)value );
      if ( editControl.ShowDialog() != DialogResult.OK )
      {
        return value;
      }
      // The grid is read into a fresh array rather than the incoming one, so cancelling never
      // reaches this point.
      Point3FArray ret = new Point3FArray();
      editControl.PointGrid.ReadGrid( ret );
      return ret;
    }
    #endregion
  }
}
