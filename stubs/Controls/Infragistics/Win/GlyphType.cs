// Stand-in for the absent part of the controls library: the kinds of glyph a control element can draw.
namespace Infragistics.Win
{
	/// <summary>The kinds of glyph a control element can draw.</summary>
	public enum GlyphType
	{
		CheckBox,
		RadioButton,
	}
}
