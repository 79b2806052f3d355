// Stand-in for the absent part of the controls library: a set of glyph images (check boxes, option buttons) a style supplies.
namespace Infragistics.Win
{
	/// <summary>A set of glyph images (check boxes, option buttons) a style supplies; the stand-in draws none.</summary>
	public abstract class GlyphInfoBase
	{
	}
}
