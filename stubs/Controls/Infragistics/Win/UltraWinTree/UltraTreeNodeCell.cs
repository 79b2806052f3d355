// Stand-in for the absent part of the controls library: a node's cells (one value per column) and the navigation between them.
using System;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The value of a node in one column.</summary>
	public class UltraTreeNodeCell : SubObjectBase
	{
		private readonly UltraTreeNodeColumn column;
		private object value;

		internal UltraTreeNodeCell(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		public UltraTreeNodeColumn Column
		{
			get { return this.column; }
		}

		/// <summary>The value of the cell.</summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.value = value;
				this.NotifyPropChange("Value");
			}
		}
	}

	/// <summary>The cells of a node, made for a column on first use.</summary>
	public class UltraTreeNodeCellsCollection
	{
		private readonly UltraTreeNode node;
		private readonly Dictionary<UltraTreeNodeColumn, UltraTreeNodeCell> cells = new Dictionary<UltraTreeNodeColumn, UltraTreeNodeCell>();

		internal UltraTreeNodeCellsCollection(UltraTreeNode node)
		{
			this.node = node;
		}

		/// <summary>The cell of the column (made when the node has none yet).</summary>
		public UltraTreeNodeCell this[UltraTreeNodeColumn column]
		{
			get
			{
				if (column == null)
					throw new ArgumentNullException("column");
				UltraTreeNodeCell cell;
				if (!this.cells.TryGetValue(column, out cell))
				{
					cell = new UltraTreeNodeCell(column);
					this.cells.Add(column, cell);
				}
				return cell;
			}
		}

		/// <summary>The cell of the column with the key in the node's column set.</summary>
		public UltraTreeNodeCell this[string columnKey]
		{
			get
			{
				UltraTreeColumnSet columnSet = this.node.DisplayColumnSetResolved;
				if (columnSet == null)
					throw new InvalidOperationException("The node shows no column set.");
				return this[columnSet.Columns[columnKey]];
			}
		}

		public int Count
		{
			get { return this.cells.Count; }
		}

		public bool HasCell(UltraTreeNodeColumn column)
		{
			return column != null && this.cells.ContainsKey(column);
		}

	}

	/// <summary>A cell named by its node and column, made for navigation only.</summary>
	internal class LightweightCell
	{
		private readonly UltraTreeNode node;
		private readonly UltraTreeNodeColumn dataColumn;

		internal LightweightCell(UltraTreeNode node, UltraTreeNodeColumn dataColumn)
		{
			this.node = node;
			this.dataColumn = dataColumn;
		}

		internal UltraTreeNode Node
		{
			get { return this.node; }
		}

		internal UltraTreeNodeColumn DataColumn
		{
			get { return this.dataColumn; }
		}
	}

	/// <summary>
	/// Moves from the active cell of a node to the cells next to it: left and right among the
	/// node's shown columns, up and down to the same column of the previous and next shown node
	/// that shows cells.
	/// </summary>
	internal class CellNavigator
	{
		private readonly UltraTreeNode node;
		private readonly VisibleColumnsCollection columns;
		private readonly int activeIndex = -1;

		internal CellNavigator(UltraTreeNode node)
		{
			this.node = node;
			UltraTreeColumnSet columnSet = node == null ? null : node.DisplayColumnSetResolved;
			if (columnSet == null)
				return;
			this.columns = columnSet.VisibleColumns;
			UltraTree tree = node.Control;
			UltraTreeNodeColumn active = tree != null && tree.ActiveNode == node ? tree.ActiveCellColumn : null;
			for (int i = 0; active != null && i < this.columns.Count; i++)
			{
				if (this.columns[i] == active)
					this.activeIndex = i;
			}
		}

		private LightweightCell CellAt(int index)
		{
			if (this.columns == null || index < 0 || index >= this.columns.Count)
				return null;
			return new LightweightCell(this.node, this.columns[index]);
		}

		internal LightweightCell FirstCellInNode
		{
			get { return this.CellAt(0); }
		}

		internal LightweightCell LastCellInNode
		{
			get { return this.CellAt(this.columns == null ? -1 : this.columns.Count - 1); }
		}

		internal LightweightCell NextCell
		{
			get { return this.activeIndex < 0 ? this.FirstCellInNode : this.CellAt(this.activeIndex + 1); }
		}

		internal LightweightCell PreviousCell
		{
			get { return this.activeIndex < 0 ? this.LastCellInNode : this.CellAt(this.activeIndex - 1); }
		}

		internal LightweightCell AboveCell
		{
			get { return this.VerticalNeighbour(this.node.GetPrevVisibleNode(false)); }
		}

		internal LightweightCell BelowCell
		{
			get { return this.VerticalNeighbour(this.node.GetNextVisibleNode(false)); }
		}

		private LightweightCell VerticalNeighbour(UltraTreeNode other)
		{
			if (other == null || this.activeIndex < 0 || !other.DisplaysCells)
				return null;
			VisibleColumnsCollection otherColumns = other.DisplayColumnSetResolved.VisibleColumns;
			UltraTreeNodeColumn column = this.columns[this.activeIndex];
			return otherColumns.Contains(column) ? new LightweightCell(other, column) : null;
		}

		internal bool IsFirstCellInNodeActive
		{
			get { return this.activeIndex == 0; }
		}

		internal bool IsLastCellInNodeActive
		{
			get { return this.columns != null && this.activeIndex >= 0 && this.activeIndex == this.columns.Count - 1; }
		}

		/// <summary>Where the active cell stands: first or last column, first or last node with cells.</summary>
		internal CellPosition ActiveCellPosition
		{
			get
			{
				CellPosition position = CellPosition.None;
				if (this.activeIndex < 0)
					return position;
				if (this.IsFirstCellInNodeActive)
					position |= CellPosition.InFirstLogicalColumn;
				if (this.IsLastCellInNodeActive)
					position |= CellPosition.InLastLogicalColumn;
				if (this.AboveCell == null)
					position |= CellPosition.OnFirstLogicalRow;
				if (this.BelowCell == null)
					position |= CellPosition.OnLastLogicalRow;
				return position;
			}
		}
	}
}
