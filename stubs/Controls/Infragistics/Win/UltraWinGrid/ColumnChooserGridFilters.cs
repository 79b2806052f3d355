// Stand-in for the absent part of the controls library: the column chooser's hooks into its grid (the chooser fills its list before the grid lays out).
namespace Infragistics.Win.UltraWinGrid
{
	internal class ColumnChooserGridCreationFilter : IUIElementCreationFilter
	{
		private readonly UltraGridColumnChooser columnChooser;

		internal ColumnChooserGridCreationFilter(UltraGridColumnChooser columnChooser)
		{
			this.columnChooser = columnChooser;
		}

		public void BeforeCreateChildElements(UIElement parent)
		{
			if (!this.columnChooser.IsDisposed)
				this.columnChooser.VerifyInitialized();
		}
	}

	internal class ColumnChooserGridDrawFilter : IUIElementDrawFilter
	{
		internal ColumnChooserGridDrawFilter(UltraGridColumnChooser columnChooser)
		{
		}
	}
}
