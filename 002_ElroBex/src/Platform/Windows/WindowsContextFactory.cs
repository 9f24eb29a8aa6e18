/*
 * Creates OpenTK graphics contexts for a Windows Forms control on Windows and can report whether
 * the thread's message queue is empty. The constructor turns the control's handle into OpenTK
 * window info once, and contexts reuse it with the stored graphics mode. IsQueueEmpty peeks with
 * the Win32 PeekMessage call, writing any found message into a field that is reused on each call.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using OpenTK;
using OpenTK.Graphics;
using OpenTK.Platform;
using System.Windows.Forms;

namespace Platform.Windows
{
	internal class WindowsContextFactory : wyHu8LRGlN2JQpTAQa.PlatformContextBase
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public WindowsContextFactory(GraphicsMode mode, Control control)
		{
			this.graphicsMode = mode;
			this.windowInfo = Utilities.CreateWindowsWindowInfo(control.Handle);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public IGraphicsContext CreateGraphicsContext(int major, int minor, GraphicsContextFlags flags)
		{
			return new GraphicsContext(this.graphicsMode, this.windowInfo, major, minor, flags);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public bool IsQueueEmpty()
		{
			// A zero window handle covers all windows of the calling thread. Filters 0 and 0
			// accept every message number, and a remove flag of 0 leaves the message queued, so
			// checking does not consume input.
			return !PeekMessage(ref this.message, IntPtr.Zero, 0, 0, 0);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		[SpecialName]
		public IWindowInfo GetWindowInfo()
		{
			return this.windowInfo;
		}

		[DllImport("User32.dll", EntryPoint = "PeekMessage")]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool PeekMessage(ref WindowsContextFactory.NativeMessage msg, IntPtr hWnd, int filterMin, int filterMax, int removeFlags);

		/// <summary>
		/// PeekMessage writes the message it finds here; nothing else reads it apart from ToString.
		/// </summary>
		private WindowsContextFactory.NativeMessage message;

		private IWindowInfo windowInfo;

		private GraphicsMode graphicsMode;

		/// <summary>
		/// The fields follow the Win32 MSG layout in order, since the struct is passed by reference
		/// to native code with default sequential layout.
		/// </summary>
		private struct NativeMessage
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				return string.Format("msg=0x{0:x} ({1}) hwnd=0x{2:x} wparam=0x{3:x} lparam=0x{4:x} pt=0x{5:x}", new object[]
				{
					(int)this.Message,
					this.Message.ToString(),
					this.Hwnd.ToInt32(),
					this.WParam.ToInt32(),
					this.LParam.ToInt32(),
					this.Location
				});
			}

			public IntPtr Hwnd;

			public uint Message;

			public IntPtr WParam;

			public IntPtr LParam;

			public uint Time;

			public WindowsContextFactory.NativePoint Location;
		}

		/// <summary>
		/// Two ints in order, matching the Win32 POINT layout used inside the message.
		/// </summary>
		private struct NativePoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			public NativePoint(int x, int y)
			{
				this.X = x;
				this.Y = y;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public Point ToPoint()
			{
				return new Point(this.X, this.Y);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public override string ToString()
			{
				return "Point {" + this.X.ToString() + ", " + this.Y.ToString() + ")";
			}

			public int X;

			public int Y;
		}
	}
}
