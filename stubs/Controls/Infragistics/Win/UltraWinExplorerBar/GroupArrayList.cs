// Stand-in for the absent part of the controls library: a list of explorer bar groups (visible or activateable ones).
using System.Collections;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>A list of groups in display order, read by index as groups.</summary>
	internal class GroupArrayList : ArrayList
	{
		public new UltraExplorerBarGroup this[int index]
		{
			get { return (UltraExplorerBarGroup)base[index]; }
		}
	}
}
