// Stand-in for the absent part of the controls library: a list of data values with display texts.
namespace Infragistics.Win
{
	/// <summary>
	/// A list of <see cref="ValueListItem"/>s that maps data values to the texts shown for them.
	/// </summary>
	public class ValueList : Infragistics.Shared.SubObjectBase, IValueList
	{
		// The control's appearances that the list's appearances are shared with.
		private AppearancesCollection appearances;

		public ValueList()
		{
		}

		/// <summary>Makes a list with the identifier a designer gives it (the stand-in does not use it).</summary>
		public ValueList(int id)
		{
		}

		/// <summary>The least width of the drop-down list (0: the width of the owner).</summary>
		public int DropDownListMinWidth { get; set; }

		/// <summary>Hands the list the control's appearances collection.</summary>
		public void InitAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		private readonly ValueListItemsCollection valueListItems = new ValueListItemsCollection();
		private ValueListItem selectedItem;

		public ValueListItemsCollection ValueListItems
		{
			get { return this.valueListItems; }
		}

		/// <summary>
		/// The selected item. Setting a data value (not an item) selects the first item holding
		/// that value, or nothing when no item holds it.
		/// </summary>
		public object SelectedItem
		{
			get { return this.selectedItem; }
			set
			{
				ValueListItem item = value as ValueListItem;
				if (item == null && value != null)
					item = this.valueListItems.FindByDataValue(value);
				this.selectedItem = item;
			}
		}
	}
}
