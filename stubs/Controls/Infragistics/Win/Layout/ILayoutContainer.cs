// Stand-in for the absent part of the controls library: the area that a layout manager places its items in.
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>The area that a layout manager places its items in.</summary>
	public interface ILayoutContainer
	{
		/// <summary>The rectangle available to the items.</summary>
		Rectangle GetBounds(object containerContext);

		/// <summary>Places the item on the rectangle.</summary>
		void PositionItem(ILayoutItem item, Rectangle itemBounds, object containerContext);
	}
}
