// Stand-in for the absent part of the controls library: the modifier keys that the tree's key-action mappings require or forbid.
using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The tree's own set of modifier keys (the same bits as <see cref="Infragistics.Win.SpecialKeys"/>).</summary>
	[Flags]
	public enum SpecialKeys
	{
		None = 0,
		Alt = 1,
		Ctrl = 2,
		Shift = 4,
		AltCtrl = Alt | Ctrl,
		AltShift = Alt | Shift,
		All = Alt | Ctrl | Shift,
	}
}
