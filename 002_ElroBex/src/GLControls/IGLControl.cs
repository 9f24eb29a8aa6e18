/*
 * Creates OpenGL contexts for a control, exposes its window info, and reports pending events.
 */
using OpenTK.Graphics;
using OpenTK.Platform;

namespace GLControls
{
	interface IGLControl
	{
		IGraphicsContext CreateContext(int major, int minor, GraphicsContextFlags flags);

		bool IsEventQueueEmpty();

		IWindowInfo GetWindowInfo();
	}
}
