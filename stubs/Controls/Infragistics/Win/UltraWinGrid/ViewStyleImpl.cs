// Stand-in for the absent part of the controls library: how a grid lays out its bands (one band, or bands nested under their parent rows).
namespace Infragistics.Win.UltraWinGrid
{
	internal class ViewStyleImpl
	{
		private readonly UltraGridLayout layout;

		internal ViewStyleImpl(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		// Child bands show when the data source has them.
		internal bool IsMultiBandDisplay
		{
			get { return this.layout.Bands.Count > 1; }
		}
	}
}
