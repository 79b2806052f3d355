// Stand-in for the absent part of the controls library: the data of a cancelable explorer bar event about an item.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of a cancelable explorer bar event about an item.</summary>
	public class CancelableItemEventArgs : CancelEventArgs
	{
		private readonly UltraExplorerBarItem item;

		public CancelableItemEventArgs(UltraExplorerBarItem item) : this(item, false)
		{
		}

		public CancelableItemEventArgs(UltraExplorerBarItem item, bool cancel) : base(cancel)
		{
			this.item = item;
		}

		public UltraExplorerBarItem Item
		{
			get { return this.item; }
		}
	}
}
