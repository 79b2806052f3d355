// Stand-in for the absent part of the controls library: a grid cell that reads and writes its row's item through its column.
using System;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinGrid
{
	public class UltraGridCell
	{
		private readonly UltraGridRow row;
		private readonly UltraGridColumn column;
		private object unboundValue;
		private bool hidden;

		internal UltraGridCell(UltraGridRow row, UltraGridColumn column)
		{
			this.row = row;
			this.column = column;
		}

		public UltraGridRow Row
		{
			get { return this.row; }
		}

		public UltraGridColumn Column
		{
			get { return this.column; }
		}

		public UltraGridLayout Layout
		{
			get { return this.column.Layout; }
		}

		// A bound cell's value is the row item's property; an unbound cell keeps its own.
		public object Value
		{
			get
			{
				PropertyDescriptor property = this.column.PropertyDescriptor;
				if (property != null && this.row.ListObject != null)
					return property.GetValue(this.row.ListObject);
				return this.unboundValue;
			}
			set
			{
				PropertyDescriptor property = this.column.PropertyDescriptor;
				if (property != null && this.row.ListObject != null)
				{
					if (property.IsReadOnly)
						throw new NotSupportedException("The column '" + this.column.Key + "' is read-only.");
					property.SetValue(this.row.ListObject, value);
					IEditableObject editable = this.row.ListObject as IEditableObject;
					if (editable != null)
						editable.EndEdit();
				}
				else
					this.unboundValue = value;
			}
		}

		public bool Hidden
		{
			get { return this.hidden; }
			set { this.hidden = value; }
		}

		internal bool InternalHidden
		{
			get { return this.hidden || this.column.Hidden; }
		}

		// A cell can be changed when neither its row nor its column is set to NoEdit.
		public bool CanBeModified
		{
			get
			{
				return this.row.Activation == Activation.AllowEdit
					&& this.column.CellActivation == Activation.AllowEdit
					&& (this.column.PropertyDescriptor == null || !this.column.PropertyDescriptor.IsReadOnly);
			}
		}

		// The stand-in edits cells in place without an embedded editor.
		public EmbeddableEditorBase EditorResolved
		{
			get { return null; }
		}

		public bool IsInEditMode
		{
			get { return false; }
		}

		public void ExitEditMode()
		{
		}
	}
}
