// Stand-in for the absent part of the controls library: the data of the event raised before a collapsed ribbon group drops down.
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The data of the event raised before a collapsed ribbon group drops down.</summary>
	public class BeforeRibbonGroupDropDownEventArgs : CancelEventArgs
	{
		private RibbonGroup group;

		public BeforeRibbonGroupDropDownEventArgs(RibbonGroup group)
		{
			this.group = group;
		}

		public RibbonGroup Group
		{
			get { return this.group; }
		}
	}
}
