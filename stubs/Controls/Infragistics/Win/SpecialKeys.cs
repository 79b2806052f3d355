// Stand-in for the absent part of the controls library: the modifier keys that a key-action mapping requires or forbids.
using System;

namespace Infragistics.Win
{
	[Flags]
	public enum SpecialKeys
	{
		Alt = 1,
		Ctrl = 2,
		Shift = 4,
		AltCtrl = Alt | Ctrl,
		AltShift = Alt | Shift,
		All = Alt | Ctrl | Shift
	}
}
