// Stand-in for the absent part of the controls library: the data of the event raised after the mini toolbar was hidden.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised after the mini toolbar was hidden.</summary>
	public class AfterMiniToolbarHiddenEventArgs : System.EventArgs
	{
		private MiniToolbar miniToolbar;

		public AfterMiniToolbarHiddenEventArgs(MiniToolbar miniToolbar)
		{
			this.miniToolbar = miniToolbar;
		}

		public MiniToolbar MiniToolbar
		{
			get { return this.miniToolbar; }
		}
	}

	/// <summary>Handles the event that AfterMiniToolbarHiddenEventArgs describes.</summary>
	public delegate void AfterMiniToolbarHiddenEventHandler(object sender, AfterMiniToolbarHiddenEventArgs e);
}
