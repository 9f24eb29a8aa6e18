/*
 * Abstracts a window that can create an OpenTK graphics context for a given version and flags,
 * report whether it is idle, and expose its platform window info.
 */
using OpenTK.Graphics;
using OpenTK.Platform;

namespace GraphicsAbstractions
{
	internal interface IGraphicsWindow
	{
		IGraphicsContext CreateContext(int major, int minor, GraphicsContextFlags flags);

		bool IsIdle();

		IWindowInfo GetWindowInfo();
	}
}
