namespace Infragistics.Win.UltraWinListView
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	using Infragistics.Shared;
	using System.Security.Permissions;

	#region ItemEventArgs Class

	/// <summary>
	/// A base class for item events.  
	/// </summary>
    public abstract class ItemEventArgs : System.EventArgs
    {
        UltraListViewItem item;
        public ItemEventArgs(UltraListViewItem item)
        {
            this.item = item;
        }

        /// <summary>
        /// Returns the item on which the event occurred.
        /// </summary>
        public UltraListViewItem Item
        {
            get { return this.item; }
        }
    }

	#endregion // ItemEventArgs Class

	#region CancelableItemEventArgs Class

    public abstract class CancelableItemEventArgs : System.ComponentModel.CancelEventArgs
    {
        UltraListViewItem item;
        public CancelableItemEventArgs(UltraListViewItem item)
        {
            this.item = item;
        }

        public UltraListViewItem Item
        {
            get { return this.item; }
        }
    }
	#endregion // CancelableItemEventArgs Class

	#region ItemActivatingEventArgs Class

	/// <summary>
	/// Provides data for the ItemActivating event.
	/// </summary>
    public class ItemActivatingEventArgs : CancelableItemEventArgs
    {
        public ItemActivatingEventArgs(UltraListViewItem item)
            : base(item)
        {
        }
    }

	#endregion // ItemActivatingEventArgs Class

	#region ItemActivatedEventArgs Class

	/// <summary>
	/// Provides data for the ItemActivated event.
	/// </summary>
	public class ItemActivatedEventArgs : ItemEventArgs
	{
        public ItemActivatedEventArgs(UltraListViewItem item)
            : base(item)
        {
        }
    }

	#endregion // ItemActivatedEventArgs Class

	#region ItemCheckStateChangingEventArgs Class

	/// <summary>
	/// Provides data for the ItemCheckStateChanging event.
	/// </summary>
	/// <seealso cref="UltraListView.ItemCheckStateChanging"/>
	/// <seealso cref="ItemCheckStateChangedEventArgs"/>
    public class ItemCheckStateChangingEventArgs : CancelableItemEventArgs
	{
		private CheckState newValue;

        /// <summary>
        /// NewValue may be changed by the handler; the caller reads it back to decide the state
        /// actually applied.
        /// </summary>
        public ItemCheckStateChangingEventArgs(UltraListViewItem item, CheckState newValue)
            : base(item)
        {
			this.newValue = newValue;
        }

		/// <summary>
		/// Returns or sets the new value of the item's CheckState when the ItemCheckStateChanging event is fired.
		/// </summary>
		public CheckState NewValue { get { return this.newValue; } set { this.newValue = value; } }
    }

	#endregion // ItemCheckStateChangingEventArgs Class

	#region ItemCheckStateChangedEventArgs Class

	/// <summary>
	/// Provides data for the ItemCheckStateChanged event.
	/// </summary>
	/// <seealso cref="UltraListView.ItemCheckStateChanged"/>
	/// <seealso cref="ItemCheckStateChangingEventArgs"/>
    public class ItemCheckStateChangedEventArgs : ItemEventArgs
	{
        public ItemCheckStateChangedEventArgs( UltraListViewItem item )
			: base( item )
        {
        }
	}

	#endregion // ItemCheckStateChangedEventArgs Class

	#region ItemSelectionChangedEventArgs Class

	/// <summary>
	/// Provides data for the ItemSelectionChanged event.
	/// </summary>
	/// <seealso cref="UltraListView.ItemSelectionChanging"/>
	/// <seealso cref="ItemSelectionChangedEventArgs"/>
	public class ItemSelectionChangedEventArgs : System.EventArgs
	{
		private UltraListView listView;

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemSelectionChangedEventArgs"/> class.
		/// </summary>
		/// <param name="listView">List view whose selection changed.</param>
		public ItemSelectionChangedEventArgs( UltraListView listView )
		{
			if ( listView == null )
				throw new ArgumentNullException( "listView" );

			this.listView = listView;
		}

        /// <summary>
        /// Gets the selected items.
        /// </summary>
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			get
			{
				return this.listView.SelectedItems;
			}
		}
	}

	#endregion // ItemSelectionChangedEventArgs Class

	#region ItemSelectionChangingEventArgs Class

	/// <summary>
	/// Provides data for the ItemSelectionChanging event.  
	/// </summary>
	/// <seealso cref="UltraListView.ItemSelectionChanging"/>
	/// <seealso cref="ItemSelectionChangedEventArgs"/>
    public class ItemSelectionChangingEventArgs : System.ComponentModel.CancelEventArgs
	{
		// Pass in a cloned copy of the selected items collection. This way if the app is 
		// canceling the event or changing the selection, we don't have to rollback the
		// changes.
		//
		private UltraListViewSelectedItemsCollection selectedItems;

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemSelectionChangingEventArgs"/> class.
		/// </summary>
		/// <param name="selectedItems">The selected items collection.</param>
        internal ItemSelectionChangingEventArgs(UltraListViewSelectedItemsCollection selectedItems)
		{
			if ( selectedItems == null )
				throw new ArgumentNullException( "selectedItems" );

            // Only the control's own collection is copied; a collection already separate from the
            // control is used as is, without a copy.
            if (selectedItems.IsMainControlInstance)
            {
                this.selectedItems = new UltraListViewSelectedItemsCollection(selectedItems.ListView, false);
                this.selectedItems.InitializeFrom(selectedItems);
            }
            else
                this.selectedItems = selectedItems;
		}

        /// <summary>
        /// Gets the selected items.
        /// </summary>
		public UltraListViewSelectedItemsCollection SelectedItems
		{
			get
			{
				return this.selectedItems;
			}
		}
	}

	#endregion // ItemSelectionChangingEventArgs Class

	#region ItemDoubleClickEventArgs Class

	/// <summary>
	/// Provides data for the ItemDoubleClick event.  
	/// </summary>
    public class ItemDoubleClickEventArgs : ItemEventArgs
	{
        public ItemDoubleClickEventArgs(UltraListViewItem item)
            : base(item)
        {
        }
	}

	#endregion // ItemDoubleClickEventArgs Class

	#region ItemEnteringEditModeEventArgs Class

	/// <summary>
	/// Provides data for the ItemEnteringEditMode event. 
	/// </summary>
	/// <seealso cref="UltraListView.ItemEnteringEditMode"/>
	/// <seealso cref="ItemEnteredEditModeEventArgs"/>
    public class ItemEnteringEditModeEventArgs : CancelableItemEventArgs
	{
        public ItemEnteringEditModeEventArgs(UltraListViewItem item)
            : base(item)
        {
        }
	}

	#endregion // ItemEnteringEditModeEventArgs Class

	#region ItemEnteredEditModeEventArgs Class

	/// <summary>
	/// Provides data for the ItemEnteredEditMode event.  
	/// </summary>
	/// <seealso cref="UltraListView.ItemEnteredEditMode"/>
	/// <seealso cref="UltraListView.ItemEnteringEditMode"/>
	/// <seealso cref="ItemEnteringEditModeEventArgs"/>
    public class ItemEnteredEditModeEventArgs : ItemEventArgs
    {
        public ItemEnteredEditModeEventArgs(UltraListViewItem item)
            : base(item)
        {
        }
    }

	#endregion // ItemEnteredEditModeEventArgs Class

	#region ItemExitingEditModeEventArgs Class

	/// <summary>
	/// Provides data for the ItemExitingEditMode event.  
	/// </summary>
	/// <seealso cref="UltraListView.ItemExitedEditMode"/>
    public class ItemExitingEditModeEventArgs : CancelableItemEventArgs
	{
		/// <summary>
		/// Defaults to true; the exit handler copies the editor's value in before firing.
		/// </summary>
		private bool applyChanges = true;

        public ItemExitingEditModeEventArgs(UltraListViewItem item)
            : base(item)
        {
		}

		public bool ApplyChanges
		{
			get
			{
				return this.applyChanges;
			}
			set
			{
				this.applyChanges = value;
			}
		}

		/// <summary>
		/// Returns the control's resolved item editor, which may differ from the editor raising the
		/// exit; null when the item has no control.
		/// </summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
                UltraListView control = this.Item.Control;
                return control != null ? control.ItemSettingsResolved.Editor : null;
			}
		}
	}

	#endregion // ItemExitingEditModeEventArgs Class

	#region ItemExitedEditModeEventArgs Class

	/// <summary>
	/// Provides data for the ItemExitedEditMode event.  
	/// </summary>
	/// <seealso cref="UltraListView.ItemExitedEditMode"/>
	/// <seealso cref="UltraListView.ItemExitingEditMode"/>
	/// <seealso cref="ItemExitingEditModeEventArgs"/>
    public class ItemExitedEditModeEventArgs : ItemEventArgs
	{
        public ItemExitedEditModeEventArgs(UltraListViewItem item)
            : base(item)
        {
        }
	}

	#endregion // ItemExitedEditModeEventArgs Class		

	#region ToolTipDisplayingEventArgs Class

	/// <summary>
	/// Provides data for the ToolTipDisplaying event.  
	/// </summary>
	/// <seealso cref="UltraListView.ToolTipDisplaying"/>
    public class ToolTipDisplayingEventArgs : CancelableItemEventArgs
    {
        private UltraListViewSubItemColumn subItemColumn;
        /// <summary>
        /// A null tooltip text is stored as given but read back as an empty string.
        /// </summary>
        private string toolTipText = string.Empty;
        private Point location = Point.Empty;

        public ToolTipDisplayingEventArgs(UltraListViewItem item, string toolTipText, UltraListViewSubItemColumn subItemColumn, Point location)
            : base(item)
        {
            this.toolTipText = toolTipText;
            this.subItemColumn = subItemColumn;
            this.location = location;
        }

        /// <summary>
        /// Returns or sets the text that will appear in the tooltip.
        /// </summary>
        /// <seealso cref="UltraListView.ToolTipDisplaying"/>
        public string ToolTipText
        {
            get 
            {
                if (this.toolTipText == null)
                {
                    return string.Empty;
                }
                return this.toolTipText;
            }
            set { this.toolTipText = value; }
        }

		/// <summary>
		/// Gets the subitem on which the tooltip will appear.
		/// </summary>
		/// <remarks>
		/// <p class="body">All <see cref="UltraListView"/> subitems inherit from the <see cref="UltraListViewSubItem"/> class.</p>
		/// </remarks>
		public UltraListViewSubItem SubItem
		{
			get
			{
                // A null column means the tooltip belongs to the main item, so SubItem is null and
                // IsToolTipForSubItem is false.
                if (null != this.subItemColumn)
                {
                    return (UltraListViewSubItem)this.Item.SubItems[this.subItemColumn];
                }

                return null;
			}
		}

		/// <summary>
		/// Returns whether the tooltip is for a subitem or the main item.
		/// </summary>
		/// <remarks>
		/// <p class="body">If <b>IsToolTipForSubItem</b> is <b>true</b>, use the <see cref="SubItem"/> property to access the subitem, otherwise use the <see cref="CancelableItemEventArgs.Item"/> property.</p>
		/// </remarks>
		public bool IsToolTipForSubItem
		{
            get { return null != this.subItemColumn; }
		} 

        public Point Location
        {
            get { return location; }
            set { location = value; }
        }
	}

	#endregion // ToolTipDisplayingEventArgs Class
}
