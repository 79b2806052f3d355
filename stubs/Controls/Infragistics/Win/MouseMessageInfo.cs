// Stand-in for the absent part of the controls library: a mouse message handed to a selection manager.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The kind of a mouse message.</summary>
	public enum MouseMessageType
	{
		Down,
		Up,
		Move,
	}

	/// <summary>A mouse message handed to a selection manager: its buttons, kind and position (client coordinates).</summary>
	public struct MouseMessageInfo
	{
		private readonly MouseButtons buttons;
		private readonly int x;
		private readonly int y;

		public MouseMessageInfo(MouseButtons buttons, MouseMessageType type, int x, int y)
		{
			this.buttons = buttons;
			this.x = x;
			this.y = y;
		}

		public MouseButtons Buttons
		{
			get { return this.buttons; }
		}

		public int X
		{
			get { return this.x; }
		}

		public int Y
		{
			get { return this.y; }
		}
	}
}
