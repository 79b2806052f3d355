// Stand-in for the absent part of the controls library: the tool tip settings of a control (the grid's override file imports its namespace; nothing here calls it).
namespace Infragistics.Win.UltraWinTip
{
	public class UltraToolTipInfo
	{
	}
}
