/*
 * Creates OpenTK graphics contexts for a WinForms control on macOS Carbon. The constructor reads
 * the control's handle and wraps it once in a window info. Reading Handle makes WinForms create
 * the handle if it does not exist yet. Every later context targets that same window info, using
 * the graphics mode captured at construction.
 */
namespace MacOSGraphicsContext
{
    using System.Drawing;
    using System.Security;
    using System.Windows.Forms;
    using OpenTK;
    using OpenTK.Graphics;
    using OpenTK.Platform;

    internal class MacOSCarbonContextProvider : myLWdlRRw5fiULW8qF7.BaseGraphicsContext
    {
        private GraphicsMode graphicsMode;
        private System.Windows.Forms.Control control;
        private IWindowInfo windowInfo;
        private bool state;
        internal MacOSCarbonContextProvider(GraphicsMode mode,
            System.Windows.Forms.Control targetControl)
        {
            this.graphicsMode = mode;
            this.control = targetControl;
            this.windowInfo =
                Utilities.CreateMacOSCarbonWindowInfo(
                control.Handle, false, true);
        }
        /// <summary>
        /// Each call builds a new context on the stored window. For example, major 2 and minor 1
        /// ask for a 2.1 context with the given flags.
        /// </summary>
        public IGraphicsContext CreateContext(int major,
            int minor,
            OpenTK.Graphics.GraphicsContextFlags flags)
        {
            return new OpenTK.Graphics.GraphicsContext(graphicsMode,
                this.GetWindowInfo(), major, minor, flags);
        }
        /// <summary>
        /// Flips a private flag and returns its new value, so the first call returns true.
        /// </summary>
        public bool ToggleState()
        {
            state = !state;
            return state;
        }
        public IWindowInfo GetWindowInfo()
        {
            return windowInfo;
        }
    }
}
