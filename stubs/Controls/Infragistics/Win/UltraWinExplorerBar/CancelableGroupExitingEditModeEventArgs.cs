// Stand-in for the absent part of the controls library: the data of the event raised before a group leaves edit mode (renaming).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised before a group leaves edit mode (renaming).</summary>
	public class CancelableGroupExitingEditModeEventArgs : CancelableGroupEventArgs
	{
		private readonly string editedText;

		public CancelableGroupExitingEditModeEventArgs(UltraExplorerBarGroup group, bool cancel, string editedText) : base(group, cancel)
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
