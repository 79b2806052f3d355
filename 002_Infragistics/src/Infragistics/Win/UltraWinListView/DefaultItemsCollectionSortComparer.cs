using System;
using System.Collections;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// Compares items by the value they show in the sort column of the list view.
	/// </summary>
	internal class DefaultItemsCollectionSortComparer : IComparer
	{
		/// <summary>
		/// Compares items by the value they show in the list view's sort column, honouring that
		/// column's direction.
		/// </summary>
		private UltraListView				listView;
		private UltraListViewColumnBase		sortColumn;

		internal DefaultItemsCollectionSortComparer( UltraListView listView )
		{
			this.listView = listView;
			// The sort column is captured once, so a comparer must be created after the sort
			// column is set. Later changes are not seen.
			this.sortColumn = listView.SortColumn;
		}

		int IComparer.Compare( object x, object y )
		{
			int result = 0;
			// A comparer assigned to the column replaces the built-in comparison, but its result
			// is still negated for a descending sort below.
			IComparer columnComparer = this.sortColumn.SortComparer;

			if ( null != columnComparer )
			{
				// a comparer assigned to the column takes precedence
				//
				result = columnComparer.Compare( x, y );
			}
			else
			{
				UltraListViewItem itemX = x as UltraListViewItem;
				UltraListViewItem itemY = y as UltraListViewItem;

				// Equal references, including two nulls, compare as equal. A single null sorts
				// before any item.
				if ( (object)itemX == (object)itemY )
					return 0;

				if ( null == itemX )
					return -1;

				if ( null == itemY )
					return 1;

				UltraListViewSubItemColumn subItemColumn = this.sortColumn as UltraListViewSubItemColumn;
				EmbeddableEditorBase editor = this.sortColumn.SettingsResolved.Editor;
				EmbeddableEditorOwnerBase owner = null;

				// The main column reads the item's Value through the item settings' editor owner.
				// A subitem column reads the subitem value through its own owner.
				if ( null == subItemColumn )
					owner = this.listView.ItemSettings.EditorOwner;
				else
					owner = subItemColumn.EditorOwner;

				object valueX = null == subItemColumn ? itemX.Value : itemX.GetSubItemValue( subItemColumn );
				object valueY = null == subItemColumn ? itemY.Value : itemY.GetSubItemValue( subItemColumn );

				// compare by text when the editor doesn't compare by value or
				// when the values are of different types
				//
				bool comparesByValue = editor.ComparesByValue( owner, itemX );

				// Mixed value types fall back to text. For example, 5 and "5" are both compared as
				// the editor's display text.
				if ( !comparesByValue ||
					 ( null != valueX && null != valueY && valueX.GetType( ) != valueY.GetType( ) ) )
				{
					valueX = editor.DataValueToText( valueX, owner, itemX );
					valueY = editor.DataValueToText( valueY, owner, itemY );
				}

				// valueX may still be null here, or not comparable, so the shared default
				// comparison handles those cases.
				if ( valueX is IComparable )
					result = ( (IComparable)valueX ).CompareTo( valueY );
				else
					result = UltraListViewItemsCollection.DefaultCompare( valueX, valueY );
			}

			// Any direction other than Descending keeps ascending order. For example, a result of
			// 1 becomes -1 when descending.
			result = result * ( this.sortColumn.Sorting != Sorting.Descending ? 1 : -1 );

			return result;
		}
	}
}
