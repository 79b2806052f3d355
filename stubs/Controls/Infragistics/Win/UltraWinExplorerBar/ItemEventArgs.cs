// Stand-in for the absent part of the controls library: the data of an explorer bar event about an item.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of an explorer bar event about an item.</summary>
	public class ItemEventArgs : EventArgs
	{
		private readonly UltraExplorerBarItem item;

		public ItemEventArgs(UltraExplorerBarItem item)
		{
			this.item = item;
		}

		public UltraExplorerBarItem Item
		{
			get { return this.item; }
		}
	}
}
