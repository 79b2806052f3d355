// Stand-in for the absent part of the controls library: the button that scrolls a group's items in the list bar styles.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The button that scrolls a group's items up or down by a row in the list bar, toolbox and
	/// navigation pane styles. Drawing is plain.
	/// </summary>
	public class ListbarScrollButtonUIElement : ButtonUIElementBase
	{
		private ScrollButton scrollButtonType;
		private int autoRepeatDelay = SystemInformation.KeyboardSpeed * 10 + 30;
		private int initialAutoRepeatDelay = (SystemInformation.KeyboardDelay + 1) * 250;

		public ListbarScrollButtonUIElement(UIElement parent, ScrollButton scrollButtonType) : base(parent)
		{
			this.scrollButtonType = scrollButtonType;
		}

		/// <summary>The direction the button scrolls.</summary>
		public ScrollButton ScrollButtonType
		{
			get { return this.scrollButtonType; }
			set { this.scrollButtonType = value; }
		}

		/// <summary>The time between the scrolls while the button is held (ms).</summary>
		public int AutoRepeatDelay
		{
			get { return this.autoRepeatDelay; }
		}

		/// <summary>The time before the scrolling repeats while the button is held (ms).</summary>
		public int InitialAutoRepeatDelay
		{
			get { return this.initialAutoRepeatDelay; }
		}

		internal void Initialize(ScrollButton scrollButtonType, int autoRepeatDelay, int initialAutoRepeatDelay)
		{
			this.scrollButtonType = scrollButtonType;
			this.autoRepeatDelay = autoRepeatDelay;
			this.initialAutoRepeatDelay = initialAutoRepeatDelay;
		}

		private UltraExplorerBarGroup Group
		{
			get { return (UltraExplorerBarGroup)this.GetContext(typeof(UltraExplorerBarGroup), true); }
		}

		/// <summary>Enables the button when its group can scroll its way.</summary>
		internal void VerifyEnabledState()
		{
			UltraExplorerBarGroup group = this.Group;
			if (group == null)
				return;
			this.Enabled = this.scrollButtonType == ScrollButton.Up ? group.ItemScrollPosition > 0 : !group.IsLastItemFullyVisible;
		}

		/// <summary>Draws a plain arrow button, greyed when it is disabled.</summary>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			ControlPaint.DrawScrollButton(drawParams.Graphics, this.Rect, this.scrollButtonType, this.Enabled ? System.Windows.Forms.ButtonState.Normal : System.Windows.Forms.ButtonState.Inactive);
		}

		protected override bool ButtonClick()
		{
			UltraExplorerBarGroup group = this.Group;
			if (group == null)
				return false;
			group.DoVerticalScroll_Listbar(this.scrollButtonType == ScrollButton.Up ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement);
			return true;
		}
	}
}
