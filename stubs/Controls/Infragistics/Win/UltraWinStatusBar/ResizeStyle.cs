// Stand-in for the absent part of the controls library: whether adjustable panels can be resized by dragging their splitters.
namespace Infragistics.Win.UltraWinStatusBar
{
	/// <summary>Whether adjustable panels can be resized by dragging their splitters.</summary>
	public enum ResizeStyle
	{
		Default,
		Disabled,
		Immediate,
		Deferred,
	}
}
