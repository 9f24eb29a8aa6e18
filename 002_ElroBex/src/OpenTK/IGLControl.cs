/*
 * Internal contract for a control that hosts OpenGL: it creates a context of a requested version
 * and flags, and exposes an idle flag and window info.
 */
namespace OpenTK
{
	using System.Windows.Forms;

	using OpenTK.Graphics;

	using ElroBex.Util;
	using ElroBex.UI;

	interface IGLControl
	{
		OpenTK.Graphics.IGraphicsContext CreateContext(
			int major,
			int minor,
			OpenTK.Graphics.GraphicsContextFlags flags);

		bool IsIdle { get; }

		OpenTK.Platform.IWindowInfo WindowInfo { get; }
	}
}
