// Stand-in for the absent part of the controls library: the layouts of an explorer bar.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The layouts of an explorer bar.</summary>
	public enum UltraExplorerBarStyle
	{
		Default,
		ExplorerBar,
		Listbar,
		OutlookNavigationPane,
		Toolbox,
		VisualStudio2005Toolbox,
	}
}
