/*
 * Implements the graphics window abstraction for a Windows Forms control. The constructor keeps
 * the graphics mode and builds window info from the control's handle. CreateContext combines both
 * into an OpenTK GraphicsContext of the requested version. IsIdle asks Win32 PeekMessage whether
 * the calling thread has queued messages, without removing any.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using GraphicsAbstractions;
using OpenTK.Graphics;
using OpenTK.Platform;

namespace WindowsGraphicsContext
{
	internal class NativeWindowContext : IGraphicsWindow
	{
		/// <summary>
		/// Field order matches the Win32 MSG structure so PeekMessage can fill it directly.
		/// </summary>
		private struct WindowMessage
		{
			public override string ToString()
			{
				return string.Format(ResourceText.GetString(224358), new object[]
				{
					(int)this.MessageId,
					this.MessageId.ToString(),
					this.WindowHandle.ToInt32(),
					this.WParam.ToInt32(),
					this.LParam.ToInt32(),
					this.Point
				});
			}

			public IntPtr WindowHandle;

			public uint MessageId;

			public IntPtr WParam;

			public IntPtr LParam;

			public uint Time;

			public NativePoint Point;
		}

		/// <summary>
		/// Matches the Win32 POINT layout of two 32-bit integers used in the message.
		/// </summary>
		private struct NativePoint
		{
			public NativePoint(int x, int y)
			{
				this.X = x;
				this.Y = y;
			}

			public System.Drawing.Point ToPoint()
			{
				return new System.Drawing.Point(this.X, this.Y);
			}

			public override string ToString()
			{
				return ResourceText.GetString(224504) + this.X.ToString() + ResourceText.GetString(224522) + this.Y.ToString() + ResourceText.GetString(224530);
			}

			public int X;

			public int Y;
		}

		public NativeWindowContext(GraphicsMode mode, System.Windows.Forms.Control control)
		{
			this.graphicsMode = mode;
			// Reading control.Handle creates the native window if it does not exist yet.
			this.windowInfo = Utilities.CreateWindowsWindowInfo(control.Handle);
		}

		public IGraphicsContext CreateContext(int major, int minor, GraphicsContextFlags flags)
		{
			return new GraphicsContext(this.graphicsMode, this.windowInfo, major, minor, flags);
		}

		public bool IsIdle()
		{
			// A zero window handle and 0,0 filters match any message for this thread. A final 0
			// leaves messages queued, so false means the queue is empty.
			return !NativeWindowContext.PeekMessage(ref this.peekedMessage, IntPtr.Zero, 0, 0, 0);
		}

		public IWindowInfo GetWindowInfo()
		{
			return this.windowInfo;
		}

		/// <summary>
		/// SuppressUnmanagedCodeSecurity skips the code access security stack walk on each call.
		/// </summary>
		[DllImport("User32.dll", EntryPoint = "PeekMessage")]
		[SuppressUnmanagedCodeSecurity]
		private static extern bool PeekMessage(ref NativeWindowContext.WindowMessage msg, IntPtr hWnd, int messageFilterMin, int messageFilterMax, int removeMessage);

		/// <summary>
		/// PeekMessage writes into this buffer on each IsIdle call.
		/// </summary>
		private NativeWindowContext.WindowMessage peekedMessage;

		private IWindowInfo windowInfo;

		private GraphicsMode graphicsMode;
	}
}
