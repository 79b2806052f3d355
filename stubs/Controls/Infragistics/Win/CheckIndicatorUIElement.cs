// Stand-in for the absent part of the controls library: the check-box glyph of an element.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The check-box glyph of an element, drawn plainly in its source's state.</summary>
	public class CheckIndicatorUIElement : UIElement
	{
		private readonly IButtonDrawStateSource source;

		public CheckIndicatorUIElement(UIElement parent, IButtonDrawStateSource source) : base(parent)
		{
			this.source = source;
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (drawParams.Graphics == null || this.source == null || this.Rect.Width <= 0 || this.Rect.Height <= 0)
				return;
			ButtonState state = this.source.ButtonDrawState;
			if (this.source.CheckState == CheckState.Checked)
				state |= ButtonState.Checked;
			else if (this.source.CheckState == CheckState.Indeterminate)
				state |= ButtonState.Checked | ButtonState.Inactive;
			ControlPaint.DrawCheckBox(drawParams.Graphics, this.Rect, state);
		}
	}
}
