// Stand-in for the absent part of the controls library: the data of the event raised after the mini toolbar showed.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised after the mini toolbar showed.</summary>
	public class AfterMiniToolbarShownEventArgs : System.EventArgs
	{
		private MiniToolbar miniToolbar;

		public AfterMiniToolbarShownEventArgs(MiniToolbar miniToolbar)
		{
			this.miniToolbar = miniToolbar;
		}

		public MiniToolbar MiniToolbar
		{
			get { return this.miniToolbar; }
		}
	}

	/// <summary>Handles the event that AfterMiniToolbarShownEventArgs describes.</summary>
	public delegate void AfterMiniToolbarShownEventHandler(object sender, AfterMiniToolbarShownEventArgs e);
}
