// Stand-in for the absent part of the controls library: an item that a layout manager places.
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>An item that a layout manager places.</summary>
	public interface ILayoutItem
	{
		Size PreferredSize { get; }

		Size MinimumSize { get; }

		/// <summary>Whether the item takes part in the layout.</summary>
		bool IsVisible { get; }
	}
}
