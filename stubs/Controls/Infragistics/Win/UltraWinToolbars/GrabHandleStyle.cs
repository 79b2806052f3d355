// Stand-in for the absent part of the controls library: the grab handle of a docked toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The grab handle of a docked toolbar.</summary>
	public enum GrabHandleStyle
	{
		Default,
		None,
	}
}
