/*
 * Edit mode derived from PointSelectEditMode that only sets the base prompt when constructed.
 */
using System.Windows.Forms;
using ElroBex.CAD;
using ElroBex.Geom;
using ElroBex;

namespace Editing
{
    internal class PointPromptEditMode : PointSelectEditMode
    {
        public PointPromptEditMode(ElroBex.UI.ICADView iv) : base(iv)
        {
            base.Prompt = Localizer.bl("");
        }
    }
}
