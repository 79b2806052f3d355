// Stand-in for the absent part of the controls library: the data of a cancelable explorer bar event about a group.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>The data of a cancelable explorer bar event about a group.</summary>
	public class CancelableGroupEventArgs : CancelEventArgs
	{
		private readonly UltraExplorerBarGroup group;

		public CancelableGroupEventArgs(UltraExplorerBarGroup group) : this(group, false)
		{
		}

		public CancelableGroupEventArgs(UltraExplorerBarGroup group, bool cancel) : base(cancel)
		{
			this.group = group;
		}

		public UltraExplorerBarGroup Group
		{
			get { return this.group; }
		}
	}
}
