// Stand-in for the absent part of the controls library: the panel that shows tiles.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>A panel of tiles: it holds the appearances its tiles share and the settings of all its tiles.</summary>
	public class UltraTilePanel : Panel
	{
		private readonly AppearancesCollection appearances = new AppearancesCollection();
		private UltraTileSettings tileSettings;

		/// <summary>The named appearances that the tiles' settings can share.</summary>
		public AppearancesCollection Appearances
		{
			get { return this.appearances; }
		}

		/// <summary>The settings of all tiles of the panel (made on first use).</summary>
		public UltraTileSettings TileSettings
		{
			get
			{
				if (this.tileSettings == null)
					this.tileSettings = new UltraTileSettings(this);
				return this.tileSettings;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.tileSettings != null)
				this.tileSettings.Dispose();
			base.Dispose(disposing);
		}
	}
}
