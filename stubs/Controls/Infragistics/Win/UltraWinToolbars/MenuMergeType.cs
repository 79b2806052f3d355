// Stand-in for the absent part of the controls library: how a tool of an MDI child's menu merges into the parent's menu.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum MenuMergeType
	{
		Default,
		Add,
		Replace,
		Remove,
		MergeItems,
	}
}
