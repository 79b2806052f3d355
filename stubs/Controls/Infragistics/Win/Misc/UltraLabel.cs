// Stand-in for the absent part of the controls library: the label control.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>A label, shown as a plain WinForms label with its appearance's colours and text alignment.</summary>
	public class UltraLabel : Label
	{
		private AppearanceBase appearance;
		private UIElementBorderStyle borderStyleOuter = UIElementBorderStyle.Default;
		private Size padding;

		public AppearanceBase Appearance
		{
			get { return this.appearance; }
			set
			{
				this.appearance = value;
				ApplyColors(this, value);
				if (value != null)
					this.TextAlign = GetContentAlignment(value.TextHAlign, value.TextVAlign);
			}
		}

		/// <summary>The back colour the label is drawn with when its appearance sets none.</summary>
		public Color BackColorInternal
		{
			get { return this.BackColor; }
			set { this.BackColor = value; }
		}

		/// <summary>The outer border: none, or a single line for any other style.</summary>
		public UIElementBorderStyle BorderStyleOuter
		{
			get { return this.borderStyleOuter; }
			set
			{
				this.borderStyleOuter = value;
				this.BorderStyle = value == UIElementBorderStyle.Default || value == UIElementBorderStyle.None ? BorderStyle.None : BorderStyle.FixedSingle;
			}
		}

		/// <summary>The space around the text (width left and right, height above and below).</summary>
		public new Size Padding
		{
			get { return this.padding; }
			set
			{
				this.padding = value;
				base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, value.Width, value.Height);
			}
		}

		/// <summary>Shows the colours that the appearance sets on the control.</summary>
		internal static void ApplyColors(Control control, AppearanceBase appearance)
		{
			if (appearance == null)
				return;
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
				control.BackColor = appearance.BackColor;
			if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
				control.ForeColor = appearance.ForeColor;
		}

		internal static ContentAlignment GetContentAlignment(HAlign hAlign, VAlign vAlign)
		{
			int column = hAlign == HAlign.Center ? 1 : hAlign == HAlign.Right ? 2 : 0;
			int row = vAlign == VAlign.Middle ? 1 : vAlign == VAlign.Bottom ? 2 : 0;
			ContentAlignment[] alignments =
			{
				ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight,
				ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight,
				ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight,
			};
			return alignments[row * 3 + column];
		}
	}
}
