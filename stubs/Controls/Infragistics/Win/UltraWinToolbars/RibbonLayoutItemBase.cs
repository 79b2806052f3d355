// Stand-in for the absent part of the controls library: an item of a ribbon tab page's layout.
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>An item of a ribbon tab page's layout: a group, a button group or a tool, with the place it last took.</summary>
	internal abstract class RibbonLayoutItemBase
	{
		private Rectangle lastPosition;

		/// <summary>The rectangle the item took in the last layout.</summary>
		internal Rectangle LastPosition
		{
			get { return this.lastPosition; }
			set { this.lastPosition = value; }
		}
	}
}
