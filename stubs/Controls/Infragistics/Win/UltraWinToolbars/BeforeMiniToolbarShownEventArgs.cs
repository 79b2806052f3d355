// Stand-in for the absent part of the controls library: the data of the event raised before the mini toolbar shows.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before the mini toolbar shows.</summary>
	public class BeforeMiniToolbarShownEventArgs : CancelEventArgs
	{
		private MiniToolbar miniToolbar;

		public BeforeMiniToolbarShownEventArgs(MiniToolbar miniToolbar)
		{
			this.miniToolbar = miniToolbar;
		}

		public MiniToolbar MiniToolbar
		{
			get { return this.miniToolbar; }
		}
	}

	/// <summary>Handles the event that BeforeMiniToolbarShownEventArgs describes.</summary>
	public delegate void BeforeMiniToolbarShownEventHandler(object sender, BeforeMiniToolbarShownEventArgs e);
}
