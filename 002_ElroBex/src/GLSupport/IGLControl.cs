/*
 * Abstracts a control that creates versioned OpenGL contexts and reports its idle state and window
 * information.
 */
using OpenTK.Graphics;
using OpenTK.Platform;

namespace GLSupport
{
    interface IGLControl
    {
        IGraphicsContext CreateContext(int major, int minor, GraphicsContextFlags flags);
        bool IsIdle
        {
            get;
        }
        IWindowInfo WindowInfo
        {
            get;
        }
    }
}
