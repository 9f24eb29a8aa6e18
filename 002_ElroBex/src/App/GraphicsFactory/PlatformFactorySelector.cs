/*
 * Picks the OpenTK platform factory for the running operating system, testing Windows, then macOS,
 * then X11, and hands the graphics mode and control to the chosen factory.
 */
using System;
using System.Windows.Forms;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace App.GraphicsFactory
{
	class PlatformFactorySelector
	{
		public KiRUwfJmlyN32Iginc.IPlatformFactory CreatePlatformFactory (GraphicsMode mode, Control control)
		{
			// Runs before the argument checks, so the toolkit is initialised even when a null
			// argument is then rejected.
			Toolkit.Init();

			if (mode == null) {
				throw new ArgumentNullException ("mode");
			}

			if (control == null) {
				throw new ArgumentNullException ("control");
			}

			if (OpenTK.Configuration.RunningOnWindows) {
				return new aBlF6l8eUx4dSS5Pk1.WindowsPlatformFactory (mode, control);
			} else if (OpenTK.Configuration.RunningOnMacOS) {
				return new kPJJuo2JEAeQBeGMoo.MacPlatformFactory (mode, control);
			} else if (OpenTK.Configuration.RunningOnX11) {
				return new DuF1DebcONsUvyehkA.X11PlatformFactory (mode, control);
			}
			// Reached only when none of the three platform flags is set.
			throw new PlatformNotSupportedException ();
		}
	}
}
