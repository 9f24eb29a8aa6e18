/*
 * Point-selection edit mode whose only addition to its base is assigning the prompt text when it
 * is constructed.
 */
using ElroBex.UI;
using ElroBex.CAD;
namespace CadModes {
    internal class PointSelectPromptMode : PointSelectEditMode {
        public PointSelectPromptMode(ICADView iv) : base(iv) {
            base.Prompt = StringDecoder.bp("");
        }
    }
}
