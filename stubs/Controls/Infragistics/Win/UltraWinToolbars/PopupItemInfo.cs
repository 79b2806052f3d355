// Stand-in for the absent part of the controls library: the state of a popup item whose appearance is resolved.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	[Flags]
	public enum PopupItemInfo
	{
		Normal = 0,
		Active = 1,
		LabelHeader = 2,
	}
}
