/*
 * A point-selection edit mode that only sets its prompt from a translated resource string when it
 * is created.
 */
namespace PointSelection
{
    class PointPickEditMode : ElroBex.CAD.PointSelectEditMode
    {

        public PointPickEditMode(ElroBex.UI.ICADView cadView)
            : base(cadView)
        {
            base.Prompt = ElroBex.Util.TextTranslation.Resource (wtMOSYgpB1u6SBL7uaS.ResourceText.r0YkKmO26N (46122));
        }

    }
}
