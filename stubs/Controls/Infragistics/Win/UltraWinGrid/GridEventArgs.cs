// Stand-in for the absent part of the controls library: the grid's event data and handlers that the grid folder uses.
using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinGrid
{
	public class InitializeLayoutEventArgs : EventArgs
	{
		private readonly UltraGridLayout layout;

		public InitializeLayoutEventArgs(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public UltraGridLayout Layout
		{
			get { return this.layout; }
		}
	}

	public delegate void InitializeLayoutEventHandler(object sender, InitializeLayoutEventArgs e);

	public class InitializeRowEventArgs : EventArgs
	{
		private readonly UltraGridRow row;
		private readonly bool reInitialize;

		public InitializeRowEventArgs(UltraGridRow row, bool reInitialize)
		{
			this.row = row;
			this.reInitialize = reInitialize;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public bool ReInitialize
		{
			get { return this.reInitialize; }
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
		private readonly ILayoutItem item;
		private readonly Size oldSize;

		public BeforeRowLayoutItemResizedEventArgs(ILayoutItem item, Size oldSize, Size newSize)
		{
			this.item = item;
			this.oldSize = oldSize;
			this.NewSize = newSize;
		}

		public ILayoutItem Item
		{
			get { return this.item; }
		}

		public Size OldSize
		{
			get { return this.oldSize; }
		}

		public Size NewSize { get; set; }
	}

	public delegate void BeforeRowLayoutItemResizedEventHandler(object sender, BeforeRowLayoutItemResizedEventArgs e);

	public class AfterRowLayoutItemResizedEventArgs : EventArgs
	{
		private readonly ILayoutItem item;
		private readonly RowLayoutItemResizeType resizeType;
		private readonly Size newSize;

		public AfterRowLayoutItemResizedEventArgs(ILayoutItem item, RowLayoutItemResizeType resizeType, Size newSize)
		{
			this.item = item;
			this.resizeType = resizeType;
			this.newSize = newSize;
		}

		public ILayoutItem Item
		{
			get { return this.item; }
		}

		public RowLayoutItemResizeType ResizeType
		{
			get { return this.resizeType; }
		}

		public Size NewSize
		{
			get { return this.newSize; }
		}
	}

	public delegate void AfterRowLayoutItemResizedEventHandler(object sender, AfterRowLayoutItemResizedEventArgs e);
}
