// Stand-in for the absent part of the controls library: a set of columns that nodes show as cells.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>A set of columns that nodes show as cells, found by its key in <see cref="ColumnSetsCollection"/>.</summary>
	[Serializable]
	public class UltraTreeColumnSet : KeyedSubObjectBase
	{
		[NonSerialized]
		private UltraTree control;
		private TreeColumnsCollection columns;
		[NonSerialized]
		private ColumnSetLayoutManager layoutManager;
		private NodeLayoutLabelStyle labelStyle = NodeLayoutLabelStyle.Default;

		public UltraTreeColumnSet() : this(null)
		{
		}

		public UltraTreeColumnSet(UltraTree control)
		{
			this.control = control;
		}

		/// <summary>The tree the column set belongs to.</summary>
		public UltraTree Control
		{
			get { return this.control; }
		}

		internal void InitControl(UltraTree tree)
		{
			this.control = tree;
		}

		/// <summary>The columns of the set.</summary>
		public TreeColumnsCollection Columns
		{
			get
			{
				if (this.columns == null)
				{
					this.columns = new TreeColumnsCollection(this);
					this.columns.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.columns;
			}
		}

		public bool HasColumns
		{
			get { return this.columns != null && this.columns.Count > 0; }
		}

		/// <summary>The shown columns in order.</summary>
		internal VisibleColumnsCollection VisibleColumns
		{
			get { return new VisibleColumnsCollection(this); }
		}

		/// <summary>Whether the labels stand in a header area of their own or with the cells.</summary>
		public NodeLayoutLabelStyle LabelStyle
		{
			get { return this.labelStyle; }
			set
			{
				if (this.labelStyle == value)
					return;
				this.labelStyle = value;
				this.NotifyPropChange(PropertyIds.LabelStyle);
			}
		}

		internal ColumnSetSettingsResolved SettingsResolved
		{
			get { return new ColumnSetSettingsResolved(this); }
		}

		internal ColumnSetLayoutManager LayoutManager
		{
			get
			{
				if (this.layoutManager == null)
					this.layoutManager = new ColumnSetLayoutManager(this);
				return this.layoutManager;
			}
		}

		/// <summary>Whether adjacent cells share one border line (they do with a solid border).</summary>
		internal bool CanMergeAdjacentBorders(UIElementBorderStyle borderStyle)
		{
			return borderStyle == UIElementBorderStyle.Solid;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			if (this.control != null)
				this.control.BumpMetricsVersion();
			this.PassOnPropChange(propChange);
		}
	}

	/// <summary>The settings of a column set as they apply.</summary>
	internal class ColumnSetSettingsResolved
	{
		private readonly UltraTreeColumnSet columnSet;

		internal ColumnSetSettingsResolved(UltraTreeColumnSet columnSet)
		{
			this.columnSet = columnSet;
		}

		/// <summary>The label style (Separate when none is set).</summary>
		internal NodeLayoutLabelStyle LabelStyle
		{
			get { return this.columnSet.LabelStyle == NodeLayoutLabelStyle.Default ? NodeLayoutLabelStyle.Separate : this.columnSet.LabelStyle; }
		}

		/// <summary>Where the labels stand relative to the cells (above them when nothing is set).</summary>
		internal NodeLayoutLabelPosition LabelPosition
		{
			get { return NodeLayoutLabelPosition.Top; }
		}

		internal bool HeadersInSeparateArea
		{
			get { return this.LabelStyle == NodeLayoutLabelStyle.Separate; }
		}
	}

	/// <summary>The column sets of the tree.</summary>
	[Serializable]
	public class ColumnSetsCollection : KeyedSubObjectsCollectionBase
	{
		[NonSerialized]
		private UltraTree control;

		public ColumnSetsCollection(UltraTree control)
		{
			this.control = control;
		}

		public UltraTreeColumnSet this[int index]
		{
			get { return (UltraTreeColumnSet)this.GetItem(index); }
		}

		/// <summary>The column set with the key; throws <see cref="ArgumentException"/> when none has it.</summary>
		public UltraTreeColumnSet this[string key]
		{
			get { return (UltraTreeColumnSet)this.GetItem(key); }
		}

		/// <summary>Gives the collection and its column sets their tree.</summary>
		internal void InitControl(UltraTree tree)
		{
			this.control = tree;
			foreach (UltraTreeColumnSet columnSet in this)
				columnSet.InitControl(tree);
		}

		/// <summary>Removes every column set.</summary>
		public void Clear()
		{
			this.InternalClear();
		}

		/// <summary>Adds a new column set with the key (refused when another has it).</summary>
		public UltraTreeColumnSet Add(string key)
		{
			UltraTreeColumnSet columnSet = new UltraTreeColumnSet(this.control);
			columnSet.Key = key;
			this.InternalAdd(columnSet);
			columnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			return columnSet;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
