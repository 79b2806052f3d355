// Stand-in for the absent part of the controls library: the size measurements of an explorer bar's parts.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The size measurements of an explorer bar's group headers, items and navigation pane.</summary>
	internal class Metrics
	{
		private readonly HeaderMetrics header;
		private readonly ItemMetrics item;
		private readonly NavigationPaneMetrics navigationPane;

		public Metrics(UltraExplorerBar explorerBar)
		{
			this.header = new HeaderMetrics(explorerBar);
			this.item = new ItemMetrics(explorerBar);
			this.navigationPane = new NavigationPaneMetrics(explorerBar);
		}

		public HeaderMetrics Header
		{
			get { return this.header; }
		}

		public ItemMetrics Item
		{
			get { return this.item; }
		}

		public NavigationPaneMetrics NavigationPane
		{
			get { return this.navigationPane; }
		}

		/// <summary>Makes every part measure again.</summary>
		public void ResetCachedMetrics()
		{
			this.header.ResetCachedMetrics();
			this.item.ResetCachedMetrics();
			this.navigationPane.ResetCachedMetrics();
		}
	}
}
