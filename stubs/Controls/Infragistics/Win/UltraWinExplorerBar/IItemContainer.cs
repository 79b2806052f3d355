// Stand-in for the absent part of the controls library: a control that finds its groups and items by point.
using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>A control that finds its groups and items by point.</summary>
	public interface IItemContainer
	{
		UltraExplorerBarGroup GroupFromPoint(Point point);

		UltraExplorerBarItem ItemFromPoint(Point point);
	}
}
