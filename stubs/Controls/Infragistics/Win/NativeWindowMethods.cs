// Stand-in for the absent part of the controls library: the Windows hit-test codes and window calls it uses.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The Windows hit-test codes and the window calls of the library. The stand-in makes no
	/// native call: it runs where no Windows window manager is present.
	/// </summary>
	public static class NativeWindowMethods
	{
		public const int HTCLIENT = 1;
		public const int HTLEFT = 10;
		public const int HTRIGHT = 11;
		public const int HTTOP = 12;
		public const int HTTOPLEFT = 13;
		public const int HTTOPRIGHT = 14;
		public const int HTBOTTOM = 15;
		public const int HTBOTTOMLEFT = 16;
		public const int HTBOTTOMRIGHT = 17;

		/// <summary>The paint data of a window (filled by BeginPaint).</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct PAINTSTRUCT
		{
			public IntPtr hdc;
			public bool fErase;
			public int rcPaintLeft;
			public int rcPaintTop;
			public int rcPaintRight;
			public int rcPaintBottom;
			public bool fRestore;
			public bool fIncUpdate;
			[MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
			public byte[] rgbReserved;
		}

		/// <summary>Would start painting the window; the stand-in paints nothing and returns no device context.</summary>
		public static IntPtr BeginPaint(IntPtr hWnd, out PAINTSTRUCT paintStruct)
		{
			paintStruct = new PAINTSTRUCT();
			return IntPtr.Zero;
		}

		/// <summary>Would end painting the window; the stand-in does nothing.</summary>
		public static bool EndPaint(IntPtr hWnd, ref PAINTSTRUCT paintStruct)
		{
			return true;
		}

		/// <summary>Would move, size or refresh the frame of the window; the stand-in does nothing and reports failure.</summary>
		public static bool SetWindowPosApi(IntPtr hWnd, IntPtr hWndInsertAfter, int x, int y, int width, int height, int flags)
		{
			return false;
		}

		/// <summary>Whether desktop composition is on (never, without a Windows window manager).</summary>
		public static bool IsDWMCompositionEnabled
		{
			get { return false; }
		}

		/// <summary>
		/// Would start resizing the container from the border with the hit-test code. Without a
		/// Windows window manager it starts nothing and returns a non-zero result (not handled).
		/// </summary>
		public static IntPtr StartContainerResize(Control container, int hitTestCode)
		{
			return new IntPtr(1);
		}
	}
}
