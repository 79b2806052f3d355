// Stand-in for the absent part of the controls library: the data of the event raised after a dragged item is dropped.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of the event raised after a dragged item is dropped.</summary>
	public class ItemDroppedEventArgs : ItemEventArgs
	{
		public ItemDroppedEventArgs(UltraExplorerBarItem item, ItemDragAction dragAction, UltraExplorerBarGroup dragGroup) : base(item)
		{
		}
	}
}
