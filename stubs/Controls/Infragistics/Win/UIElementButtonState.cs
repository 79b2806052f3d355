// Stand-in for the absent part of the controls library: the mouse and check state of a button element.
using System;

namespace Infragistics.Win
{
	/// <summary>The mouse and check state of a button element (flags).</summary>
	[Flags]
	public enum UIElementButtonState
	{
		Normal = 0,
		MouseOver = 1,
		MouseDown = 2,
		MouseDownAndOver = MouseOver | MouseDown,
		StateButtonDown = 4,
		Inactive = 8,
		ChangingState = 16,
	}
}
