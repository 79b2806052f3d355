// Stand-in for the absent part of the controls library: the option-set editor.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A set of options of which one is checked, shown as radio buttons, one per item.
	/// <see cref="CheckedIndex"/> is -1 when none is checked.
	/// </summary>
	public class UltraOptionSet : Panel
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();
		private int checkedIndex = -1;
		private bool updating;

		public UltraOptionSet()
		{
			this.items.Changed += this.OnItemsChanged;
		}

		public ValueListItemsCollection Items
		{
			get { return this.items; }
		}

		/// <summary>
		/// The index of the checked option; -1 for none. A value outside the items is stored
		/// while the set has no items yet, and checks nothing.
		/// </summary>
		public int CheckedIndex
		{
			get { return this.checkedIndex; }
			set
			{
				if (value < -1 || (this.items.Count > 0 && value >= this.items.Count))
					throw new ArgumentOutOfRangeException("value");
				if (this.checkedIndex == value)
					return;
				this.checkedIndex = value;
				this.SyncButtons();
			}
		}

		private void OnItemsChanged(object sender, EventArgs e)
		{
			this.Controls.Clear();
			int y = 0;
			for (int i = 0; i < this.items.Count; i++)
			{
				RadioButton button = new RadioButton();
				button.Text = this.items[i].DisplayText;
				button.Tag = i;
				button.AutoSize = true;
				button.Location = new System.Drawing.Point(0, y);
				button.CheckedChanged += this.OnButtonCheckedChanged;
				this.Controls.Add(button);
				y += button.Height;
			}
			if (this.checkedIndex >= this.items.Count)
				this.checkedIndex = -1;
			this.SyncButtons();
		}

		private void SyncButtons()
		{
			this.updating = true;
			foreach (Control control in this.Controls)
			{
				RadioButton button = control as RadioButton;
				if (button != null)
					button.Checked = (int)button.Tag == this.checkedIndex;
			}
			this.updating = false;
		}

		private void OnButtonCheckedChanged(object sender, EventArgs e)
		{
			RadioButton button = (RadioButton)sender;
			if (!this.updating && button.Checked)
				this.CheckedIndex = (int)button.Tag;
		}
	}
}
