// Stand-in for the absent part of the controls library: the application-wide keyboard hook.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Tells its listeners of every key that goes down or up in the application, before the focused
	/// control gets it. The stand-in hooks the application's message loop (a message filter) while
	/// there are listeners; a key that a listener handles does not reach the control.
	/// </summary>
	public static class KeyboardHookManager
	{
		private const int WM_KEYDOWN = 0x100;
		private const int WM_KEYUP = 0x101;
		private const int WM_SYSKEYDOWN = 0x104;
		private const int WM_SYSKEYUP = 0x105;

		private static readonly KeyFilter filter = new KeyFilter();
		private static KeyHookEventHandler keyHook;

		public static event KeyHookEventHandler KeyHook
		{
			add
			{
				lock (filter)
				{
					if (keyHook == null)
						Application.AddMessageFilter(filter);
					keyHook = (KeyHookEventHandler)Delegate.Combine(keyHook, value);
				}
			}
			remove
			{
				lock (filter)
				{
					keyHook = (KeyHookEventHandler)Delegate.Remove(keyHook, value);
					if (keyHook == null)
						Application.RemoveMessageFilter(filter);
				}
			}
		}

		private class KeyFilter : IMessageFilter
		{
			public bool PreFilterMessage(ref Message m)
			{
				KeyEventType type;
				if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
					type = KeyEventType.KeyDown;
				else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
					type = KeyEventType.KeyUp;
				else
					return false;
				KeyHookEventHandler handler = keyHook;
				if (handler == null)
					return false;
				KeyHookEventArgs e = new KeyHookEventArgs(0, type, (Keys)(m.WParam.ToInt64() & 0xFFFF));
				handler(null, e);
				return e.Handled;
			}
		}
	}
}
