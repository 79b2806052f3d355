// Stand-in for the absent part of the controls library: one tile of a tile panel.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>One tile: a panel placed on an <see cref="UltraTilePanel"/>, with settings of its own.</summary>
	public class UltraTile : Panel
	{
		private UltraTileSettings settings;

		/// <summary>The tile panel that holds the tile (null when none).</summary>
		public UltraTilePanel Owner
		{
			get { return this.Parent as UltraTilePanel; }
		}

		/// <summary>The tile's own settings (made on first use).</summary>
		public UltraTileSettings Settings
		{
			get
			{
				if (this.settings == null)
					this.settings = new UltraTileSettings(this);
				return this.settings;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.settings != null)
				this.settings.Dispose();
			base.Dispose(disposing);
		}
	}
}
