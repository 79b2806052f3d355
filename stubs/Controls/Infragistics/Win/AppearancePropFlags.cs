// Stand-in for the absent part of the controls library: the appearance properties that are asked for or resolved.
using System;

namespace Infragistics.Win
{
	/// <summary>The appearance properties that are asked for or resolved.</summary>
	[Flags]
	public enum AppearancePropFlags : long
	{
		Empty = 0,
		AlphaLevel = 1L << 0,
		BackColor = 1L << 1,
		BackColor2 = 1L << 2,
		BackColorAlpha = 1L << 3,
		BackColorDisabled = 1L << 4,
		BackColorDisabled2 = 1L << 5,
		BackGradientAlignment = 1L << 6,
		BackGradientStyle = 1L << 7,
		BackHatchStyle = 1L << 8,
		BorderAlpha = 1L << 9,
		BorderColor = 1L << 10,
		BorderColor2 = 1L << 11,
		BorderColor3DBase = 1L << 12,
		Cursor = 1L << 13,
		FontBold = 1L << 14,
		FontItalic = 1L << 15,
		FontName = 1L << 16,
		FontSize = 1L << 17,
		FontStrikeout = 1L << 18,
		FontUnderline = 1L << 19,
		ForeColor = 1L << 20,
		ForeColorDisabled = 1L << 21,
		Image = 1L << 22,
		ImageBackColor = 1L << 23,
		ImageBackGlowColor = 1L << 24,
		ImageBackground = 1L << 25,
		ImageBackgroundAlpha = 1L << 26,
		ImageBackgroundDisabled = 1L << 27,
		ImageBackgroundOrigin = 1L << 28,
		ImageBackgroundStretchMargins = 1L << 29,
		ImageBackgroundStyle = 1L << 30,
		ImageHAlign = 1L << 31,
		ImageVAlign = 1L << 32,
		TextHAlign = 1L << 33,
		TextTrimming = 1L << 34,
		TextVAlign = 1L << 35,
		ThemedElementAlpha = 1L << 36,
		Button = 1L << 37,
		FontData = FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline,
		AllImageBackgroundProps = ImageBackground | ImageBackgroundAlpha | ImageBackgroundDisabled | ImageBackgroundOrigin | ImageBackgroundStretchMargins | ImageBackgroundStyle,
		AllRender = AlphaLevel | BackColor | BackColor2 | BackColorAlpha | BackColorDisabled | BackColorDisabled2 | BackGradientAlignment | BackGradientStyle | BackHatchStyle | BorderAlpha | BorderColor | BorderColor2 | BorderColor3DBase | FontBold | FontItalic | FontName | FontSize | FontStrikeout | FontUnderline | ForeColor | ForeColorDisabled | Image | ImageBackColor | ImageBackGlowColor | ImageBackground | ImageBackgroundAlpha | ImageBackgroundDisabled | ImageBackgroundOrigin | ImageBackgroundStretchMargins | ImageBackgroundStyle | ImageHAlign | ImageVAlign | TextHAlign | TextTrimming | TextVAlign | ThemedElementAlpha | Button,
		AllRenderAndCursor = AllRender | Cursor,
		Cached = 1L << 38,
		IncludeNormalState = 1L << 39,
		/// <summary>The resolved font values are cached (the bit is taken out with the font flags).</summary>
		Cached_Font_Data = 1L << 40,
	}
}
