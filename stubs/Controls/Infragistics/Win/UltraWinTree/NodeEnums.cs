// Stand-in for the absent part of the controls library: the settings enums of the tree's nodes.
using System;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A node's position relative to another node.</summary>
	public enum NodePosition
	{
		First,
		Last,
		Next,
		Previous,
	}

	/// <summary>How nodes are selected.</summary>
	public enum SelectType
	{
		Default,
		None,
		Single,
		SingleAutoDrag,
		Extended,
		ExtendedAutoDrag,
	}

	/// <summary>Whether an extended selection may take nodes of other collections.</summary>
	public enum SelectionBehavior
	{
		Default,
		ExtendedWithinCollection,
		ExtendedAcrossCollections,
		ExtendedAutoDragAcrossCollections,
	}

	/// <summary>The selection a node allows (cached on the node).</summary>
	public enum CanBeSelectedType
	{
		None,
		Single,
		Extended,
	}

	/// <summary>When a node shows its expansion indicator.</summary>
	public enum ShowExpansionIndicator
	{
		Default,
		Always,
		Never,
		CheckOnDisplay,
		CheckOnExpand,
	}

	/// <summary>Whether the tree hides the expansion indicators while the mouse is away.</summary>
	public enum HideExpansionIndicators
	{
		Default,
		Never,
		OnMouseLeave,
	}

	/// <summary>How <see cref="UltraTreeNode.ExpandAll(ExpandAllType)"/> treats nodes without children.</summary>
	public enum ExpandAllType
	{
		OnlyNodesWithChildren,
		Always,
	}

	/// <summary>The lines drawn between nodes.</summary>
	public enum NodeConnectorStyle
	{
		Default,
		None,
		Dotted,
		Dashed,
		Solid,
		Inset,
		EtchedText,
		RaisedText,
	}

	/// <summary>What a double click on a node does.</summary>
	public enum NodeDoubleClickAction
	{
		Default,
		None,
		ToggleExpansion,
	}

	/// <summary>Whether a node expands while something is dragged over it.</summary>
	public enum AllowAutoDragExpand
	{
		Default,
		None,
		ExpandOnDragHover,
		ExpandOnDragHoverIfExpansionIndicator,
	}

	/// <summary>Whether a node whose text does not fit shows it in a tip.</summary>
	public enum TipStyleNode
	{
		Default,
		Show,
		Hide,
	}

	/// <summary>When a node shows the buttons of its editor.</summary>
	public enum ShowEditorButtons
	{
		Default,
		Always,
		HotTracking,
		HotTrackingOrActive,
		LabelEditOnly,
	}

	/// <summary>Whether a node shows a check box or an option button before its text.</summary>
	public enum NodeStyle
	{
		Default,
		Standard,
		CheckBox,
		CheckBoxTriState,
		OptionButton,
	}
}
