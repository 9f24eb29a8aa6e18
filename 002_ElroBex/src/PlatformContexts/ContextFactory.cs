/*
 * Builds a platform-specific OpenTK graphics context for a Windows Forms control, rejecting null
 * arguments first and choosing the context class from the operating system OpenTK reports.
 */
using System;
using OpenTK.Graphics;
using System.Windows.Forms;

namespace PlatformContexts
{
	internal class ContextFactory
	{
		public ContextFactory()
		{
		}
		
		public GraphicsContext CreateContext(OpenTK.Graphics.GraphicsMode graphicsMode, Control nativeControl)
		{
			if ((object)graphicsMode == null)
				throw new ArgumentNullException(StringTable.OmsADwZSNr(132844));
			
			if (nativeControl == null)
				throw new ArgumentNullException(StringTable.OmsADwZSNr(132856));
			
			// The checks run in order, so the first matching platform wins; if none match,
			// PlatformNotSupportedException is thrown.
			if (OpenTK.Configuration.RunningOnWindows)
				return new WindowsContext(graphicsMode, nativeControl);
			if (OpenTK.Configuration.RunningOnMacOS)
				return new MacContext(graphicsMode, nativeControl);
			if (OpenTK.Configuration.RunningOnX11)
				return new X11Context(graphicsMode, nativeControl);
			throw new PlatformNotSupportedException();
		}
	}
}
