#region Using directives

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Win.AppStyling;

#endregion // Using directives

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>
	/// The base class for an item in an <see cref="UltraListView"/>.
	/// </summary>
	/// <remarks>
	/// <para class="body">In the Details view a ListViewItem represents a single row. In the Icon and SmallIcon views a ListViewItem represents a single icon. In the List view, a ListViewItem represents a columnar icon. In the spreadsheet view a ListViewItem represents a single item within the ViewableArea.</para>
	/// <para class="body">To change how an item is displayed, modify the Appearance object that is accessed via the Appearance property.</para>
	/// <para class="body">To determine whether an item is visible, check its Visible property. By default, an item is visible.</para>
	/// </remarks>
	/// <seealso cref="UltraListView"/>
	/// <seealso cref="UltraListViewItemsCollection"/>
	/// <seealso cref="UltraListViewSubItemColumn"/>
	/// <seealso cref="UltraListViewSubItemColumnsCollection"/>
	/// <seealso cref="UltraListViewSubItem"/>
	/// <seealso cref="UltraListViewSubItemsCollection"/>
	[TypeConverter(typeof(UltraListViewItem.UltraListViewItemTypeConverter))]
	[Serializable()]
	public class UltraListViewItem :
		UltraListViewItemBase,
		ISerializable,
		IDeserializationCallback,
		ISelectableItem,
		ICloneable
	{
		#region Private Vars

		internal static readonly  CheckState  defaultCheckState     = CheckState.Unchecked;
		internal static readonly  bool        defaultEnabled        = true;
		private                   const bool  defaultVisible        = true;
		private                   CheckState  checkState            = UltraListViewItem.defaultCheckState;
		private                   UltraListViewItemsCollection parentCollection;
		private                   UltraListViewSubItemsCollection subItems;
		private                   UltraListViewGroup  group;
		private                   bool                enabled           = UltraListViewItem.defaultEnabled;
		private                   DefaultableBoolean  hotTracking       = DefaultableBoolean.Default;
		private                   bool                visible           = UltraListViewItem.defaultVisible;

		private int visibleIndex = -1, visibleIndexInGroup = -1;

		private UltraListViewSubItem[] deSerializedSubItems;

		private bool isMeasuring;

		private int cachedIndex;

		private AccessibleObject accessibilityObject;
		private AccessibleObject editorAccessibilityObject;

        // Start dimensions from the item's text appearance
        private Size textSizeIconic = Size.Empty;
        private Size textSizeList   = Size.Empty;		

		internal UltraListViewItemVersionNumbers versionNumbers = new UltraListViewItemVersionNumbers();
		
        #endregion Private Vars

		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="UltraListViewItem"/>.
		/// </summary>
		public UltraListViewItem()
		{
		}


		/// <summary>
		/// Initializes a new <see cref="UltraListViewItem"/> with the specified key value.
		/// </summary>
		/// <param name="key">The key for the item</param>
		/// <remarks>
		/// <p class="body">Each <see cref="UltraListViewItem"/>, task, and subitem within a list can have a unique key and can be accessed by its key. This is helpful when searching for an item or items that match specific criteria. </p>
		/// </remarks>
        /// <seealso cref="UltraListViewItem.Key"/>
		public UltraListViewItem(string key) 
			: base( key )
		{
		}

        internal UltraListViewItem( UltraListViewItemsCollection parentCollection, string key)
            : base( key )
        {
            this.parentCollection = parentCollection;
        }

        internal UltraListViewItem( UltraListViewItemsCollection parentCollection, string key, object value )
            : base( key )
        {
            this.parentCollection = parentCollection;
            this.itemValue = value;
        }


		/// <summary>
		/// Initializes a new <see cref="UltraListViewItem"/> with the given initializers. 
		/// </summary>
		/// <param name="itemValue">Initial value for the item</param>
		/// <param name="subItems">Initial subitem values.</param>
		/// <param name="tag">Initial tag value for the item.</param>
		/// <remarks>
		/// <p class="note">During serialization this constructor is called to create and initialize the item with the saved values.</p>
		/// </remarks>
		/// <seealso cref="UltraListViewItem.Value"/>
        /// <seealso cref="UltraListViewItem.SubItems"/>
        /// <seealso cref="UltraListViewItem.Tag"/>
		[EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public UltraListViewItem(object itemValue, UltraListViewSubItem[] subItems, object tag)
        {
            this.Initialize(itemValue, subItems, tag);
        }

        /// <summary>
        /// Initializes a new <see cref="UltraListViewItem"/> with the given initializers. 
        /// </summary>
        /// <param name="itemValue">Initial value for the item</param>
        /// <param name="subItemValues">
        /// Initial subitem values. Each element in this array will initialize a subitem.
        /// </param>
        /// <seealso cref="UltraListViewItem.Value"/>
        /// <seealso cref="UltraListViewItem.SubItems"/>
        public UltraListViewItem(object itemValue, object[] subItemValues)
        {
			// A null array leaves the item with no pending subitems; an empty array yields an
			// empty pending list, which InitializeSubItems skips.
			UltraListViewSubItem[] subItems = null != subItemValues ? new UltraListViewSubItem[subItemValues.Length] : null;
			if (null != subItems)
			{
				for (int i = 0; i < subItems.Length; i++)
				{
					UltraListViewSubItem listViewSubItem = subItems[i] = new UltraListViewSubItem();
					listViewSubItem.Value = subItemValues[i];
				}
			}
            this.Initialize(itemValue, subItems, null);
        }

        /// <summary>
        /// Initializes a new <see cref="UltraListViewItem"/> with the given initializers. 
        /// </summary>
        /// <param name="itemValue">Initial value for the item</param>
        /// <param name="subItems">Initial subitem values.</param>
        /// <seealso cref="UltraListViewItem.Value"/>
        /// <seealso cref="UltraListViewItem.SubItems"/>
        public UltraListViewItem(object itemValue, UltraListViewSubItem[] subItems)
        {
            this.Initialize(itemValue, subItems, null);
        }

		/// <summary>
		/// Subitems are held here until the item joins a control, because a subitem needs a column
		/// and columns exist only on the control. InitializeSubItems pairs them with columns later.
		/// </summary>
		private void Initialize(object itemValue, UltraListViewSubItem[] subItems, object tagValue)
		{
			this.itemValue = itemValue;
			this.deSerializedSubItems = subItems;
			this.tagValue = tagValue;
		}

		#endregion // Constructors

		#region Properties

		#region CheckState

		/// <summary>
		/// Returns or sets whether the check box associated with the item is checked.
		/// </summary>
		/// <value>
		/// <para class="body"><b>CheckState</b> determines the current check state for the item's associated check box. TheCheckBoxes type of <see cref="UltraListView"/> determines the types of values for this property and whether it can be changed by the user. Until you choose the TriStateCheckBoxes type, the only valid values are Checked and Unchecked.</para>
		/// <para class="body">You cannot set the check state unless the type of the containing <b>UltraListView</b> is CheckBoxes or TriStateCheckBoxes.</para>
		/// <para class="body">You can determine whether an item is checked by accessing the item's CheckState property or by accessing the CheckedItems collection. Once you have established that an item is checked, you can access details about the item from the CheckedItems collection.</para>
		/// </value>
		/// <seealso cref="UltraListView.CheckedItems"/>
		/// <seealso cref="UltraListViewItemsCollection.CheckedItems"/>
		/// <seealso cref="UltraListView.CheckBoxes"/>
		[LocalizedDescriptionAttribute3("UltraListViewItem_P_CheckState")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public CheckState CheckState
		{
			get
			{
				return this.checkState;
			}
			set
			{
				this.SetCheckState( value, true );
			}
		}

		/// <summary>
		/// Returns true if the CheckState property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeCheckState()
		{
			return (this.checkState != UltraListViewItem.defaultCheckState);
		}

		/// <summary>
		/// Resets the CheckState property back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckState()
		{
			ResetCheckState( true, true );
		}

        internal void ResetCheckState( bool notify, bool fireEvents )
        {
            SetCheckState( UltraListViewItem.defaultCheckState, notify, fireEvents );
        }

		internal bool SetCheckState( CheckState newValue, bool notify )
		{
			return this.SetCheckState( newValue, notify, true );
		}

		/// <summary>
		/// Sets the check state for the item.
		/// </summary>
		internal bool SetCheckState( CheckState newValue, bool notify, bool fireEvents )
		{
			// With no owning control the value is stored directly and no events are raised; with a
			// control the changing event may cancel or replace the value.
			bool changed = false;
			CheckState oldValue = this.CheckState;
			if ( newValue != oldValue )
			{
				UltraListView listView = this.Control;

				// If the item belongs to a control, then fire BeforeCheck and AfterCheck events.
				//
				if ( listView != null )
				{
                    ItemCheckStateChangingEventArgs e = new ItemCheckStateChangingEventArgs( this, newValue );

                    if ( fireEvents )
                        listView.EventManager.FireEvent( UltraListViewEventIds.ItemCheckStateChanging, e );

                    if ( !e.Cancel )
                    {
                        // A handler may substitute a different NewValue, so the change is measured
                        // against the original value rather than the requested one. If a handler
                        // sets it back to the old value, nothing is stored and no changed event
                        // fires.
                        changed = e.NewValue != oldValue;

                        if ( changed )
                        {
                            this.checkState = e.NewValue;
                            // The checked items list is rebuilt lazily, so it must be marked stale
                            // on every stored change or it would report the old membership.
                            listView.CheckedItems.IsDirty = true;

                            if ( fireEvents )
                            {
                                ItemCheckStateChangedEventArgs e2 = new ItemCheckStateChangedEventArgs( this );
                                listView.EventManager.FireEvent( UltraListViewEventIds.ItemCheckStateChanged, e2 );
                            }
                        }
                    }
                    else
                    {
                        changed = false;
                    }
				}
				else
				{
					changed = true;
					this.checkState = newValue;
				}
			}
			// Notification is sent only for a real change, whichever path stored it.
			if ( notify && changed )
				this.NotifyPropChange( PropertyIds.CheckState );

			return changed;
		}
		
		#endregion // CheckState

		#region Control

		/// <summary>
		/// Returns the containing <see cref="UltraListView"/>.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> A ListViewItem that has been removed from the UltraListViewItemsCollection returns null.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override UltraListView Control
		{
			get
			{
				return null == this.parentCollection ? null : this.parentCollection.Control;
			}
		}

		#endregion // Control

        #region Enabled

		/// <summary>
		/// Returns or sets the whether the item is enabled.
		/// </summary>
		/// <value>If an item is disabled (Enabled property is false), it does not respond to end-user actions.</value>
		[LocalizedDescriptionAttribute3("UltraListViewItem_P_Enabled")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Returns true if the Enabled property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeEnabled()
		{
			return (this.enabled != UltraListViewItem.defaultEnabled);
		}

		/// <summary>
		/// Resets the Enabled property back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetEnabled()
		{
			this.Enabled = UltraListViewItem.defaultEnabled;
		}
		
		#endregion // Enabled

		#region Group

		/// <summary>
		/// Returns or sets the group to which the item is assigned.
		/// </summary>
		/// <value>If this property is null (Nothing in Visual Basic), the item is not part of any <see cref="Infragistics.Win.UltraWinListView.UltraListViewGroup">UltraListViewGroup</see>."</value>
		/// <remarks>
		/// <p class="body">You can create a group by adding an item to an <see cref="UltraListView"/>'s <see cref="Groups"/> collection. The Groups collection returns an <see cref="Infragistics.Win.UltraWinListView.UltraListViewGroup">UltraListViewGroup</see> object. This object in turn has an <see cref="Infragistics.Win.UltraWinListView.UltraListViewGroupItemsCollection.Add">Add</see> method that lets you add new items directly to the group.</p>
		/// <p class="body">You may want to create groups of items even if you do not display the items in groups. For example, you might want to set properties or invoke methods on a group of items, but not on all items in the <see cref="UltraListView"/></p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewGroup.Items"/>
		/// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewGroup.Add"/>
		/// <seealso cref="Infragistics.Win.UltraWinListView.UltraListViewGroup"/>
		[LocalizedDescriptionAttribute3("UltraListViewItem_P_Group")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public UltraListViewGroup Group
		{
			get
			{
				// Remove a stale reference.
				//
				if ( null != this.group && null == this.group.Control )
					this.group = null;

				return this.group;
			}
			set
			{
				if ( value != this.group )
				{
					if ( null != value )
					{
						// An item and group can only be linked while both belong to a control, so
						// the assignment throws instead of storing a dangling link.
						if ( null == this.Control )
							throw new Exception( ResourceStrings.GetString("LER_Exception_CannotAssignGroupWithNoItemsCollection") );

						if ( null == value.Control )
							throw new Exception( ResourceStrings.GetString("LER_Exception_CannotAssignGroupWithNoGroupsCollection") );
					}

					if ( null != this.group )
					{
						// Both the old and the new group cache their item lists, so each must be
						// dirtied or it would keep listing or missing this item.
						this.group.DirtyItemsCollectionVersionNumber();
					}

					this.group = value;

					if ( null != this.group )
					{
						this.group.DirtyItemsCollectionVersionNumber();
					}

					this.NotifyPropChange( PropertyIds.Group );
				}
			}
		}

        /// <summary>
        /// Returns true if the Group property should be serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeGroup()
        {
            return this.group != null;
        }

        /// <summary>
        /// Resets the Group property back to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetGroup()
        {
            this.Group = null;
        }
		
		#endregion // Group

        #region HotTracking

		/// <summary>
		/// Determines whether the item will be highlighted as the mouse moves over it.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the HotTracking property is true, items are highlighted when the pointer moves over the items.</p>
		/// <p class="note"><b>Note:</b> If the HotTracking property is true, you can still set the <see cref="UltraListView.ActiveItem"/> property at design time. However, at runtime, when the HotTracking property of an item is true, setting the ActiveItem property has no effect unless the mouse is over the item.</p>
		/// <p class="body">To change the formatting of an item when the mouse is over it, set the <see cref="Infragistics.Win.UltraWinListView.UltraListViewItem.HotTracking"/> property to true. Then set the <see cref="UltraListViewAppearance.HotTrackingAppearance"/> property of the <see cref="Infragistics.Win.UltraWinListView.UltraListViewItem.Appearance"/> object to the formatting you want to apply to the item when the mouse is over it.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItem_P_HotTracking")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public DefaultableBoolean HotTracking
		{
			get
			{
				return this.hotTracking;
			}
			set
			{
				if ( value != this.hotTracking )
				{
					this.hotTracking = value;
					this.NotifyPropChange( PropertyIds.HotTracking );
				}
			}
		}

		/// <summary>
		/// Returns true if the HotTracking property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeHotTracking()
		{
			return ( this.hotTracking != DefaultableBoolean.Default );
		}

		/// <summary>
		/// Resets the HotTracking property back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTracking()
		{
			this.HotTracking = DefaultableBoolean.Default;
		}

		#endregion // HotTracking

		#region Index

		/// <summary>
		/// Returns the zero-based index of the item within its <see cref="UltraListViewItemsCollection"/>.
		/// </summary>
		[MergableProperty(false)]
		[LocalizedDescriptionAttribute3("LD_P_UltraListViewItem_Index")]
		[LocalizedCategoryAttribute3("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int Index
		{
			get
			{
				UltraListViewItemsCollection itemsColl = this.parentCollection;
				if ( null == itemsColl )
					return -1;

                // If the collection is dirty, we need to fix it so we don't walk off the
                // end of the collection later.
                //
				itemsColl.VerifySort();

				// A change in the collection's sort version means any cached position may now be
				// wrong, so it is discarded.
				if ( this.versionNumbers.SortedVersion != itemsColl.SortedVersion )
				{
                    this.versionNumbers.SortedVersion = itemsColl.SortedVersion;
					this.cachedIndex = -1;
				}

				// Cache the index so we don't lookup the hashtable every time. 
				// 
				if ( this.cachedIndex >= 0 && this.cachedIndex < itemsColl.Count && itemsColl[this.cachedIndex] == this )
					return this.cachedIndex;

				this.cachedIndex = itemsColl.IndexOf( this );

				return this.cachedIndex;
			}
		}

		#endregion // Index

		#region IsSubItem

		/// <summary>
		/// Returns a boolean value indicating if it an item or a subitem. Overridden by <see cref="UltraListViewSubItem"/>. Returns true for the latter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Breaking change")]
		protected internal override bool IsSubItem
		{
			get
			{
				return false;
			}
		}

		#endregion // IsSubItem

		#region IsHotTracking

		/// <summary>
		/// Returns a boolean value indicating whether the item is hot tracking. 
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> Hot tracking can be globally turned off for the underlying UltraListView by setting the <see cref="UltraListView.HotTracking"/> property to false.</p>
		/// <p class="body">To change the formatting of an item when the mouse is over it, set the <see cref="Infragistics.Win.UltraWinListView.UltraListViewItem.HotTracking"/> property to true. Then set the <see cref="Infragistics.Win.UltraWinListView.UltraListViewAppearance.HotTrackingAppearance"/> property of the <see cref="Infragistics.Win.UltraWinListView.UltraListViewItem.Appearance"/> object to the formatting you want to apply to the item when the mouse is over it.</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsHotTracking
		{
			get
			{
				UltraListView listView = this.Control;

				if ( null == listView )
					return false;

				if ( !listView.ItemSettingsResolved.CanHotTrack( this ) )
					return false;

				UltraListViewItemUIElement itemElement = this.UIElement;

				return null != itemElement ? itemElement.IsHotTracking : false;
			}
		}

		#endregion // IsHotTracking

        #region IsActive

		/// <summary>
		/// Returns a boolean value indicating whether the item is active.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsActive
		{
			get
			{
				return null != this.Control ? this.Control.ActiveItem == this : false;
			}
		}
		#endregion // IsActive

		#region IsInEditMode

		/// <summary>
		/// Returns whether the item is currently in edit mode.
		/// </summary>
		/// <value>True if the item is currently in edit mode; otherwise false.</value>
		/// <remarks>
		/// <p class="body">The <see cref="UltraListViewItem.BeginEdit"/> method puts an item into edit mode.</p>
		/// </remarks>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool IsInEditMode
		{
			get
			{
                if (null == this.Control)
                    return false;

                return this.Control.EmbeddableEditorManager.EditModeItem == this;
			}
		}

		#endregion // IsInEditMode

        #region IsSelected

		/// <summary>
		/// Returns a boolean value indicating whether the item is selected.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool IsSelected
		{
			get
			{
				UltraListView listView = this.Control;
				return null != listView ? listView.SelectedItems.Contains( this ) : false;
			}
		}

		#endregion // IsSelected

		#region ItemsCollection

		/// <summary>
		/// Returns the <see cref="UltraListViewItemsCollection"/> in which this item belongs.
		/// </summary>
		internal UltraListViewItemsCollection ItemsCollection
		{
			get
			{
				return this.parentCollection;
			}
		}

		#endregion // ItemsCollection

		#region ShouldDrawSelected

		/// <summary>
		/// Returns a boolean value indicating whether the item should be drawn as selected. 
		/// </summary>
		internal bool ShouldDrawSelected
		{
			get
			{
				UltraListView listView = this.Control;
				return null != listView && this.IsSelected ? ! listView.ItemSettingsResolved.HideSelection : false;
			}
		}
		
		#endregion // ShouldDrawSelected
		
		#region SubItems

		/// <summary>
		/// Returns the collection of subitems associated with this item. These subitems are represented as columns in the details view.
		/// </summary>
		/// <remarks>
		/// <p class="body">You can use the SubItems property to add subitems to an item.</p>
		/// <p class="body">Use the <see cref="UltraListViewSubItemColumnsCollection"/> to configure the columns that are displayed in details view.</p>
		/// </remarks>
		/// <seealso cref="UltraListViewItemsCollection"/>
		/// <seealso cref="UltraListViewSubItemColumnsCollection"/>
		/// <seealso cref="UltraListViewSubItem"/>
		/// <seealso cref="UltraListViewSubItemsCollection"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewSubItemsCollection SubItems
		{
			get
			{
				if ( null == this.subItems )
				{
					this.subItems = new UltraListViewSubItemsCollection( this );
					this.subItems.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.subItems;
			}
		}

		/// <summary>
		/// Returns true if the SubItems collection should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItems()
		{
			return null != subItems ? subItems.ShouldSerialize() : false;
		}
		
		/// <summary>
		/// Resets the SubItems collection back to its default state.
		/// </summary>
		private void ResetSubItems()
		{
			if ( null != this.subItems )
			{
				this.subItems.Reset();
				this.subItems.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.subItems = null;
			}
		}

		#endregion // SubItems

		#region UIElement

		/// <summary>
		/// Provides access to the UIElement that is associated with the item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraListViewItemUIElement UIElement
		{
			get
			{
				UltraListView listView = this.Control;
				UIElement mainElement = null != listView ? listView.UIElement : null;

				return null != mainElement ?
					mainElement.GetDescendant( typeof( UltraListViewItemUIElement ), this ) as UltraListViewItemUIElement : null;
			}
		}

		#endregion // UIElement

        #region Visible

		/// <summary>
		/// Returns or sets a boolean value indicating whether the item is visible or hidden.
		/// </summary>
		/// <remarks>
		/// <p class="body">An item that is hidden (Visible property is false) is both invisible and disabled.</p>
		/// </remarks>
		[LocalizedDescriptionAttribute3("UltraListViewItem_P_Visible")]
		[LocalizedCategoryAttribute3("LC_Behavior")]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Returns true if the Visible property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeVisible()
		{
			return ! this.visible;
		}

		/// <summary>
		/// Resets the Visible property back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetVisible()
		{
			this.Visible = UltraListViewItem.defaultVisible;
		}
		
		#endregion // Visible

        #region VisibleIndex

		internal int VisibleIndex
		{
			get
			{
				// If the visible items collection is dirty, then regenerate it.
				UltraListView listView = this.Control;
				VisibleItemsCollection visibleItems = null != listView ? listView.VisibleItems : null;

				// The visible index is assigned by the visible items collection when it rebuilds,
				// so the collection is verified first; otherwise the field could hold a value from
				// before the last change.
				if ( null != visibleItems && visibleItems.IsDirty )
					visibleItems.VerifyCollection( );

				return this.visibleIndex;
			}
		}
			
		internal void SetVisibleIndex( int value )
		{
			this.visibleIndex = value;
		}

		#endregion // VisibleIndex

		#region VisibleIndexInGroup

		internal int VisibleIndexInGroup
		{
			get
			{
				// An item that is hidden, or has no group, has no position in a group; the stored
				// field is only meaningful when both hold.
				if ( this.VisibleIndex < 0 || null == this.Group )
					return -1;

				return this.visibleIndexInGroup;
			}
		}

		internal void SetVisibleIndexInGroup( int value )
		{
			this.visibleIndexInGroup = value;
		}
		
		#endregion // VisibleIndexInGroup

        #region TextSizeIconic

        internal Size TextSizeIconic
        {
            get
            {
                UltraListView listView = this.Control;
                // The text size is recomputed only when the control's text size version differs
                // from the one stored on the item. TextSizeIconic and TextSizeList each store their
                // own version, so reading one of them leaves the other to refresh on its next read.
                if (listView != null &&
                    listView.versionNumberManager.ItemTextSizeVersion != this.versionNumbers.TextSizeVersion)
                {
                    this.versionNumbers.TextSizeVersion = listView.versionNumberManager.ItemTextSizeVersion;

                    this.textSizeIconic = listView.ItemMetrics.GetItemIconicTextSize(this);
                    // Both dimensions are clamped from below: width to the minimum text width,
                    // height to one line of item text.
                    this.textSizeIconic.Width = Math.Max(textSizeIconic.Width, ItemMetrics.minimumTextWidth);
                    this.textSizeIconic.Height = Math.Max(textSizeIconic.Height, listView.ItemMetrics.ItemTextHeight);
                }

                return this.textSizeIconic;
            }
        }

        #endregion // TextSizeIconic

        #region TextSizeList

        internal Size TextSizeList
        {
            get
            {
                UltraListView listView = this.Control;
                if (listView != null &&
                    listView.versionNumberManager.ItemTextSizeVersion != this.versionNumbers.TextSizeListVersion)
                {
                    this.versionNumbers.TextSizeListVersion = listView.versionNumberManager.ItemTextSizeVersion;

                    EmbeddableEditorBase editor = listView.ItemSettingsResolved.Editor;
                    try
                    {
                        // The flag is raised only while the editor measures and is cleared in the
                        // finally block, so an exception from GetSize cannot leave the item marked
                        // as measuring.
                        this.isMeasuring = true;
                        this.textSizeList = editor.GetSize( listView.ItemSettings.EditorOwner, this, false, true, false);
                    }
                    finally
                    {
                        this.isMeasuring = false;
                    }

                    // Active, selected and hot-tracked items may resolve to a bold font that the
                    // plain measurement did not use, so their appearance is resolved to see
                    // whether bold applies.
                    ItemStates ItemState  = this.GetItemState( false );
                    if ( (ItemState & ItemStates.Active ) == ItemStates.Active
                        || ( ItemState & ItemStates.Selected ) == ItemStates.Selected
                        || ( ItemState & ItemStates.HotTracking ) == ItemStates.HotTracking )
                    {
                        AppearanceData dummyAppearanceData = new AppearanceData( );
                        // Only the bold flag is requested; the resolved data is used for nothing
                        // but that check.
                        AppearancePropFlags dummyAppearancePropFlags = AppearancePropFlags.FontBold;

                        listView.ItemSettingsResolved.AppearanceManager.ResolveItemAppearanceHelper(
                            this, ref dummyAppearanceData, ref dummyAppearancePropFlags,
                            ItemState, ItemAppearanceResolutionContext.TextArea );

                        // Adjust the width because boldfacing the text increases the width of the generic foreground
                        // elements.
                        // 
                        if ( DefaultableBoolean.True == dummyAppearanceData.FontData.Bold )
                            this.textSizeList.Width += 3;
                    }

                    // Make sure that the bounds are at least as high as the height of the font
                    this.textSizeList.Width = Math.Max(textSizeList.Width, ItemMetrics.minimumTextWidth);
                    this.textSizeList.Height = Math.Max(textSizeList.Height, listView.ItemMetrics.ItemTextHeight);
                }
                return this.textSizeList;
            }
        }

        #endregion // TextSizeList

        #region EditorOwner

		/// <summary>
		/// Used for showing editor elements.
		/// </summary>
        protected internal override EmbeddableEditorOwnerBase EditorOwner
        {
            get
            {
                UltraListView listView = this.Control;
                if (listView != null)
                    return listView.ItemSettings.EditorOwner;
                else
                    return null;
            }
        }

        #endregion // EditorOwner

        #region IsMeasuring
        internal bool IsMeasuring
        {
            get
            {
                return this.isMeasuring;
            }
        }
        #endregion // IsMeasuring

        #region Key

        /// <summary>
        /// Gets or sets the key for the item.
        /// </summary>
		/// <remarks>
		/// <p class="body">Each <see cref="UltraListViewItem"/>, task, and subitem within a list can have a unique key and can be accessed by its key. This is helpful when searching for an item or items that match specific criteria. </p>
		/// </remarks>
		/// <seealso cref="UltraListViewItem.Key"/>
        /// <seealso cref="UltraListViewItemsCollection.Contains"/>
        /// <seealso cref="UltraListViewItemsCollection.Exists"/>
        /// <seealso cref="UltraListViewItemsCollection.IndexOf"/>
        /// <seealso cref="UltraListViewItemsCollection.IndexOfKey"/>
        public override String Key
        {
            get
            {
                return base.Key;
            }
            set
            {
                string origKey = base.Key;
                // The base key is set first so the collection can re-index this item from the old
                // key to the new one.
                base.Key = value;
                
                if (this.parentCollection != null)
                    this.parentCollection.RegisterKey(value, origKey, this);
            }
        }

        #endregion // Key

        #endregion // Properties

        #region Methods

        #region Public methods

        #region Reset

        /// <summary>
        /// Resets all the properties in this class back to their default values.
        /// </summary>
        public override void Reset()
        {
            base.Reset();

            this.ResetKey();
            this.ResetCheckState();
            this.ResetEnabled();
            this.ResetGroup();
            this.ResetHotTracking();
            this.ResetVisible();

            // reset all subitems
            this.ResetSubItems();
        }
        #endregion // Reset

        #region ShouldSerialize
        /// <summary>
        /// Returns true if this class has been modified and needs to be serialized.
        /// </summary>
        /// <returns>True if this class has been modified and needs to be serialized</returns>
        public override bool ShouldSerialize()
        {
            if (base.ShouldSerialize())
                return true;

            if (this.ShouldSerializeCheckState())
                return true;

            if (this.ShouldSerializeEnabled())
                return true;

            if (this.ShouldSerializeGroup())
                return true;

            if (this.ShouldSerializeHotTracking())
                return true;

            if (this.ShouldSerializeVisible())
                return true;

            return false;
        }

        #endregion // ShouldSerialize

        #region BringIntoView

        /// <summary>
        /// Scrolls the item into view in the control.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public void BringIntoView()
		{
			UltraListView listView = this.Control;

			if ( null == listView )
				return;

			// Get the location of the item.

			ItemNavigator navigator = new ItemNavigator( this );
			Point location = navigator.Location;

			// Vertical scrolling is the default; multi-column lists and iconic views not aligned
			// to the top scroll horizontally instead.
			Orientation dimension = Orientation.Vertical;

			// The orientation depends on the layout and view style
			if ( listView.ItemSettingsResolved.IsMultiColumnList || ( listView.IsViewIconic && listView.ItemSettingsResolved.Alignment != ItemAlignment.TopAlign ) )
				dimension = Orientation.Horizontal;

			Size itemSize = listView.ItemSettingsResolved.ItemSize;
			Point scrollPoint = listView.ScrollManager.ScrollPosition;
			Rectangle itemRectangle = new Rectangle( location, itemSize );
			Size viewableSize = listView.Metrics.ItemViewableAreaSize;

			Point ptScroll = scrollPoint;

			switch ( dimension )
			{
				case Orientation.Horizontal :
					// When the item is past the right edge, the scroll position is moved so the
					// item ends up at the far right of the view. When it is left of the view, its
					// left edge becomes the new scroll position.
					if ( itemRectangle.Right > scrollPoint.X + viewableSize.Width )
					{
                        if ( listView.ItemSettingsResolved.IsMultiColumnList )
                        {
                            int colWidth = listView.ItemSettingsResolved.ColumnWidthList;
                            int viewableAreaWidth = viewableSize.Width;

                            // At least one column is assumed to fit. For example, with columns 100
                            // pixels wide and a 350-pixel view, 3 columns fit, so the item's
                            // column is shown as the third and the view scrolls to Left - 200.
                            int max = Math.Max(viewableAreaWidth / colWidth, 1);

                            ptScroll.X = itemRectangle.Left - (max-1) * colWidth;

                            // Prevent the scroll position from becoming negative.
                            ptScroll.X = Math.Max(ptScroll.X, 0);
                        }
                        else
                        {
                            // If the item is wider than the view, the difference is clamped to 0,
                            // so the item's left edge is aligned instead of its right edge.
                            int max = viewableSize.Width - itemRectangle.Width;
                            max = Math.Max(max, 0);
                            ptScroll.X = itemRectangle.Left - max;
                        }
                    }
                    else if (itemRectangle.Left < scrollPoint.X)
                    {
                        ptScroll.X = itemRectangle.Left;
                    }
                    break;
                case Orientation.Vertical:
                {
                    if (itemRectangle.Bottom > scrollPoint.Y + viewableSize.Height)
                    {
                        int max = viewableSize.Height - itemRectangle.Height;
                        max = Math.Max(max, 0);
                        ptScroll.Y = itemRectangle.Top - max;
                    }
                    else if (itemRectangle.Top < scrollPoint.Y)
                    {
                        ptScroll.Y = itemRectangle.Top;
                    }
                }
                    break;
            }
            // The new position is applied only when the scrollbar is needed and the value lies
            // within its range; otherwise the scroll position is left as it was.
            if (listView.Metrics.NeedsScrollbarHorizontal && ptScroll.X >= listView.ScrollManager.HScrollBarInfo.Minimum && ptScroll.X <= listView.ScrollManager.HScrollBarInfo.MaximumDragValue)
            {
                listView.ScrollManager.HScrollBarInfo.Value = ptScroll.X;
            }
            if (listView.Metrics.NeedsScrollbarVertical && ptScroll.Y >= listView.ScrollManager.VScrollBarInfo.Minimum && ptScroll.Y <= listView.ScrollManager.VScrollBarInfo.MaximumDragValue)
            {
                listView.ScrollManager.VScrollBarInfo.Value = ptScroll.Y;
            }
        }

		#endregion // BringIntoView

		#region Activate

		/// <summary>
		/// Activates the item.
		/// </summary>
		/// <returns>True if the item was activated, false otherwise</returns>
		public bool Activate()
		{
			UltraListView listView = this.Control;
			if ( null == listView )
			{
				return false;
			}

			if ( listView.ActiveItem == this )
			{
				return true;
			}
			listView.ActiveItem = this;

			// Setting ActiveItem can be refused, so success is judged by reading ActiveItem back.
			return ( this == listView.ActiveItem );
		}

		#endregion // Activate

		#region BeginEdit

		/// <summary>
		/// Puts the item into an editable state.
		/// </summary>
		public bool BeginEdit()
		{
			return this.BeginEditHelper( false );
		}

		internal bool BeginEditHelper( bool observeAllowEdit )
		{
			UltraListView listView = this.Control;
			if ( null == listView )
			{
				return false;
			}

			// BeginEdit passes false here, so a public call skips the allow-edit setting that the
			// helper can otherwise enforce.
			if ( ! listView.ItemSettingsResolved.CanEditItem( this, observeAllowEdit ) )
				return false;

			bool returnCode = false;
			UltraListViewEmbeddableEditorManager editorManager = listView.EmbeddableEditorManager;

			// Check to see if another item is being edited.
			if ( editorManager.IsInEditMode )
			{
				UltraListViewItem editItem = editorManager.EditModeItem;
				if ( editItem == this )
				{
					return true;
				}

				if ( null != editItem )
				{
					// Only one item can be edited at a time, so any other item is committed first.
					// If that commit fails, this item does not enter edit mode.
					returnCode = editItem.EndEdit( false );

					if ( ! returnCode )
					{
						return returnCode;
					}
				}
			}

			// The item must be active before editing; a refused activation aborts the edit.
			returnCode = this.Activate( );

			if ( ! returnCode )
			{
				return returnCode;
			}

			// Verify child elements because the resize test needs to verify
			// the amount of space that the item requires to draw itself.
			//
			UIElement mainElement = listView.UIElement;
			if ( null != mainElement )
				mainElement.VerifyChildElements( );

			UltraListViewItemUIElement itemUIElement = this.UIElement;
			if ( null == itemUIElement )
			{
				return false;
			}

			EmbeddableEditorBase editor = listView.ItemSettingsResolved.Editor;

			EmbeddableUIElementBase embeddableElement = itemUIElement.ItemEmbeddableElement;
			// The item must currently have an element with an embeddable editor part; an item that
			// is not laid out cannot be edited.
			if ( null == embeddableElement )
			{
				return false;
			}

			returnCode = editor.EnterEditMode( embeddableElement );

            // We also need to dirty all child elements so the mouse down will reset
            // the element state based on the element's rect.
            //
            listView.UIElement.DirtyChildElements(true);

			return returnCode;
		}

		#endregion // BeginEdit

		#region EndEdit

		/// <summary>
		/// Ends edit operation to the item.
		/// </summary>
		/// <param name="cancel">If true, the current value is discarded.</param>
		/// <returns>True if the edit operation was ended, false otherwise.</returns>
		public bool EndEdit( bool cancel )
		{
			UltraListView listView = this.Control;
			if ( null == listView || listView.EmbeddableEditorManager.EditModeItem != this )
			{
				// An item that is not being edited, or has no control, counts as already ended.
				return true;
			}
			    
			EmbeddableEditorBase editor = listView.ItemSettingsResolved.Editor;

            // The second argument is the reverse of cancel: false discards the edited value, true
            // applies it.
            bool returnCode = editor.ExitEditMode( false, !cancel );
			if ( returnCode )
			{
				if ( ! listView.Focused )
				{
					// Focus goes back to the control after a successful exit, so the keyboard
					// stays with the list.
					listView.Focus();
				}
			}
			return returnCode;
		}

		#endregion // EndEdit

        #region ToString

        /// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns>String representation of this instance.</returns>
		public override string ToString( )
		{
			StringBuilder sb = new StringBuilder( );
			sb.Append("ListViewItem: {");
			sb.AppendFormat("Key[{0}], Text[{1}]", this.Key, this.Text);
			if (!this.Visible)
				sb.Append(", [Hidden]");
			sb.Append("}");
			return sb.ToString( );
		}

		#endregion // ToString

        #endregion // Public methods

		#region Internal methods

		#region InitCollection

		internal void InitCollection( UltraListViewItemsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
		}

		#endregion // InitCollection

		#region InitializeSubItemReferences

		internal void InitializeSubItemReferences( )
		{
			UltraListView listView = this.Control;
			if ( null == listView )
				return;

			ArrayList list = this.SubItems.GetList();
			UltraListViewSubItemColumnsCollection columns = listView.SubItemColumns;

			for ( int i = 0; i < list.Count; i++ )
			{
				UltraListViewSubItem subItem = list[i] as UltraListViewSubItem;
				// Subitems are paired with columns by position, so the list must not be longer
				// than the column collection.
				subItem.Initialize( this, columns[i] );
			}
		}

		#endregion // InitializeSubItemReferences

		#region GetSubItemValue

		internal object GetSubItemValue( UltraListViewSubItemColumn column )
		{
			object value = null;

			if ( this.SubItems.HasSubItem( column ) )
				value = this.SubItems[column].Value;

			return value;
		}

		#endregion // GetSubItemValue

		#region InitializeSubItems

		internal void InitializeSubItems( )
		{
			// This runs only while pending subitems exist from construction, cloning or removal.
			if ( null == this.deSerializedSubItems || this.deSerializedSubItems.Length == 0 )
				return;

			UltraListView listView = this.Control;
			if ( null == listView )
				return;

			// Extra pending subitems beyond the column count are ignored, and null entries leave
			// their columns empty.
			int count = Math.Min( this.deSerializedSubItems.Length, listView.SubItemColumns.Count );

			for ( int i = 0; i < count; i++ )
			{
				UltraListViewSubItemColumn column = listView.SubItemColumns[i];
				UltraListViewSubItem subItem = this.deSerializedSubItems[i];

				if ( null != subItem )
				{
					subItem.Initialize( this, column );
					this.SubItems.AddHelper( subItem, column, false );
				}
			}
		}

		#endregion // InitializeSubItems

		#region ClearGroup

		// Clears the group reference without removing the item from
		// its current group.
		//
		internal void ClearGroup( )
		{
			this.group = null;
		}

		#endregion // ClearGroup

		#region GetItemState

		internal static ItemStates GetItemState( bool isInEditMode, bool isHotTracking, bool isActive, bool isSelected )
		{
			ItemStates state = ItemStates.None;
			state |= isInEditMode ? ItemStates.InEditMode : ItemStates.None;
			state |= isHotTracking ? ItemStates.HotTracking : ItemStates.None;
			state |= isActive ? ItemStates.Active  : ItemStates.None;
			state |= isSelected ? ItemStates.Selected : ItemStates.None;
			return state;
		}

		internal ItemStates GetItemState( bool drawing )
		{
			ItemStates state = ItemStates.None;
            if ( this.IsInEditMode )
                state |= ItemStates.InEditMode;
			if ( this.IsHotTracking )
				state |= ItemStates.HotTracking;
			if ( this.IsActive )
				state |= ItemStates.Active;
			// When drawing, a selected item counts as selected only if the control does not hide
			// selection.
			if ( drawing ? this.ShouldDrawSelected : this.IsSelected )
				state |= ItemStates.Selected;
			return state;
		}

		#endregion // GetItemState

		#region OnRemoved

		/// <summary>
		/// Called by the ItemsCollection when the ListViewItem is removed so we can nullify the ParentCollection.
		/// </summary>
		internal void OnRemoved()
		{
			UltraListView control = this.Control;
			if (control != null)
			{
				if (control.SelectedItems.Contains(this))
				{
					// Deselection, unchecking and deactivation run while the control can still be
					// reached; after parentCollection is cleared, Control returns null. Unchecking
					// passes false twice, so no notification or events are sent.
					control.SelectionManager.DeselectItem(this, false);
				}

				if (control.CheckedItems.Contains(this))
				{
					this.ResetCheckState( false, false );
				}

				if (this.IsActive)
				{
					control.ActiveItem = null;
				}
			}

			// The subitems are kept as a pending array so the item can take them again if it is
			// added back to a list.
			if (this.parentCollection != null && !this.parentCollection.Disposed)
				this.RemoveSubItems();
		
			this.parentCollection = null;
		}

		private void RemoveSubItems()
		{
			if (this.subItems != null)
			{
				int n = this.subItems.Count;
				// Entries come from GetItem by position; a subitem that is not an
				// UltraListViewSubItem is stored as null.
				deSerializedSubItems = new UltraListViewSubItem[n];

				for ( int i = 0; i < n; i++ )
				{
					deSerializedSubItems[i] = this.subItems.GetItem(i) as UltraListViewSubItem;
				}
				
				this.subItems.Reset();
			}
		}

		#endregion // OnRemoved

		#endregion // Internal methods

        #region Clone
        object ICloneable.Clone()
        {
            return this.Clone();
        }

        /// <summary>
        /// Creates a clone of this instance
        /// </summary>
        /// <returns>Returns a shallow copy of this instance</returns>
        public UltraListViewItem Clone()
        {
            return this.Clone(false);
        }

        /// <summary>
        /// Creates a clone of this instance
        /// </summary>
        /// <param name="includeSubItems">True to clone the subitems</param>
        /// <returns>Returns a shallow copy of this instance</returns>
        public UltraListViewItem Clone(bool includeSubItems)
        {
            UltraListViewItem item = new UltraListViewItem();
            item.InitializeFrom(this, includeSubItems);
            return item;
        }
        #endregion //Clone        

		#region InitializeFrom

		/// <summary>
		/// Initializes this item with the settings of the specified item.
		/// </summary>
		/// <param name="source">The item to copy the settings from.</param>
		protected void InitializeFrom( UltraListViewItem source )
		{
			this.InitializeFrom( source, false );
		}

		/// <summary>
		/// Initializes this item with the settings of the specified item.
		/// </summary>
		/// <param name="source">The item to copy the settings from.</param>
		/// <param name="includeSubItems">True to copy the subitems as well.</param>
		protected virtual void InitializeFrom( UltraListViewItem source, bool includeSubItems )
		{
			if ( null == source )
				throw new ArgumentNullException( "source" );

			// The target is reset first so nothing left from its previous state survives the copy.
			this.Reset();
			base.InitializeFrom( source );

			this.Key = source.Key;
			this.checkState = source.checkState;
			this.enabled = source.enabled;
			this.hotTracking = source.hotTracking;
			this.visible = source.visible;
			// The group, owning collection, cached positions, text sizes and version numbers are
			// all tied to the source's control, so the copy starts detached with fresh state.
			this.group = null;
			this.parentCollection = null;
			this.visibleIndex = -1;
			this.visibleIndexInGroup = -1;
			this.textSizeIconic = Size.Empty;
			this.textSizeList = Size.Empty;
			this.versionNumbers = new UltraListViewItemVersionNumbers();
			this.deSerializedSubItems = null;

			if ( includeSubItems )
			{
				UltraListView listView = source.Control;
				if ( null != listView )
				{
					UltraListViewSubItemColumnsCollection columns = listView.SubItemColumns;
					UltraListViewSubItemsCollection sourceSubItems = source.subItems;

					// The copied subitems become a pending array with one slot per column. A
					// column with no subitem on the source gets a null slot. If the source has no
					// control, no subitems are copied.
					this.deSerializedSubItems = new UltraListViewSubItem[columns.Count];

					for ( int i = 0; i < columns.Count; i++ )
					{
						UltraListViewSubItemColumn column = columns[i];
						UltraListViewSubItem subItem = null;

						if ( null != sourceSubItems && sourceSubItems.HasSubItem( column ) )
						{
							subItem = new UltraListViewSubItem();
							subItem.InitializeFromInternal( sourceSubItems[column] );
						}

						this.deSerializedSubItems[i] = subItem;
					}
				}
			}
		}

		#endregion // InitializeFrom

		#region ListViewItemAccessibleObject

		/// <summary>
		/// Provides information about an <see cref="UltraListViewItem"/> control to accessibility clients.
		/// </summary>
		public class ListViewItemAccessibleObject : AccessibleObjectWrapper
		{
			private UltraListViewItem listViewItem;

			/// <summary>
			/// Initializes a new ListViewItemAccessibleObject.
			/// </summary>
			/// <param name="listViewItem"></param>
			public ListViewItemAccessibleObject(UltraListViewItem listViewItem)
			{
				if ( null == listViewItem )
					throw new ArgumentNullException("listViewItem");

				this.listViewItem = listViewItem;
			}

			/// <summary>
			/// Gets the location and size of the item.
			/// </summary>
			public override Rectangle Bounds
			{
				get
				{
					Rectangle bounds = Rectangle.Empty;

					UIElement element = listViewItem.UIElement;
	
					if ( null != element )
					{
						bounds = element.Rect;
					}

					Control listView = this.ListViewItem.Control;
					if ( null != listView )
					{
						bounds = listView.RectangleToScreen( bounds );
					}
	
					return bounds;
				}
			}

			/// <summary>
			/// Gets a string that describes the action that is performed on an item.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					return ResourceStrings.GetString("Accessibility_UltraListItem_DefaultAction");
				}
			}

			/// <summary>
			/// Returns a description of the item.
			/// </summary>
			public override string Description
			{
				get	
				{
					StringBuilder sb = new StringBuilder();

					for ( int i = 0; i < this.ListViewItem.Control.VisibleColumns.Count; i++ )
					{
						UltraListViewColumnBase visibleColumn = this.ListViewItem.Control.VisibleColumns[i];

						if ( visibleColumn is UltraListViewSubItemColumn )
						{
							if ( sb.Length > 0 )
							{
								sb.Append(", ");
							}

							sb.Append(visibleColumn.TextResolved);
							sb.Append(": ");
							// A subitem is read by the column key for every visible subitem
							// column. This getter needs the item to be attached to a control.
							sb.Append(this.ListViewItem.SubItems[ visibleColumn.Key ].Text);
						}
					}

					return sb.ToString();
				}
			}

            /// <summary>
            /// Performs the default action associated with an accessibility object.
            /// </summary>
			// For each item, specifies the method to be invoked when the item is clicked
			// using the mouse.
			public override void DoDefaultAction()
			{
				// Activate the item and make it go to edit mode.
				this.listViewItem.Control.ActiveItem = ListViewItem;
				this.ListViewItem.Control.PerformAction( UltraListViewAction.EnterEditMode, false, false );
			}

            /// <summary>
            /// Retrieves the child object at the specified index.
            /// </summary>
			public override AccessibleObject GetChild(int index)
            {
                // The only child is the editor's accessible object, and it exists only while the
                // item is in edit mode.
                if ( this.ListViewItem.IsInEditMode && index == 0 )
                    return this.listViewItem.EditorAccessibilityObject;

                return null;				
			}

            /// <summary>
            /// Retrieves the number of children belonging to an accessible object.
            /// </summary>
			public override int GetChildCount()
			{
                if ( listViewItem.IsInEditMode )
                    return 1;

                return 0;
			}

            /// <summary>
            /// Retrieves the child object with the keyboard focus.
            /// </summary>
			public override AccessibleObject GetFocused()
			{
				// Focus is reported only when this item's own state is Focused. The editor's
				// focused object is preferred during editing.
				if ( (this.State & AccessibleStates.Focused ) != AccessibleStates.Focused )
					return null;

                if ( listViewItem.IsInEditMode )
                {
                    AccessibleObject editorAccessibilityObject = listViewItem.EditorAccessibilityObject.GetFocused();

                    if ( editorAccessibilityObject != null )
                        return editorAccessibilityObject;
                }

                return this.AccessibleObject; 
			}

			/// <summary>
			/// Returns the control used to marshal calls to the user interface thread.
			/// </summary>
			/// <returns>The control that contains the item.</returns>
			protected override Control GetMarshallingControl()
			{
				return this.listViewItem.Control;
			}

			// Retrieves the selected child item.
			// For each item, specifies the method to be invoked when a child item is selected.
            /// <summary>
            /// Retrieves the selected child of this accessible object.
            /// </summary>
			public override AccessibleObject GetSelected()
			{
				if ( listViewItem.IsInEditMode )
				{
					AccessibleObject selected = listViewItem.EditorAccessibilityObject.GetSelected();

					if ( null != selected )
						return selected;
				}

				if ( ( this.State & AccessibleStates.Selected ) != AccessibleStates.Selected )
					return null;

				return this.AccessibleObject;
			}

			/// <summary>
			/// The name of the item provided to accessibility clients, and displayed
			/// by screen readers in various modes, such as Item Chooser.
			/// </summary>
			/// <remarks>
			/// <p class="body">Sets or gets the accessible name for the item.</p>
			/// <p class="note"><b>Note:</b> To set the accessible name, set the <see cref="System.Windows.Forms.AccessibleObject.Name"/> property.</p>
			/// </remarks>
			public override string Name
			{
				get
				{
					string accName = base.Name;

					// An empty or null accessible name falls back to the item's text.
					return ( null != accName && accName.Length > 0 ) ? accName : this.ListViewItem.Text;
				}
				set
				{
					base.Name = value;
				}
			}

            /// <summary>
            /// Navigates to another accessible object.
            /// </summary>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
                switch ( navdir ) 
                {
                    case AccessibleNavigation.Left: 
                    case AccessibleNavigation.Right:
                    case AccessibleNavigation.Up:
                    case AccessibleNavigation.Down:
                        return listViewItem.UIElement.Navigate( navdir );

                    case AccessibleNavigation.Next:
                    {
					    // Sibling positions follow the parent's child order, where the visible
					    // column headers come before the items; so the visible index is offset by
					    // the header count.
					    int index = GetItemIndex() + 1;
                        return this.Parent.GetChild( index );
                    }

                    case AccessibleNavigation.Previous:
					{
						int index = GetItemIndex() - 1;
						return this.Parent.GetChild( index );
					}

					case AccessibleNavigation.FirstChild:
                    {
                        return this.GetChildCount() > 0 ? this.GetChild( 0 ) : null;
					}

					case AccessibleNavigation.LastChild:
                    {
						int childCount = this.GetChildCount();

                        return childCount > 0 ? this.GetChild( childCount - 1 ) : null;
					}

					default:
						return null;
				}
			}
	
			/// <summary>
			/// Gets the parent accessible object.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					return this.listViewItem.Control.AccessibilityObject;
				}
			}

			/// <summary>
			/// Gets the role of this accessible object.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ListItem;
				}
			}

			/// <summary>
			/// Modifies the selection or moves the keyboard focus of the accessible object.
			/// </summary>
			public override void Select(AccessibleSelection flags) 
			{
				if ( ! this.listViewItem.Enabled )
					return;

				UltraListViewItem item = this.ListViewItem;
                UltraListView listView = item.Control;
				ISelectionManager selectionManager = this.ListViewItem.Control;

				// The flags are handled in a fixed order, so combined flags can act one after
				// another. For example, TakeSelection together with AddSelection clears the
				// selection, adds the item, then adds it again.
				if ( AccessibleSelection.RemoveSelection == ( AccessibleSelection.RemoveSelection & flags ) )
				{
					listView.SelectedItems.Remove( item );
				}
				if ( AccessibleSelection.TakeSelection == ( AccessibleSelection.TakeSelection & flags ) )
				{
					listView.SelectedItems.Clear();
					listView.SelectedItems.Add( item );
					selectionManager.SetPivotItem( item, false );
				}
				if ( AccessibleSelection.AddSelection == ( AccessibleSelection.AddSelection & flags ) )
				{
					listView.SelectedItems.Add( item );
				}
				if ( AccessibleSelection.ExtendSelection == ( AccessibleSelection.ExtendSelection & flags ) )
				{
					selectionManager.SelectRange( item, false );
				}
				if ( AccessibleSelection.TakeFocus == ( AccessibleSelection.TakeFocus & flags ) )
				{
					if ( !this.listViewItem.IsActive )
					{
						this.listViewItem.Control.ActiveItem = item;
					}
				}
			}

			/// <summary>
			/// Gets the state of this accessible object.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates state = AccessibleStates.None;
					if ( ! this.listViewItem.Enabled )
					{
						state |= AccessibleStates.Unavailable;
					}
					else if ( this.listViewItem.Visible )
					{
						state |= AccessibleStates.Selectable;
						state |= AccessibleStates.Focusable;

						if ( this.listViewItem.IsHotTracking )
						{
							state |= AccessibleStates.HotTracked;
						}

						// Internally, we use "Active" to imply that an item has
						// focus, and "Selected" to imply that the item should be drawn
						// in a "selected-looking" manner.
						// So, we need to add an additional state to determine the
						// Focus & Selection state of the item.
						//
						if ( this.listViewItem.IsActive )
						{
							state |= AccessibleStates.Selected;
							if ( this.listViewItem.Control.Focused )
							{
								state |= AccessibleStates.Focused;
							}
						}
					}
					else
					{
						state |= AccessibleStates.Invisible;
					}
					Rectangle bounds = this.Bounds;
					// An item with no element has empty bounds, so it is reported as Offscreen.
					if ( bounds.IsEmpty )
					{
						state |= AccessibleStates.Offscreen;
					}
					return state;
				}
			}

			/// <summary>
			/// Gets or sets the accessible value.
			/// </summary>
			/// <remarks>
			/// <p class="body">To set this property, you can override this method and do your own custom processing.</p>
			/// </remarks>
			public override string Value
			{
				get
				{
                    return listViewItem.Text;
				}
				set
				{
					// This method is overrideable to support custom processing.
				}
			}

            /// <summary>
            /// The associated List ViewItem
            /// </summary>
			public UltraListViewItem ListViewItem
			{
				get
				{
					return listViewItem;
				}
			}
			
			private int GetItemIndex()
			{
				// The item's visible index is shifted by the number of visible column headers,
				// matching the order of the parent's children.
				int index = ListViewItem.Control.VisibleItems.IndexOf( ListViewItem );
				index += ListViewItem.Control.GetVisibleColumnHeaderCount();
				return index;
			}
		}

		#endregion // ListViewItemAccessibleObject

        #region ISerializable Members

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target. 
        /// </summary>
        /// <param name="info">The information to be serialized.</param>
        /// <param name="context">The destination (see StreamingContext) for this serialization.</param>
        [SecurityPermissionAttribute(SecurityAction.Demand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Only values that differ from their defaults are written, so the deserializing
            // constructor starts from defaults and overwrites only the entries it finds.
            if (this.ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", this.Key );

            if (this.ShouldSerializeCheckState())
                Utils.SerializeProperty(info, "CheckState", this.CheckState );

            if (this.ShouldSerializeEnabled())
                Utils.SerializeProperty(info, "Enabled", this.Enabled );

            if (this.ShouldSerializeGroup())
                Utils.SerializeProperty(info, "Group", this.Group );

            if (this.ShouldSerializeHotTracking())
                Utils.SerializeProperty(info, "HotTracking", this.HotTracking );

            if (this.ShouldSerializeSubItems())
                Utils.SerializeProperty(info, "SubItems", this.SubItems );

            if (this.ShouldSerializeVisible())
                Utils.SerializeProperty(info, "Visible", this.Visible );
        }

        // Constructor used for deserialization
        /// <summary>
        /// Constructor for an ListViewItem object during deserialization (ISerializable).
        /// </summary>
        /// <param name="info">The information to be deserialized</param>
        /// <param name="context">The destination for this serialization (see StreamingContext)</param>
        protected UltraListViewItem(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Defaults are set before reading any entries, because a property that was at its
            // default was never written.
            this.enabled = UltraListViewItem.defaultEnabled;
			this.visible = UltraListViewItem.defaultVisible;

            this.visibleIndex = -1;
            this.visibleIndexInGroup = -1;

            this.textSizeIconic = Size.Empty;
            this.textSizeList = Size.Empty;
            this.versionNumbers = new UltraListViewItemVersionNumbers();

            this.Reset(false);

            SerializationInfoEnumerator siEnum = info.GetEnumerator();
            while(siEnum.MoveNext())
            {
                SerializationEntry entry = siEnum.Current;
                string entryName = entry.Name;

                switch (entryName)
                {
                    case "Key":
                        this.Key = (string)Utils.DeserializeProperty( entry, typeof( string ), this.Key );
                        break;

                    case "CheckState":
			            this.checkState = (CheckState)Utils.DeserializeProperty( entry, typeof( CheckState ), this.checkState );
                        break;

                    case "Enabled":
			            this.enabled = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.enabled );
                        break;

                    case "Group":
			            this.group = (UltraListViewGroup)Utils.DeserializeProperty( entry, typeof( UltraListViewGroup ), this.group );
                        break;

                    case "HotTracking":
			            this.hotTracking = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hotTracking );
                        break;

                    case "SubItems":
			            // The collection is read without a parent item or change handler;
			            // OnDeserialization connects both once the object graph is complete.
			            this.subItems = (UltraListViewSubItemsCollection)Utils.DeserializeProperty( entry, typeof( UltraListViewSubItemsCollection ), this.subItems );
                        break;

                    case "Visible":
			            this.visible = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.visible );
                        break;

                    // Handled by the appearance deserialization.
                    case "Appearance":
                        break;
                        
                    // No longer used.
                    // 
                    case "Value":
                        break;

                    case TagSerializationName:
                    default:
                        // The Tag property is serialized by the base.
                        // 
                        break;
                }
            }
        }

		/// <summary>
		/// Called when deserialization is complete.
		/// </summary>
		/// <param name="sender">Sender</param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( null != this.subItems )
			{
				this.subItems.InitParentItem( this );
				this.subItems.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
			}

			// We need to dirty the versionnumbers as otherwise the values could go out of sync.
			// 
			this.versionNumbers.DirtyAll( );

			base.OnDeserialization( sender );
		}

        #endregion
        
        #region ISelectableItem Members

        bool ISelectableItem.IsDraggable
        {
            get
            {
                return true;
            }
        }

        bool ISelectableItem.IsSelectable
        {
            get
            {
                return null != this.Control ? this.Control.ItemSettingsResolved.IsEnabled( this ) : false;
            }
        }

        bool ISelectableItem.IsSelected
        {
            get
            {
                return this.IsSelected;
            }
        }

        bool ISelectableItem.IsTabStop
        {
            get
            {
                // An item can take tab focus exactly when it can be selected.
                return ( (ISelectableItem)this ).IsSelectable;
            }
        }


        #endregion

        #region OnDispose
        /// <summary>
        /// Releases the subitems when the item is disposed.
        /// </summary>
        protected override void OnDispose()
        {
            base.OnDispose();

            if (this.deSerializedSubItems != null)
            {
                this.deSerializedSubItems = null;
            }
            if (this.subItems != null)
            {
                this.subItems.Dispose();
                this.subItems.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
                this.subItems = null;
            }
        }
        #endregion //OnDispose

		#endregion // Methods

		#region AccessibilityObject

		/// <summary>
		/// Gets the IAccessible for an item.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get
			{
				if ( null == this.accessibilityObject )
				{
					UltraListView listView = this.Control;
					if ( null != listView )
					{
						// The accessible object is created once, and only when the item has a
						// control; until then this returns null.
						this.accessibilityObject = listView.CreateAccessibilityInstance(this);
					}
				}
				return this.accessibilityObject;
			}
		}

		#endregion AccessibilityObject

		#region EditorAccessibilityObject

        internal AccessibleObject EditorAccessibilityObject
        {
            get
            {
                // The editor's accessible object is created once and kept. Reading this requires a
                // control with a main column.
                if ( Control.MainColumn.Editor != null && editorAccessibilityObject == null )
				{
                    editorAccessibilityObject = Control.MainColumn.Editor.CreateAccessibilityInstance( AccessibilityObject, EditorOwner, this );
				}

                return editorAccessibilityObject;
            }
        }

        #endregion //EditorAccessibilityObject

		#region UltraListViewItemTypeConverter

		/// <summary>
		/// Type converter for an ListViewItem.
		/// </summary>
		public sealed class UltraListViewItemTypeConverter : TypeConverter
		{
			/// <summary>
			/// Determines if this converter can convert an object to the specified destination type.
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="destinationType">Type representing Type to convert to</param>
			/// <returns>True if this converter can convert an object to the specified destination type</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}


			/// <summary>
			/// Coverts the specified value into another representation.
			/// </summary>
			/// <param name="context">ITypeDescriptorContext</param>
			/// <param name="culture">CultureInfo</param>
			/// <param name="value">Object</param>
			/// <param name="destinationType">Type representing Type to convert to</param>
			/// <returns>Object that represents specified value converted to a new type</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException( ResourceStrings.GetString("LE_V2_Exception_13") );

				if ( destinationType == typeof( InstanceDescriptor ) && value is UltraListViewItem )
				{
					// The designer emits a call to the constructor taking the value, subitems and
					// tag. If the runtime type lacks that constructor, the base conversion is used
					// instead.
					ConstructorInfo constructor = value.GetType().GetConstructor( new Type[] { typeof( object ), typeof( UltraListViewSubItem[] ), typeof(object )} );

					if ( constructor != null )
					{
						UltraListViewItem item = (UltraListViewItem) value;

						UltraListViewSubItem[] subItems = null;
						// With no subitems the array is passed as null rather than empty.
						if ( item.SubItems.Count > 0 )
						{
							subItems = new UltraListViewSubItem[ item.SubItems.Count ];
							item.SubItems.CopyTo( subItems, 0 );
						}

						object[] args = new object[] {
													item.Value,
													subItems,
													item.Tag
												};

						return new InstanceDescriptor( constructor, args, false );
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion // UltraListViewItemTypeConverter
	}
}
