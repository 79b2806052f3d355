// Stand-in for the absent part of the controls library: the paint messages an MDI parent received while its invalidation was held.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	[Flags]
	internal enum WmPaintEvents
	{
		None = 0,
		Paint = 1,
		NcPaint = 2,
	}
}
