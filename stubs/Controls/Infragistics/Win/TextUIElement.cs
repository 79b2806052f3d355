// Stand-in for the absent part of the controls library: an element that shows a text.
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An element that shows a text (drawn plainly with the control's font).</summary>
	public class TextUIElement : TextUIElementBase
	{
		private string text;
		private HotkeyPrefix hotkeyPrefix = HotkeyPrefix.None;
		private bool vertical;
		private bool multiLine;
		private bool wrapText;
		private HAlign textHAlign = HAlign.Default;

		public TextUIElement(UIElement parent, string text) : base(parent)
		{
			this.text = text;
		}

		public string Text
		{
			get { return this.text ?? string.Empty; }
			set
			{
				if (this.text == value)
					return;
				this.text = value;
				this.Invalidate();
			}
		}

		/// <summary>How an ampersand in the text is shown.</summary>
		public HotkeyPrefix HotkeyPrefix
		{
			get { return this.hotkeyPrefix; }
			set { this.hotkeyPrefix = value; }
		}

		public bool Vertical
		{
			get { return this.vertical; }
			set { this.vertical = value; }
		}

		public bool MultiLine
		{
			get { return this.multiLine; }
			set { this.multiLine = value; }
		}

		public bool WrapText
		{
			get { return this.wrapText; }
			set { this.wrapText = value; }
		}

		/// <summary>Whether the element remembers how many characters it showed (kept for its owner).</summary>
		public bool TrackCharactersRendered { get; set; }

		/// <summary>Whether the element remembers the area its text took (kept for its owner).</summary>
		public bool TrackTextArea { get; set; }

		/// <summary>Whether the whole text fits in the element with the control's font.</summary>
		public bool IsTextFullyVisible
		{
			get
			{
				Control control = this.Control;
				Font font = control != null ? control.Font : Control.DefaultFont;
				Size size = TextRenderer.MeasureText(this.Text, font);
				Rectangle rect = this.RectInsideBorders;
				return size.Width <= rect.Width && size.Height <= rect.Height;
			}
		}

		/// <summary>The vertical alignment of the text.</summary>
		public VAlign TextVAlign { get; set; }

		/// <summary>The horizontal alignment of the text (Default: the resolved appearance's).</summary>
		public HAlign TextHAlign
		{
			get { return this.textHAlign; }
			set { this.textHAlign = value; }
		}

		/// <summary>Whether the element fills its back colour.</summary>
		protected virtual bool DrawsBackColor
		{
			get { return false; }
		}

		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			if (this.DrawsBackColor)
				base.DrawBackColor(ref drawParams);
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Control control = this.Control;
			if (drawParams.Graphics == null || this.Text.Length == 0)
				return;
			TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis;
			if (this.wrapText)
				flags |= TextFormatFlags.WordBreak;
			else if (!this.multiLine)
				flags |= TextFormatFlags.SingleLine;
			if (this.hotkeyPrefix == HotkeyPrefix.None)
				flags |= TextFormatFlags.NoPrefix;
			else if (this.hotkeyPrefix == HotkeyPrefix.Hide)
				flags |= TextFormatFlags.HidePrefix;
			HAlign align = this.textHAlign == HAlign.Default ? drawParams.AppearanceData.TextHAlign : this.textHAlign;
			if (align == HAlign.Center)
				flags |= TextFormatFlags.HorizontalCenter;
			else if (align == HAlign.Right)
				flags |= TextFormatFlags.Right;
			Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor;
			Font font = control == null ? Control.DefaultFont : control.Font;
			TextRenderer.DrawText(drawParams.Graphics, this.Text, font, this.RectInsideBorders, color, flags);
		}
	}
}
