// Stand-in for the absent part of the controls library: when a control shows its scroll bar.
namespace Infragistics.Win
{
	/// <summary>When a control shows its scroll bar.</summary>
	public enum ScrollbarStyle
	{
		Automatic,
		Always,
		Never,
		ForceNoScrollbars,
	}
}
