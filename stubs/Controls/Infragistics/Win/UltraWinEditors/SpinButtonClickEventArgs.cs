// Stand-in for the absent part of the controls library: the data of a click on an editor's spin button.
using System;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The data of a click on an editor's spin button.</summary>
	public class SpinButtonClickEventArgs : EventArgs
	{
		private readonly SpinButtonItem buttonType;

		public SpinButtonClickEventArgs(SpinButtonItem buttonType)
		{
			this.buttonType = buttonType;
		}

		/// <summary>The button clicked.</summary>
		public SpinButtonItem ButtonType
		{
			get { return this.buttonType; }
		}
	}

	public delegate void SpinButtonClickEventHandler(object sender, SpinButtonClickEventArgs e);
}
