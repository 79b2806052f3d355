// Stand-in for the absent part of the controls library: a column of a column set, its settings and layout items.
using System;
using System.Collections;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A column of a column set: the cells of the nodes that show the set, and its label.</summary>
	[Serializable]
	public class UltraTreeNodeColumn : KeyedSubObjectBase
	{
		[NonSerialized]
		private UltraTreeColumnSet columnSet;
		private string text = string.Empty;
		private NodeLayoutLabelPosition labelPosition = NodeLayoutLabelPosition.Default;
		[NonSerialized]
		private UltraTreeNodeLayoutInfo layoutInfo;
		[NonSerialized]
		private HeaderLayoutItem headerLayoutItem;
		[NonSerialized]
		private CellLayoutItem cellLayoutItem;

		public UltraTreeNodeColumn(string key) : base(key)
		{
		}

		/// <summary>The column set that holds the column.</summary>
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
		}

		internal void InitColumnSet(UltraTreeColumnSet set)
		{
			this.columnSet = set;
		}

		/// <summary>The label of the column.</summary>
		public string Text
		{
			get { return this.text; }
			set { this.text = value ?? string.Empty; }
		}

		/// <summary>Whether the column is shown (always: nothing hides one).</summary>
		internal bool VisibleResolved
		{
			get { return true; }
		}

		/// <summary>Where the label stands relative to the cells.</summary>
		public NodeLayoutLabelPosition LabelPosition
		{
			get { return this.labelPosition; }
			set
			{
				if (this.labelPosition == value)
					return;
				this.labelPosition = value;
				this.NotifyPropChange(PropertyIds.LabelPosition);
			}
		}

		/// <summary>Whether the column is the one that shows the nodes' expansion indicators.</summary>
		internal bool IsExpansionIndicatorColumn
		{
			get { return this.columnSet != null && this.columnSet.Columns.Count > 0 && this.columnSet.Columns[0] == this; }
		}

		internal UltraTreeNodeLayoutInfo LayoutInfo
		{
			get
			{
				if (this.layoutInfo == null)
					this.layoutInfo = new UltraTreeNodeLayoutInfo(this);
				return this.layoutInfo;
			}
		}

		internal HeaderLayoutItem HeaderLayoutItem
		{
			get
			{
				if (this.headerLayoutItem == null)
					this.headerLayoutItem = new HeaderLayoutItem(this);
				return this.headerLayoutItem;
			}
		}

		internal CellLayoutItem CellLayoutItem
		{
			get
			{
				if (this.cellLayoutItem == null)
					this.cellLayoutItem = new CellLayoutItem(this);
				return this.cellLayoutItem;
			}
		}

		internal ColumnMetrics Metrics
		{
			get { return new ColumnMetrics(this); }
		}

		internal UltraTreeNodeColumnSettingsResolved SettingsResolved
		{
			get { return new UltraTreeNodeColumnSettingsResolved(this); }
		}

		internal EmbeddableEditorOwnerBase EditorOwner
		{
			get { return this.columnSet == null || this.columnSet.Control == null ? null : this.columnSet.Control.EditorOwner; }
		}
	}

	/// <summary>The settings of a column as they apply (the plain defaults where nothing is set).</summary>
	internal class UltraTreeNodeColumnSettingsResolved
	{
		private readonly UltraTreeNodeColumn column;

		internal UltraTreeNodeColumnSettingsResolved(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		internal NodeLayoutLabelPosition LabelPosition
		{
			get { return this.column.LabelPosition == NodeLayoutLabelPosition.Default ? NodeLayoutLabelPosition.Top : this.column.LabelPosition; }
		}

		internal UIElementBorderStyle BorderStyleCell
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal UIElementBorderStyle BorderStyleColumnHeader
		{
			get { return UIElementBorderStyle.Solid; }
		}

		internal bool LabelDeterminesWidth
		{
			get { return false; }
		}

		/// <summary>The preferred size of a cell: the one set by resizing, else the default header size.</summary>
		internal Size PreferredCellSize
		{
			get
			{
				Size size = this.column.LayoutInfo.PreferredCellSize;
				return size.IsEmpty ? this.column.Metrics.HeaderMetrics.DefaultHeaderSize : size;
			}
		}

		internal Size PreferredLabelSize
		{
			get
			{
				Size size = this.column.LayoutInfo.PreferredLabelSize;
				return size.IsEmpty ? this.column.Metrics.HeaderMetrics.DefaultHeaderSize : size;
			}
		}

		internal Size MinimumCellSize
		{
			get { return new Size(HeaderMetrics.minimumColumnWidth, HeaderMetrics.minimumColumnWidth); }
		}

		internal Size MinimumLabelSize
		{
			get { return this.MinimumCellSize; }
		}

		/// <summary>The editor of the column's cells: the tree's plain text editor (null while the column is in no tree).</summary>
		internal EmbeddableEditorBase GetEditor(UltraTreeNodeCell cell)
		{
			UltraTreeColumnSet columnSet = this.column.ColumnSet;
			return columnSet == null || columnSet.Control == null ? null : columnSet.Control.DefaultEditor;
		}
	}

	/// <summary>The measured sizes of a column.</summary>
	internal class ColumnMetrics
	{
		private readonly UltraTreeNodeColumn column;

		internal ColumnMetrics(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		internal HeaderMetrics HeaderMetrics
		{
			get { return new HeaderMetrics(this.column); }
		}
	}

	/// <summary>The measured size of a column's label.</summary>
	internal class HeaderMetrics
	{
		internal const int minimumColumnWidth = 10;
		private readonly UltraTreeNodeColumn column;

		internal HeaderMetrics(UltraTreeNodeColumn column)
		{
			this.column = column;
		}

		/// <summary>The size of the label text in the tree's font, with a small margin.</summary>
		internal Size DefaultHeaderSize
		{
			get
			{
				UltraTree tree = this.column.ColumnSet == null ? null : this.column.ColumnSet.Control;
				Font font = tree == null ? System.Windows.Forms.Control.DefaultFont : tree.Font;
				Size text = System.Windows.Forms.TextRenderer.MeasureText(this.column.Text.Length > 0 ? this.column.Text : this.column.Key, font);
				return new Size(Math.Max(minimumColumnWidth, text.Width + 8), text.Height + 4);
			}
		}
	}

	/// <summary>The columns of a column set, found by index or key.</summary>
	[Serializable]
	public class TreeColumnsCollection : KeyedSubObjectsCollectionBase
	{
		[NonSerialized]
		private readonly UltraTreeColumnSet columnSet;

		public TreeColumnsCollection(UltraTreeColumnSet columnSet)
		{
			this.columnSet = columnSet;
		}

		public UltraTreeNodeColumn this[int index]
		{
			get { return (UltraTreeNodeColumn)this.GetItem(index); }
		}

		/// <summary>The column with the key; throws <see cref="ArgumentException"/> when none has it.</summary>
		public UltraTreeNodeColumn this[string key]
		{
			get { return (UltraTreeNodeColumn)this.GetItem(key); }
		}

		/// <summary>Adds a new column with the key (refused when another column of the set has it).</summary>
		public UltraTreeNodeColumn Add(string key)
		{
			UltraTreeNodeColumn column = new UltraTreeNodeColumn(key);
			this.InternalAdd(column);
			column.InitColumnSet(this.columnSet);
			column.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(PropertyIds.ColumnSets);
			return column;
		}

		public bool Contains(UltraTreeNodeColumn column)
		{
			return base.Contains(column);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}

	/// <summary>The shown columns of a column set, in order.</summary>
	internal class VisibleColumnsCollection
	{
		private readonly ArrayList columns = new ArrayList();

		internal VisibleColumnsCollection(UltraTreeColumnSet columnSet)
		{
			if (!columnSet.HasColumns)
				return;
			foreach (UltraTreeNodeColumn column in columnSet.Columns)
			{
				if (column.VisibleResolved)
					this.columns.Add(column);
			}
		}

		internal int Count
		{
			get { return this.columns.Count; }
		}

		internal UltraTreeNodeColumn this[int index]
		{
			get { return (UltraTreeNodeColumn)this.columns[index]; }
		}

		internal bool Contains(UltraTreeNodeColumn column)
		{
			return this.columns.Contains(column);
		}
	}
}
