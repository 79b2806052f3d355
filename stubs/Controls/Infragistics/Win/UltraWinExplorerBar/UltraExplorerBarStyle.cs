// Stand-in for the absent part of the controls library: the layouts of an explorer bar (ExplorerBar by default).
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The layouts of an explorer bar (ExplorerBar by default).</summary>
	public enum UltraExplorerBarStyle
	{
		ExplorerBar,
		Listbar,
		OutlookNavigationPane,
		Toolbox,
		VisualStudio2005Toolbox,
		Default,
	}
}
