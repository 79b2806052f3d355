// Stand-in for the absent part of the controls library: one tile of a tile panel.
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	/// <summary>One tile: a panel placed on an <see cref="UltraTilePanel"/>.</summary>
	public class UltraTile : Panel
	{
		/// <summary>The tile panel that holds the tile (null when none).</summary>
		public UltraTilePanel Owner
		{
			get { return this.Parent as UltraTilePanel; }
		}
	}
}
