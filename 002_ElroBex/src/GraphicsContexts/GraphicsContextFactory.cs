/*
 * Creates an OpenTK graphics context for a Windows Forms control and picks the platform
 * implementation at run time. Both arguments are checked for null first. OpenTK.Configuration is
 * then tested for Windows, macOS and X11 in that order, and the first match is used.
 */
namespace GraphicsContexts
{
	using System;
	using OpenTK.Graphics;
	using lf2ITurfqhfR9xBw7JR;
	using System.Windows.Forms;

	class GraphicsContextFactory
	{
		public IGraphicsContext CreateContext ( GraphicsMode graphicsMode, Control control )
		{
			if ( graphicsMode == null )
			{
				throw new ArgumentNullException ( "graphicsMode" );
			}

			if ( control == null )
			{
				throw new ArgumentNullException ( "control" );
			}

			if ( OpenTK.Configuration.RunningOnWindows )
			{
				return new dIJ84CrHQfFXXXYecpJ.WindowsGraphicsContext ( graphicsMode, control );
			}
			else if ( OpenTK.Configuration.RunningOnMacOS )
			{
				return new FgIw7Rrt1FrXy3R1sof.MacGraphicsContext ( graphicsMode, control );
			}
			else if ( OpenTK.Configuration.RunningOnX11 )
			{
				return new IHCd7DrpjQ1bTN3Yl5B.X11GraphicsContext ( graphicsMode, control );
			}
			else
			{
				// Any other platform gets a PlatformNotSupportedException.
				throw new PlatformNotSupportedException();
			}
		}
	}
}
