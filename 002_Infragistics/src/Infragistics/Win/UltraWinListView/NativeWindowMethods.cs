/*
 * Wraps the user32 SetFocus function so code in this namespace can give keyboard focus to a native
 * window by its handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	[System.Security.SuppressUnmanagedCodeSecurity]
	internal class NativeWindowMethods
	{
		[DllImportAttribute("user32", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus(IntPtr hWnd);

		#region SetFocusApi

		/// <summary>
		/// Passes the handle straight through and returns SetFocus's result unchanged.
		/// </summary>
		internal static IntPtr SetFocusApi(IntPtr hWnd)
		{
			return SetFocus(hWnd);
		}

		#endregion // SetFocusApi
	}
}
