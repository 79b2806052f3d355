// Stand-in for the absent part of the controls library: the edges of a tool that the user drags to resize it.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	[Flags]
	public enum ToolResizeEdges
	{
		None = 0,
		Left = 1,
		Right = 2,
	}
}
