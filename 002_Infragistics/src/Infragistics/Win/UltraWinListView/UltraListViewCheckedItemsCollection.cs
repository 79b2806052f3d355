using System;
using Infragistics.Shared;
using INF = Infragistics;
using SYS = System;
using SYSCOL = System.Collections;
using SYSCOLGen = System.Collections.Generic;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// A collection of items that are checked.
	/// </summary>
    public class UltraListViewCheckedItemsCollection : UltraListViewStateSpecificItemsCollectionBase
    {
		/// <summary>
		/// Created by the list view; it feeds the base the list view whose items are scanned.
		/// </summary>
		internal UltraListViewCheckedItemsCollection(UltraListView listView)
			: base( listView )
		{
		}

		/// <summary>
		/// Overridden. Updates the contents of the collection.
		/// Override in derived classes to get/set data.
		/// </summary>
		protected internal override void VerifyCollection()
		{
			// Rebuilds only when marked dirty, so repeated reads between changes reuse the cached
			// list.
			if ( this.IsDirty )
			{
				// The flag is cleared before the rebuild, so work done during the rebuild that
				// marks the collection dirty again triggers another rebuild on the next verify.
				this.IsDirty = false;

				UltraListViewItemsCollection items = this.ListView.Items;
				int itemsCount = items.Count;

				// The list is refilled from scratch in item order. Stale entries are never patched
				// in place.
				this.List.Clear();

				// populate the list
				//
				for ( int i = 0; i < itemsCount; i++ )
				{
					// Only CheckState.Checked counts. Indeterminate and Unchecked items are left
					// out.
					UltraListViewItem item = items[i];
					CheckState cs = item.CheckState;

					// add only the items that are checked
					//
					if ( cs == CheckState.Checked )
						this.List.Add( item );
				}
			}
		}

		/// <summary>
		/// Sets the check state for the specified items.
		/// </summary>
		/// <param name="items">The items <see cref="UltraListViewItemsCollection"/>.</param>
		/// <param name="checkState">Then new check state to set.</param>
		public void SetCheckState( UltraListViewItem[] items, CheckState checkState )
		{
			// A null array is rejected. An empty array changes nothing but still raises the change
			// notification.
			if ( null == items )
				throw new ArgumentNullException( "items" );

			UltraListView listView = this.ListView;
			UltraListViewItemsCollection listViewItems = listView.Items;

			// verify each item
			//
			for( int i = 0; i < items.Length; i++ )
			{
				UltraListViewItem item = items[i];

				// A null element is treated like an item from another collection and raises the
				// same exception.
				UltraListViewItemsCollection itemItemsCollection = item == null ? null : item.ItemsCollection;

				// Only items owned by this list view's Items collection are accepted.
				if ( null == itemItemsCollection ||
					 itemItemsCollection != listViewItems )
					throw new Exception( ResourceStrings.GetString( "UltraListViewCheckedItemsCollection_Exception_SetCheckState" ) );

				// Each item is updated before the next one is validated.
				item.SetCheckState( checkState, false );
			}

			// Notify the ListView that the checkstate of the items in the
			// listview has changed.
			listView.NotifyCheckStateChanged( );
		}
	}
}
