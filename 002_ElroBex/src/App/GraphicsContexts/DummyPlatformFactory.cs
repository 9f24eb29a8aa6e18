/*
 * Supplies a platform factory whose contexts are built from null mode and window arguments,
 * ignoring the requested version and flags, and which reports no shared-context support.
 */
using KiRUwfJmlyN32Iginc;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace App.GraphicsContexts
{
	class DummyPlatformFactory : IPlatformFactory
	{
		public IGraphicsContext CreateGraphicsContext (int major, int minor, GraphicsContextFlags flags) => new GraphicsContext (null, null);
		public bool SupportsSharedContexts => false;
		public IWindowInfo DummyWindowInfo => Utilities.CreateDummyWindowInfo ();
	}
}
