// Stand-in for the absent part of the controls library: the form whose system menu a system menu tool shows.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum SystemMenuSource
	{
		Form,
		ActiveMdiChild,
	}
}
