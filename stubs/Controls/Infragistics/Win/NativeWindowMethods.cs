// Stand-in for the absent part of the controls library: the Windows hit-test codes and window calls it uses.
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Text;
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

		/// <summary>The paint data of a window (the stand-in's BeginPaint fills in none, so it holds none).</summary>
		public struct PAINTSTRUCT
		{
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

		#region Messages, commands and hooks

		public const int WM_NCCALCSIZE = 0x0083;
		public const int WM_NCLBUTTONDOWN = 0x00A1;
		public const int WM_NCRBUTTONDOWN = 0x00A4;
		public const int WM_NCMBUTTONDOWN = 0x00A7;
		public const int WM_KEYDOWN = 0x0100;
		public const int WM_KEYUP = 0x0101;
		public const int WM_SYSKEYDOWN = 0x0104;
		public const int WM_SYSKEYUP = 0x0105;
		public const int WM_SYSCOMMAND = 0x0112;
		public const int WM_LBUTTONDOWN = 0x0201;
		public const int WM_RBUTTONDOWN = 0x0204;
		public const int WM_MBUTTONDOWN = 0x0207;
		public const int WM_MOUSEWHEEL = 0x020A;
		public const int WM_CONTEXTMENU = 0x007B;

		public const int SC_MINIMIZE = 0xF020;
		public const int SC_MAXIMIZE = 0xF030;
		public const int SC_CLOSE = 0xF060;
		public const int SC_RESTORE = 0xF120;
		public const int SC_CONTEXTHELP = 0xF180;

		public const int WH_CALLWNDPROC = 4;

		/// <summary>A window hook's callback.</summary>
		public delegate IntPtr HookProc(int ncode, IntPtr wParam, IntPtr lParam);

		/// <summary>The message a WH_CALLWNDPROC hook is told about.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct CWPSTRUCT
		{
			public IntPtr lparam;
			public IntPtr wparam;
			public int message;
			public IntPtr hwnd;
		}

		/// <summary>A rectangle by its edges.</summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct RECT
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}

		/// <summary>Would install a window hook; the stand-in installs none and returns no handle.</summary>
		public static IntPtr SetWindowsHookExApi(int hookType, HookProc callback, IntPtr module, int threadId)
		{
			return IntPtr.Zero;
		}

		/// <summary>Would remove a window hook (there is none to remove).</summary>
		public static bool UnhookWindowsHookExApi(IntPtr hook)
		{
			return true;
		}

		/// <summary>Would pass the message to the next hook (there is none).</summary>
		public static IntPtr CallNextHookExApi(IntPtr hook, int ncode, IntPtr wParam, IntPtr lParam)
		{
			return IntPtr.Zero;
		}

		public static int GetCurrentThreadIdApi()
		{
			return System.Threading.Thread.CurrentThread.ManagedThreadId;
		}

		/// <summary>Would send a message to the window; the stand-in delivers none and returns zero.</summary>
		public static IntPtr SendMessageApi(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			return IntPtr.Zero;
		}

		/// <summary>
		/// Posts a message to the window. The stand-in carries out a WM_SYSCOMMAND to a form
		/// (minimize, maximize, restore, close) through the form itself and ignores other messages.
		/// </summary>
		public static bool PostMessageApi(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam)
		{
			Form form = hWnd.Wrapper as Form;
			if (msg != WM_SYSCOMMAND || form == null || form.IsDisposed)
				return false;
			switch (wParam.ToInt32() & 0xFFF0)
			{
				case SC_MINIMIZE:
					form.WindowState = FormWindowState.Minimized;
					return true;
				case SC_MAXIMIZE:
					form.WindowState = FormWindowState.Maximized;
					return true;
				case SC_RESTORE:
					form.WindowState = FormWindowState.Normal;
					return true;
				case SC_CLOSE:
					form.BeginInvoke(new MethodInvoker(form.Close));
					return true;
			}
			return false;
		}

		/// <summary>Would return the window's system menu; the stand-in has none (zero).</summary>
		public static IntPtr GetSystemMenuApi(IntPtr hWnd, bool revert)
		{
			return IntPtr.Zero;
		}

		/// <summary>The state of a system-menu command: 0 (enabled), so the form's own settings decide.</summary>
		public static uint GetMenuStateApi(IntPtr hMenu, uint id, uint flags)
		{
			return 0;
		}

		/// <summary>Would copy a menu item's text; there is no system menu, so none is copied (0).</summary>
		public static int GetMenuStringApi(IntPtr hMenu, uint id, ref StringBuilder text, int maxCount, uint flags)
		{
			return 0;
		}

		/// <summary>Would translate a key to characters; translates none (0).</summary>
		public static int ToUnicodeApi(int virtualKey, int scanCode, byte[] keyState, byte[] buffer, int bufferSize, uint flags)
		{
			return 0;
		}

		/// <summary>Would read a desktop-composition attribute; fails (E_NOTIMPL), as there is no composition.</summary>
		public static int DwmGetWindowAttributeApi(IntPtr hWnd, int attribute, ref RECT value, uint size)
		{
			return unchecked((int)0x80004001);
		}

		/// <summary>The handle of the innermost visible control of the open forms at the screen point (zero when none).</summary>
		public static IntPtr WindowFromPointApi(Point screenPoint)
		{
			for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
			{
				Form form = Application.OpenForms[i];
				if (!form.Visible || !form.Bounds.Contains(screenPoint))
					continue;
				Control control = form;
				while (true)
				{
					Control child = control.GetChildAtPoint(control.PointToClient(screenPoint), GetChildAtPointSkip.Invisible);
					if (child == null)
						break;
					control = child;
				}
				return control.Handle;
			}
			return IntPtr.Zero;
		}

		/// <summary>The handle of the control that has the keyboard focus (zero when none of the open forms has it).</summary>
		public static IntPtr GetFocus()
		{
			foreach (Form form in Application.OpenForms)
			{
				Control focused = FindFocused(form);
				if (focused != null)
					return focused.Handle;
			}
			return IntPtr.Zero;
		}

		private static Control FindFocused(Control control)
		{
			if (control.Focused)
				return control;
			foreach (Control child in control.Controls)
			{
				Control focused = child.ContainsFocus ? FindFocused(child) : null;
				if (focused != null)
					return focused;
			}
			return null;
		}

		#endregion // Messages, commands and hooks
	}
}
