// Stand-in for the absent part of the controls library: the style of an element's borders.
namespace Infragistics.Win
{
	/// <summary>The style of an element's borders.</summary>
	public enum UIElementBorderStyle
	{
		Default,
		None,
		Dotted,
		Dashed,
		Solid,
		Inset,
		Raised,
		InsetSoft,
		RaisedSoft,
		Etched,
		Rounded1,
		Rounded1Etched,
		Rounded2,
		Rounded3,
		Rounded4,
		TwoColor,
	}
}
