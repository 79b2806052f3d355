// Stand-in for the absent part of the controls library: an element that shows a text with formatting markup.
namespace Infragistics.Win
{
	/// <summary>An element that shows a text with formatting markup (the stand-in lays out no formatted runs).</summary>
	public class FormattedTextUIElement : UIElement
	{
		public FormattedTextUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Whether the text wraps to more lines (kept; the stand-in lays out no runs).</summary>
		public DefaultableBoolean WrapText { get; set; }

		/// <summary>The text (or formatted value) shown.</summary>
		public object Value { get; set; }
	}
}
