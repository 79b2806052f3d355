// Stand-in for the absent part of the controls library: which caption buttons a form shows.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	[Flags]
	public enum FormCaptionButtons
	{
		Close = 1,
		Minimize = 2,
		Maximize = 4,
		Restore = 8,
		ContextHelp = 16,
	}
}
