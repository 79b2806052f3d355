// Stand-in for the absent part of the controls library: the steps of drawing an element that a draw filter sees.
using System;

namespace Infragistics.Win
{
	[Flags]
	public enum DrawPhase
	{
		None = 0,
		BeforeDrawBackColor = 1,
		AfterDrawBackColor = 2,
		BeforeDrawForeground = 4,
		AfterDrawForeground = 8,
	}
}
