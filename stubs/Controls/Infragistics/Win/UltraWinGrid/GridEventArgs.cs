// Stand-in for the absent part of the controls library: the grid's event data and handlers that the grid folder uses.
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	public class InitializeLayoutEventArgs : EventArgs
	{
		/// <summary>
		/// The layout argument is dropped: unlike the library's event data, which exposes it as
		/// Layout, handlers here can't reach it.
		/// </summary>
		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
		}
	}

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	public class InitializeRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;

		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
		{
			this.row = row;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}
	}

	public delegate void InitializeRowEventHandler(object sender, InitializeRowEventArgs e);

	public class CellEventArgs : EventArgs
	{
		private readonly UltraGridCell cell;

		public CellEventArgs(UltraGridCell cell)
		{
			this.cell = cell;
		}

		public UltraGridCell Cell
		{
			get { return this.cell; }
		}
	}

	public delegate void CellEventHandler(object sender, CellEventArgs e);

	public class BeforeRowLayoutItemResizedEventArgs : CancelEventArgs
	{
		public BeforeRowLayoutItemResizedEventArgs(ILayoutItem item, Size oldSize, Size newSize)
		{
			this.NewSize = newSize;
		}

		public Size NewSize { get; set; }
	}

	public class AfterRowLayoutItemResizedEventArgs : EventArgs
	{
		public AfterRowLayoutItemResizedEventArgs(ILayoutItem item, RowLayoutItemResizeType resizeType, Size newSize)
		{
		}
	}
}
