// Stand-in for the absent part of the controls library: whether the user may resize a layout item.
namespace Infragistics.Win.Layout
{
	/// <summary>Whether the user may resize a layout item (Default: as the owner decides).</summary>
	public enum LayoutSizing
	{
		Default,
		None,
	}
}
