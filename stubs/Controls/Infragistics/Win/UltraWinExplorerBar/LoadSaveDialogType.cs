// Stand-in for the absent part of the controls library: whether the layout dialog loads or saves.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Whether the layout dialog loads or saves.</summary>
	public enum LoadSaveDialogType
	{
		Load,
		Save,
	}
}
