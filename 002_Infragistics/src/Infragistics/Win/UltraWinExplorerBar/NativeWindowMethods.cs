/*
 * Exposes the user32 SetFocus function so code in this assembly can give keyboard focus to a
 * window handle and get back the previously focused handle.
 */
using System;
using System.Runtime.InteropServices;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Class for pinvoke method.
	/// </summary>
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal class NativeWindowMethods
	{
		[DllImport("user32", EntryPoint="SetFocus")]
		private static extern IntPtr SetFocus( IntPtr hWnd );

		internal static IntPtr SetFocusApi( IntPtr hWnd )
		{
			return NativeWindowMethods.SetFocus(hWnd);
		}
	}
}
