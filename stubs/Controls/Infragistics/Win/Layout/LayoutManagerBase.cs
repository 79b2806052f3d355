// Stand-in for the absent part of the controls library: the base of the layout managers.
using System.Drawing;

namespace Infragistics.Win.Layout
{
	/// <summary>The base of the layout managers: it holds the items and places them in a container.</summary>
	public abstract class LayoutManagerBase
	{
		private readonly LayoutItemsCollection layoutItems;

		protected LayoutManagerBase()
		{
			this.layoutItems = new LayoutItemsCollection(this);
		}

		public LayoutItemsCollection LayoutItems
		{
			get { return this.layoutItems; }
		}

		/// <summary>Places the visible items in the container's bounds.</summary>
		public abstract void LayoutContainer(ILayoutContainer container, object containerContext);

		/// <summary>The size the items need at their preferred sizes.</summary>
		public abstract Size CalculatePreferredSize(ILayoutContainer container, object containerContext);

		/// <summary>Drops what was measured, so that the next layout measures again.</summary>
		public virtual void InvalidateLayout()
		{
		}
	}
}
