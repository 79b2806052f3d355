// Stand-in for the absent part of the controls library: the option-button glyph of an element.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The option-button glyph of an element, drawn plainly in its source's state.</summary>
	public class OptionButtonIndicatorUIElement : UIElement
	{
		private readonly IButtonDrawStateSource source;

		public OptionButtonIndicatorUIElement(UIElement parent, IButtonDrawStateSource source) : base(parent)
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
			ControlPaint.DrawRadioButton(drawParams.Graphics, this.Rect, state);
		}
	}
}
