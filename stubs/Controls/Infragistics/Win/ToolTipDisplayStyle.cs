// Stand-in for the absent part of the controls library: how a control shows its tool tips.
namespace Infragistics.Win
{
	/// <summary>How a control shows its tool tips.</summary>
	public enum ToolTipDisplayStyle
	{
		Default,
		Office,
		Formatted,
		None,
		Office2007,
	}
}
