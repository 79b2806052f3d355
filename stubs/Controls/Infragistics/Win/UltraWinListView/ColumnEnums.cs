// Stand-in for the absent part of the controls library: the enumerations of the list view's columns.
using System;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>What a column's automatic width takes into account (flags; Default resolves to VisibleItemsAndHeader).</summary>
	[Flags]
	public enum ColumnAutoSizeMode
	{
		Default = 0,
		None = 1,
		Header = 2,
		VisibleItems = 4,
		AllItems = 8,
		VisibleItemsAndHeader = VisibleItems | Header,
		AllItemsAndHeader = AllItems | Header
	}

	/// <summary>Whether the details view fits its columns into the width of the control.</summary>
	public enum AutoFitColumns
	{
		Default,
		None,
		ResizeAllColumns
	}

	/// <summary>What made a column change its width.</summary>
	public enum ColumnResizingUIAction
	{
		None,
		AutoFitWidth
	}

	/// <summary>Whether a sub-item shows a tip with its text.</summary>
	public enum SubItemTipStyle
	{
		Default,
		Show,
		Hide
	}
}
