// Stand-in for the absent part of the controls library: the tree's scroll bar kinds and scroll settings.
namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A scroll bar of the tree.</summary>
	public enum ScrollBarType
	{
		horizontal,
		vertical,
	}

	/// <summary>Which scroll bars the tree may show.</summary>
	public enum Scrollbar
	{
		Default,
		None,
		Horizontal,
		Vertical,
		Both,
	}

	/// <summary>How far the tree scrolls at the end of its nodes.</summary>
	public enum ScrollBounds
	{
		Default,
		ScrollToLastItem,
		ScrollToFill,
	}

	/// <summary>A control with scroll bars that its elements ask about.</summary>
	public interface IScrollableControl
	{
		bool IsScrollShown(ScrollBarType scrollBarType);
	}
}
