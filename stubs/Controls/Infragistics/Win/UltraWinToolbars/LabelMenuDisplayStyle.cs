// Stand-in for the absent part of the controls library: how a label tool shows on a menu.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum LabelMenuDisplayStyle
	{
		Default,
		Normal,
		Header,
	}
}
