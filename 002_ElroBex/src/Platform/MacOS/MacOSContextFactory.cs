/*
 * Creates OpenTK graphics contexts for a Windows Forms control on macOS. The constructor builds
 * Carbon window info from the control's handle once. Every context made afterwards uses that
 * window info and the stored graphics mode.
 */
using System.Runtime.CompilerServices;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Platform;
using System.Windows.Forms;

namespace Platform.MacOS
{
	internal class MacOSContextFactory : wyHu8LRGlN2JQpTAQa.PlatformContextBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal MacOSContextFactory(GraphicsMode mode, Control control)
		{
			this.graphicsMode = mode;
			this.control = control;
			// Reading Handle creates the control's native window if it does not exist yet.
			this.windowInfo = Utilities.CreateMacOSCarbonWindowInfo(this.control.Handle, false, true);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IGraphicsContext CreateGraphicsContext(int major, int minor, GraphicsContextFlags flags)
		{
			return new GraphicsContext(this.graphicsMode, this.GetWindowInfo(), major, minor, flags);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool ToggleSwapState()
		{
			// The flag starts false, so the first call returns true.
			this.swapState = !this.swapState;
			return this.swapState;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public IWindowInfo GetWindowInfo()
		{
			return this.windowInfo;
		}

		private GraphicsMode graphicsMode;

		private Control control;

		private IWindowInfo windowInfo;

		private bool swapState;
	}
}
