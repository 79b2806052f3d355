// Stand-in for the absent part of the controls library: the enumerations of the list view's items.
using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The states of an item that its appearance depends on.</summary>
	[Flags]
	public enum ItemStates
	{
		None = 0,
		InEditMode = 1,
		HotTracking = 2,
		Active = 4,
		Selected = 8
	}

	/// <summary>How the iconic views arrange their items.</summary>
	public enum ItemAlignment
	{
		TopAlign,
		TopToBottom,
		LeftToRight
	}

	/// <summary>Whether an item shows a tip with its text.</summary>
	public enum ItemTipStyle
	{
		Automatic,
		Show,
		Hide
	}

	/// <summary>How many items may be selected.</summary>
	public enum SelectionType
	{
		None,
		Single,
		Extended
	}

	/// <summary>Which mouse buttons select items with a lasso.</summary>
	public enum LassoSelectMode
	{
		None,
		LeftMouseButton,
		RightMouseButton
	}

	/// <summary>The check boxes shown beside the items.</summary>
	public enum CheckBoxStyle
	{
		None,
		CheckBox
	}

	/// <summary>The part of an item whose appearance is resolved.</summary>
	public enum ItemAppearanceResolutionContext
	{
		TextArea
	}

	/// <summary>Where the item editing stands.</summary>
	public enum EditModePhase
	{
		NotInEditMode,
		EnteringEditMode,
		InEditMode
	}
}
