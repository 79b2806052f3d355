// Stand-in for the absent part of the controls library: a list view column's settings with their defaults filled in.
using System.Drawing;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>A column's settings with their defaults filled in from the details view settings.</summary>
	internal class ColumnSettingsResolved
	{
		internal const int DefaultWidth = 100;
		private readonly UltraListViewColumnBase column;
		private EmbeddableEditorBase defaultEditor;

		internal ColumnSettingsResolved(UltraListViewColumnBase column)
		{
			this.column = column;
		}

		public bool AllowMoving
		{
			get { return this.Resolve(this.column.AllowMoving, control => control.ViewSettingsDetails.AllowColumnMoving); }
		}

		public bool AllowSorting
		{
			get { return this.Resolve(this.column.AllowSorting, control => control.ViewSettingsDetails.AllowColumnSorting); }
		}

		/// <summary>The column's editor, else the control's editor for the column's data type, else a text editor.</summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				if (this.column.Editor != null)
					return this.column.Editor;
				UltraListView control = this.column.Control;
				if (control != null)
					return control.EmbeddableEditorManager.GetEditor(this.column);
				if (this.defaultEditor == null)
					this.defaultEditor = new EditorWithText();
				return this.defaultEditor;
			}
		}

		/// <summary>The header text: the column's text, else its key.</summary>
		public string Text
		{
			get { return this.column.Text.Length > 0 ? this.column.Text : this.column.Key; }
		}

		/// <summary>The width: the column's, else the default width.</summary>
		public int Width
		{
			get { return this.column.Width >= 0 ? this.column.Width : DefaultWidth; }
		}

		/// <summary>The width the header needs for its text.</summary>
		public int IdealHeaderWidth
		{
			get
			{
				UltraListView control = this.column.Control;
				Font font = control == null ? System.Windows.Forms.Control.DefaultFont : control.Font;
				return System.Windows.Forms.TextRenderer.MeasureText(this.Text, font).Width + ControlMetrics.columnHeaderTextPadding.Width * 2;
			}
		}

		private bool Resolve(DefaultableBoolean value, System.Func<UltraListView, bool> controlValue)
		{
			if (value != DefaultableBoolean.Default)
				return value == DefaultableBoolean.True;
			UltraListView control = this.column.Control;
			return control == null || controlValue(control);
		}
	}
}
