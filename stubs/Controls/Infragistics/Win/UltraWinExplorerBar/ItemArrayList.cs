// Stand-in for the absent part of the controls library: a list of explorer bar items (visible or activateable ones).
using System.Collections;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>A list of items in display order, read by index as items.</summary>
	internal class ItemArrayList : ArrayList
	{
		public new UltraExplorerBarItem this[int index]
		{
			get { return (UltraExplorerBarItem)base[index]; }
		}
	}
}
