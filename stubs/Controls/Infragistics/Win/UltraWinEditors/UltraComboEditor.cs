// Stand-in for the absent part of the controls library: the combo editor.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A drop-down list of <see cref="ValueListItem"/>s shown by a plain ComboBox.
	/// <see cref="Value"/> is the data value of the selected item, or the typed text when no
	/// item is selected.
	/// </summary>
	public class UltraComboEditor : Control, System.ComponentModel.ISupportInitialize
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private readonly ComboBox comboBox = new ComboBox();
		private object value;
		private bool updating;

		public UltraComboEditor()
		{
			this.comboBox.Dock = DockStyle.Fill;
			this.comboBox.SelectedIndexChanged += this.OnComboSelectedIndexChanged;
			this.comboBox.TextChanged += this.OnComboTextChanged;
			this.Controls.Add(this.comboBox);
			this.Height = this.comboBox.Height;
			this.items.Changed += this.OnItemsChanged;
		}

		public ValueListItemsCollection Items
		{
			get { return this.items; }
		}

		/// <summary>
		/// The data value of the selected item. Setting a value that an item holds selects that
		/// item; any other value is shown as text.
		/// </summary>
		public object Value
		{
			get { return this.value; }
			set
			{
				this.SetValue(value);
				this.updating = true;
				ValueListItem item = this.items.FindByDataValue(value);
				if (item != null)
				{
					this.comboBox.SelectedIndex = this.IndexOfItem(item);
				}
				else
				{
					this.comboBox.SelectedIndex = -1;
					this.comboBox.Text = value == null ? string.Empty : value.ToString();
				}
				this.updating = false;
			}
		}

		/// <summary>Raised when the user or the code selects another item.</summary>
		public event EventHandler SelectionChanged;

		/// <summary>The index of the selected item (-1 when none).</summary>
		public int SelectedIndex
		{
			get { return this.comboBox.SelectedIndex; }
			set { this.comboBox.SelectedIndex = value; }
		}

		/// <summary>The selected item (null when none).</summary>
		public ValueListItem SelectedItem
		{
			get { return this.comboBox.SelectedIndex < 0 ? null : this.items[this.comboBox.SelectedIndex]; }
		}

		/// <summary>Whether the user can type a text or only pick an item.</summary>
		public DropDownStyle DropDownStyle
		{
			get { return this.comboBox.DropDownStyle == ComboBoxStyle.DropDownList ? DropDownStyle.DropDownList : DropDownStyle.DropDown; }
			set { this.comboBox.DropDownStyle = value == DropDownStyle.DropDownList ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown; }
		}

		/// <summary>The handle for resizing the drop-down (kept; the plain drop-down has none).</summary>
		public DropDownResizeHandleStyle DropDownResizeHandleStyle { get; set; }

		/// <summary>Whether the editor always shows its edit box (it always does).</summary>
		public bool AlwaysInEditMode { get; set; }

		public override string Text
		{
			get { return this.comboBox.Text; }
			set { this.Value = value; }
		}

		private int IndexOfItem(ValueListItem item)
		{
			for (int i = 0; i < this.items.Count; i++)
			{
				if (object.ReferenceEquals(this.items[i], item))
					return i;
			}
			return -1;
		}

		private void SetValue(object newValue)
		{
			this.value = newValue;
		}

		private void OnItemsChanged(object sender, EventArgs e)
		{
			this.updating = true;
			this.comboBox.Items.Clear();
			foreach (ValueListItem item in this.items)
				this.comboBox.Items.Add(item.DisplayText);
			ValueListItem selected = this.items.FindByDataValue(this.value);
			if (selected != null)
				this.comboBox.SelectedIndex = this.IndexOfItem(selected);
			this.updating = false;
		}

		private void OnComboSelectedIndexChanged(object sender, EventArgs e)
		{
			EventHandler handler = this.SelectionChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
			if (this.updating || this.comboBox.SelectedIndex < 0)
				return;
			this.SetValue(this.items[this.comboBox.SelectedIndex].DataValue);
		}

		private void OnComboTextChanged(object sender, EventArgs e)
		{
			if (this.updating || this.comboBox.SelectedIndex >= 0)
				return;
			this.SetValue(this.comboBox.Text);
		}

		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
		}
	}
}
