/*
 * Creates the OpenTK window information needed to render OpenGL into a Windows Forms control under
 * X11. The constructor reads the X display, root window and screen from private static fields of
 * OpenTK's GLX class through reflection. It looks up the X visual whose id is the graphics mode's
 * Index, then writes that visual and a new colormap back into the GLX class. It wraps the parent
 * control's handle as window info, which CreateContext reuses, while IsEventQueueEmpty polls the
 * same display.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using OpenTK;
using OpenTK.Graphics;
using OpenTK.Platform;

using System.Reflection;

namespace GLControls
{
	internal class X11GLControl : IGLControl
	{
		/// <summary>
		/// Managed copy of Xlib's visual description, filled from native memory by
		/// Marshal.PtrToStructure, so its field order must follow the native struct.
		/// </summary>
		private struct XVisualInfo
		{
			public IntPtr Visual;
			public IntPtr VisualId;

			public int Screen;
			public int Depth;
			public int Class;
			public long RedMask;
			public long GreenMask;
			public long BlueMask;
			public int ColormapSize;
			public int BitsPerRgb;

			public override string ToString()
			{
				return String.Format("id={0}, class={1}, depth={2}, screen={3}",
					VisualId, Screen, Depth, Class);
			}
		}
		
		/// <summary>
		/// The mode passed on to every context CreateContext builds.
		/// </summary>
		GraphicsMode graphicsMode;
		IWindowInfo windowInfo;
		/// <summary>
		/// X display connection taken from GLX and used for the visual lookup, the colormap and
		/// XPending.
		/// </summary>
		IntPtr display;
		
		internal X11GLControl(GraphicsMode mode, Control parent)
		{
			if (mode == null)
				throw new ArgumentNullException("mode");
			if (parent == null)
				throw new ArgumentNullException("parent");
			// Index is used below as the X visual id, so a mode without one cannot be turned into
			// a visual.
			if (mode.Index == null)
				throw new GraphicsModeException("Invalid or unsupported GraphicsMode.");

			this.graphicsMode = mode;

			Type glxtype = Type.GetType("OpenTK.Platform.X11.Glx");
			if (glxtype == null)
				throw new PlatformNotSupportedException("GLX extension not supported by X Server.");
			
			this.display = (IntPtr)GetStaticFieldValue(glxtype, "Display");
			IntPtr window = (IntPtr)GetStaticFieldValue(glxtype, "DefaultRootWindow");
			int screen = (int)GetStaticFieldValue(glxtype, "DefaultScreen");
			
			// Recreate the visual.
			XVisualInfo info = new XVisualInfo();

			// Only VisualId is filled in because mask 1 makes XGetVisualInfo match on the visual
			// id alone; the returned record is then copied back over info to get the full visual.
			info.VisualId = (IntPtr)mode.Index;
			int dummy;
			IntPtr visInfoPtr = XGetVisualInfo(display, 1, ref info, out dummy);
			info = (XVisualInfo)Marshal.PtrToStructure(visInfoPtr, typeof(XVisualInfo));

			// Stores the chosen visual and a colormap created for it in the GLX class, so that
			// class holds values matching this mode.
			SetStaticFieldValue(glxtype, "VisualInfo", info.Visual);
			SetStaticFieldValue(glxtype, "WindowsColorMap",
				XCreateColormap(display, window, info.Visual, 0/*alloc none*/));

			// Passes the native visual pointer, not the managed copy, together with the parent
			// control's handle.
			windowInfo = Utilities.CreateX11WindowInfo(display, screen, parent.Handle, window, visInfoPtr);
		}

		#region --- Dll Imports ---
		
		[DllImport("libX11", EntryPoint = "XGetVisualInfo")]
		static extern IntPtr XGetVisualInfoInternal(IntPtr display, IntPtr vinfo_mask, ref XVisualInfo template, out int nitems);

		[DllImport("libX11", EntryPoint = "XCreateColormap")]
		static extern IntPtr XCreateColormap(IntPtr display, IntPtr window, IntPtr visual, int alloc);

		[DllImport("libX11", EntryPoint = "XPending")]
		static extern int XPending(IntPtr display);
		
		#endregion --- Dll Imports ---

		/// <summary>
		/// The native mask parameter is declared as IntPtr, so the int mask is widened here.
		/// </summary>
		static IntPtr XGetVisualInfo(IntPtr display, int vinfo_mask, ref XVisualInfo template, out int nitems)
		{
			return XGetVisualInfoInternal(display, (IntPtr)vinfo_mask, ref template, out nitems);
		}

		public IGraphicsContext CreateContext(int major, int minor, GraphicsContextFlags flags)
		{
			// Each call makes a new context bound to the same stored window info.
			return new GraphicsContext(graphicsMode, GetWindowInfo(), major, minor, flags);
		}

		public bool IsEventQueueEmpty()
		{
			// XPending counts events received but not yet removed from the queue, so zero means
			// empty.
			return XPending(display) == 0 ? true : false;
		}

		public IWindowInfo GetWindowInfo()
		{
			return windowInfo;
		}

		/// <summary>
		/// Only non-public static fields are found; if the name is absent GetField returns null and
		/// the call throws NullReferenceException.
		/// </summary>
		static object GetStaticFieldValue(Type type, string fieldName)
		{
			return type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		static void SetStaticFieldValue(Type type, string fieldName, object value)
		{
			type.GetField(fieldName, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
		}
	}
}
