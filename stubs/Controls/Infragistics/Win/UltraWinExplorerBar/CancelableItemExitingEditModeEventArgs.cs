// Stand-in for the absent part of the controls library: the data of the event raised before an item leaves edit mode (renaming).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before an item leaves edit mode (renaming).</summary>
	public class CancelableItemExitingEditModeEventArgs : CancelableItemEventArgs
	{
		private readonly string editedText;

		public CancelableItemExitingEditModeEventArgs(UltraExplorerBarItem item, bool cancel, string editedText) : base(item, cancel)
		{
			this.editedText = editedText;
		}

		/// <summary>The text the user typed.</summary>
		public string EditedText
		{
			get { return this.editedText; }
		}
	}
}
