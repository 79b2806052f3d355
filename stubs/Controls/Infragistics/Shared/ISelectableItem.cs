// Stand-in for the absent part of the controls library: an item that a selection manager can select, drag and tab to.
namespace Infragistics.Shared
{
	/// <summary>An item that a selection manager can select, drag and tab to.</summary>
	public interface ISelectableItem
	{
		bool IsSelected { get; }

		bool IsSelectable { get; }

		bool IsDraggable { get; }

		bool IsTabStop { get; }
	}
}
