// Stand-in for the absent part of the controls library: the keyboard hook's event, its arguments and kinds of key event.
using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Whether a key went down or up.</summary>
	public enum KeyEventType
	{
		KeyDown,
		KeyUp,
	}

	public delegate void KeyHookEventHandler(object sender, KeyHookEventArgs e);

	/// <summary>A key that the keyboard hook saw; a handler sets <see cref="Handled"/> to keep it from the focused control.</summary>
	public class KeyHookEventArgs : EventArgs
	{
		private readonly int hookCode;
		private readonly KeyEventType eventType;
		private readonly Keys keyData;

		public KeyHookEventArgs(int hookCode, KeyEventType eventType, Keys keyData)
		{
			this.hookCode = hookCode;
			this.eventType = eventType;
			this.keyData = keyData;
		}

		/// <summary>The hook code (0 for a key message that the hook may act on).</summary>
		public int HookCode
		{
			get { return this.hookCode; }
		}

		public KeyEventType EventType
		{
			get { return this.eventType; }
		}

		/// <summary>The key (without the modifier keys).</summary>
		public Keys KeyData
		{
			get { return this.keyData; }
		}

		public Keys KeyCode
		{
			get { return this.keyData & Keys.KeyCode; }
		}

		public bool Handled { get; set; }
	}
}
