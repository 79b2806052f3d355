// Stand-in for the absent part of the controls library: the sizes of the list view's items.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The sizes of the list view's items, measured plainly from the control's font.</summary>
	internal class ItemMetrics
	{
		internal static readonly int minimumTextWidth = 20;
		internal static readonly Size checkBoxPadding = new Size(2, 2);
		private readonly UltraListView listView;

		internal ItemMetrics(UltraListView listView)
		{
			this.listView = listView;
		}

		/// <summary>The height of one line of item text.</summary>
		public int ItemTextHeight
		{
			get { return this.listView.Font.Height; }
		}

		/// <summary>The height of an item in the List and Details views (text or image, whichever is higher, plus padding).</summary>
		public int ItemHeightList
		{
			get { return System.Math.Max(this.ItemTextHeight, this.listView.ItemSettingsResolved.ImageSize.Height) + 4; }
		}

		/// <summary>The size of the item's text in the iconic views.</summary>
		public Size GetItemIconicTextSize(UltraListViewItem item)
		{
			return TextRenderer.MeasureText(item.Text, this.listView.Font);
		}
	}
}
