// Stand-in for the absent part of the controls library: the side on which an editor shows its buttons.
namespace Infragistics.Win
{
	/// <summary>The side on which an editor shows its buttons.</summary>
	public enum ButtonAlignment
	{
		Right,
		Left,
	}

	/// <summary>When an editor shows its buttons.</summary>
	public enum ButtonDisplayStyle
	{
		Always,
		Never,
		OnMouseEnter,
	}
}
