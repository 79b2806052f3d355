/*
 * Adds the accessibility, persistence, drag-drop, layout-refresh, animation and navigation-pane
 * helpers to the explorer bar control, as one part of the partial class. In the Outlook navigation
 * pane style, the group and overflow helpers work out which groups show headers and which spill
 * into the overflow area. The accessible objects for the quick-customize button, splitter bar and
 * scroll bar are created on demand and cached. Settings are read from binary or XML data, falling
 * back to the other format if the first fails. Drag completion, update batching and animation
 * shutdown all end by marking the visible-group layout dirty and re-verifying it before the UI
 * elements are redrawn.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient
	{
		#region Navigation Pane Accessibility Helpers

		/// <summary>
		/// Returns null outside the navigation pane style or when no headers are shown. Otherwise
		/// it starts at the visible group at index header-count minus one. For example, with 3
		/// headers where group 2's header is hidden and group 1's is shown, it returns group 1.
		/// </summary>
		internal UltraExplorerBarGroup GetLastNavigationGroupWithHeader( )
		{
			if ( Style != UltraExplorerBarStyle.OutlookNavigationPane )
				return null;

			if ( 0 == this.Metrics.NavigationPane.NavigationGroupHeaderCount )
				return null;

			int lastHeaderIndex = this.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
			UltraExplorerBarGroup group = this.VisibleGroups[ lastHeaderIndex ];

			// Walk back to the last group whose header is actually displayed.
			//
			while ( null != group && !group.SettingsResolved.HeaderVisible )
			{
				// The first visible group has no predecessor, so ending the walk here returns null
				// when no header is visible at all.
				if ( group.VisibleIndex > 0 )
					group = this.VisibleGroups[ group.VisibleIndex - 1 ];
				else
					group = null;
			}

			return group;
		}

		/// <summary>
		/// Gives the accessible object that sits just above the overflow area. This is the last
		/// group with a shown header, or the splitter bar when there is none. The splitter fallback
		/// is itself null outside the navigation pane style.
		/// </summary>
		internal System.Windows.Forms.AccessibleObject GetAccessibleObjectAboveOverflowArea( )
		{
			UltraExplorerBarGroup group = this.GetLastNavigationGroupWithHeader( );
			if ( null != group )
				return group.AccessibilityObject;

			return this.SplitterBarAccessibleObject;
		}

		/// <summary>
		/// The first overflow group is the one right after the last header group. With 5 visible
		/// groups and the last header at index 2, the result is the group at index 3. With no
		/// header group every group overflows, so index 0 is returned. When the last header group
		/// is also the last visible group, nothing overflows and the result is null.
		/// </summary>
		internal UltraExplorerBarGroup GetFirstOverflowGroup( )
		{
			if ( Style != UltraExplorerBarStyle.OutlookNavigationPane || 0 == this.VisibleGroups.Count )
				return null;

			UltraExplorerBarGroup firstOverflowGroup = null;
			UltraExplorerBarGroup lastHeaderGroup = this.GetLastNavigationGroupWithHeader( );

			if ( null == lastHeaderGroup )
				firstOverflowGroup = this.VisibleGroups[ 0 ];
			else if ( lastHeaderGroup.VisibleIndex != this.VisibleGroups.Count - 1 )
				firstOverflowGroup = this.VisibleGroups[ lastHeaderGroup.VisibleIndex + 1 ];

			return firstOverflowGroup;
		}

		/// <summary>
		/// Relies on VisibleIndex matching the group's position in VisibleGroups. The group must be
		/// visible, otherwise the index lookup has no meaning.
		/// </summary>
		internal UltraExplorerBarGroup GetNextVisibleGroup( UltraExplorerBarGroup group )
		{
			if ( this.IsLastVisibleGroup( group ) )
				return null;

			return this.VisibleGroups[ group.VisibleIndex + 1 ];
		}

		internal UltraExplorerBarGroup GetPreviousVisibleGroup( UltraExplorerBarGroup group )
		{
			if ( this.IsFirstVisibleGroup( group ) )
				return null;

			return this.VisibleGroups[ group.VisibleIndex - 1 ];
		}

		internal bool IsLastVisibleGroup( UltraExplorerBarGroup group )
		{
			return group.VisibleIndex == this.VisibleGroups.Count - 1;
		}

		internal bool IsFirstVisibleGroup( UltraExplorerBarGroup group )
		{
			return 0 == group.VisibleIndex;
		}

		/// <summary>
		/// Linear search of the control's accessible children for either the group's own accessible
		/// object or its overflow button object, since a group can appear in either form. Returns
		/// -1 when neither is a child.
		/// </summary>
		private int GetAccessibleIndex( UltraExplorerBarGroup group )
		{
			for ( int i = 0; i < this.AccessibilityObject.GetChildCount( ); i++ )
			{
				if ( this.AccessibilityObject.GetChild( i ) == group.AccessibilityObject )
					return i;

				if ( this.AccessibilityObject.GetChild( i ) == group.OverflowButtonAccesibleObject )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Same linear search for an item's accessible object. Returns -1 when the item is not
		/// among the children.
		/// </summary>
		private int GetAccessibleIndex( UltraExplorerBarItem item )
		{
			for ( int i = 0; i < this.AccessibilityObject.GetChildCount( ); i++ )
			{
				if ( this.AccessibilityObject.GetChild( i ) == item.AccessibilityObject )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Returns -1 when the quick-customize button is not among the accessible children, which
		/// includes styles where its accessible object is null.
		/// </summary>
		private int GetQuickCustomizeAccessibleIndex( )
		{
			for ( int i = 0; i < this.AccessibilityObject.GetChildCount( ); i++ )
			{
				if ( this.AccessibilityObject.GetChild( i ) == this.QuickCustomizeButtonAccessibleObject )
					return i;
			}

			return -1;
		}

		/// <summary>
		/// Does nothing for a disposed, disposing or handle-less control, because accessibility
		/// notifications go through the window handle.
		/// </summary>
		internal void AccessibilityNotifyClientsInternal( System.Windows.Forms.AccessibleEvents accEvent, int childID )
		{
			if ( this.IsDisposed || this.Disposing || !this.IsHandleCreated )
				return;

			// Only send focus notifications when the control actually has the focus.
			//
			if ( System.Windows.Forms.AccessibleEvents.Focus == accEvent && !this.Focused )
				return;

			this.AccessibilityNotifyClients( accEvent, childID );
		}

		#endregion // Navigation Pane Accessibility Helpers

		#region MS Accessibility

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		protected override System.Windows.Forms.AccessibleObject CreateAccessibilityInstance( )
		{
			// Overrides the base factory so the control reports an ExplorerBarAccessibleObject to
			// accessibility clients.
			return new ExplorerBarAccessibleObject( this );
		}

		/// <summary>
		/// Creates the accessible object for the specified item.
		/// </summary>
		/// <param name="item">The item for which the accessible object is created.</param>
		internal protected virtual System.Windows.Forms.AccessibleObject CreateExplorerBarItemAccessibilityInstance( UltraExplorerBarItem item )
		{
			// Builds the item's accessible wrapper and hands back its inner AccessibleObject
			// rather than the wrapper itself.
			return new UltraExplorerBarItem.ExplorerBarItemAccessibleObject( item ).AccessibleObject;
		}

		internal protected virtual System.Windows.Forms.AccessibleObject CreateQuickCustomizeButtonAccessibilityInstance( )
		{
			// Looks up the button's UI element in the current element tree. When that element does
			// not exist yet, null is returned and no accessible object is built.
			NavigationOverflowQuickCustomizeButtonUIElement btnUIElem = 
				(NavigationOverflowQuickCustomizeButtonUIElement)this.UIElement.GetDescendant( 
				typeof( NavigationOverflowQuickCustomizeButtonUIElement ) );
			if ( null == btnUIElem )
				return null;

			return new NavigationQuickCustomizeButtonAccessibleObject( btnUIElem ).AccessibleObject;
		}

		/// <summary>
		/// Used to retrieve the accessible object for the QuickCustomize button. This object is analogous to QuickCustomizeButtonUIElement object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public System.Windows.Forms.AccessibleObject QuickCustomizeButtonAccessibleObject
		{
			get
			{
				// Don't create it in other styles.
				//
				if ( Style != UltraExplorerBarStyle.OutlookNavigationPane )
					return null;

				// Creation is lazy and cached. If creation returns null because the button element
				// is missing, the field stays null and creation is tried again on the next get.
				if ( null == quickCustomizeButtonAccessibleObject )
					quickCustomizeButtonAccessibleObject = this.CreateQuickCustomizeButtonAccessibilityInstance( );

				return quickCustomizeButtonAccessibleObject;
			}
		}

		internal protected virtual System.Windows.Forms.AccessibleObject CreateSplitterBarAccessibilityInstance( )
		{
			// Both the main UI element and the splitter element may be absent, and either case
			// yields null instead of an accessible object.
			UltraExplorerBarUIElement mainUIElem = this.UIElement;
			if ( null == mainUIElem )
				return null;

			NavigationSplitterBarUIElement spltrBarElem =
				(NavigationSplitterBarUIElement)mainUIElem.GetDescendant( 
				typeof( NavigationSplitterBarUIElement ) );
			if ( null == spltrBarElem )
				return null;

			return new NavigationSplitterBarAccessibleObject( spltrBarElem ).AccessibleObject;
		}

		/// <summary>
		/// Used to retrieve the accessible object for the SplitterBar. This object is analogous to SplitterBarUIElement object.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public System.Windows.Forms.AccessibleObject SplitterBarAccessibleObject
		{
			get
			{
				// Don't create it in other styles.
				//
				if ( Style != UltraExplorerBarStyle.OutlookNavigationPane )
					return null;
				
				// Cached after the first successful creation. A null result is not cached, so
				// later reads retry creation.
				if ( null == splitterBarAccessibleObject )
					splitterBarAccessibleObject = this.CreateSplitterBarAccessibilityInstance( );

				return splitterBarAccessibleObject;
			}
		}

		internal protected virtual System.Windows.Forms.AccessibleObject CreateScrollBarAccessibilityInstance( )
		{
			// Checks the backing field so that reading the ScrollBar property does not happen when
			// no scroll bar exists. In that case the result is null.
			if ( null != scrollBar )
				return this.ScrollBar.CreateAccessibilityInstance( );

			return null;
		}

		/// <summary>
		/// Returns the accessible object for the scroll bar of the control.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public System.Windows.Forms.AccessibleObject ScrollBarAccessibleObject
		{
			get
			{
				// Unlike the two navigation pane objects above, this one exists only in the
				// Default style. In every other style it returns null.
				if ( UltraExplorerBarStyle.Default != this.Style )
					return null;
				
				if ( null == scrollBarAccessibleObject )
					scrollBarAccessibleObject = this.CreateScrollBarAccessibilityInstance( );

				return scrollBarAccessibleObject;
			}
		}
		#endregion // MS Accessibility

		#region ExplorerBarAccessibleObject Class

		/// <summary>
		/// Encapsulates the accessible information about the UltraExplorerBar.  Iterenates over the viewable gropus 
		/// then the viewable items.
		/// </summary>
		protected partial class ExplorerBarAccessibleObject : UltraControlBase.UltraControlAccessibleObject
		{
			/// <summary>
			/// The control this accessible object describes, kept alongside the reference passed to
			/// the base constructor.
			/// </summary>
			private UltraExplorerBar explorerBar;

			/// <summary>
			/// Initializes a new instance of the ExplorerBarAccessibleObject class.
			/// </summary>
			/// <param name="explorerBar">The explorerBar to which this is associated</param>
			public ExplorerBarAccessibleObject(UltraExplorerBar explorerBar): base( explorerBar ) 
			{
				this.explorerBar = explorerBar;
			}

			/// <summary>
			/// Gets the bounding box of the control
			/// </summary>
			public override System.Drawing.Rectangle Bounds 
			{
				get 
				{
					// Returns the base bounds unchanged.
					return base.Bounds;
				}
			}
		}
		#endregion //ExplorerBarAccessibleObject

		#region SaveSettings

		#region IPersistComponentSettings Interface Implementation

		/// <summary>
		/// Loads the settings associated with this component or entity from the registry.  
		/// </summary>
		public void LoadComponentSettings( )
		{
			// hasSettings records a successful load. hasBinary and hasXml record which formats
			// have already been attempted.
			bool hasSettings = false;
			bool hasBinary = false;

			bool hasXml = false;

			SaveSettingsFormat format = this.saveSettingsFormat;
			// Any other format value means nothing is loaded.
			if ( SaveSettingsFormat.Binary != format && SaveSettingsFormat.Xml != format )
				return;

			bool loadBinary = SaveSettingsFormat.Binary == format;

			// Since we're dealing with data structures that were not serialized and the new
			// state may not appropriately serialize all the old structures, we may have to
			// try to deserialize them using the old format (binary or xml).
			while ( !hasSettings && ( loadBinary ? !hasBinary : !hasXml ) )
			{
				if ( loadBinary )
				{
					hasBinary = true;

					byte[] binarySettings = this.Settings.BinaryData;

					if (null != binarySettings && binarySettings.Length > 0)
					{

						System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
						using (memoryStream)
						{
							memoryStream.Write(binarySettings, 0, binarySettings.Length);
							// The stream is rewound after writing so LoadFromBinary reads from the
							// start.
							memoryStream.Position = 0;

							// Wrap in try/catch in case there is an error in the deserialization
							//
							try
							{
								this.LoadFromBinary(memoryStream);
								hasSettings = true;
							}
							catch
							{
								// Eat any exceptions
							}
						}
					}
				}
				else
				{
					hasXml = true;

					string xmlSettings = Settings.XmlData;

					if (null != xmlSettings && xmlSettings.Length > 0)
					{
						System.IO.MemoryStream memoryStream = new System.IO.MemoryStream();
						using (memoryStream)
						{
							System.IO.StreamWriter writer = new System.IO.StreamWriter(memoryStream);
							writer.Write(xmlSettings);
							// The writer is flushed before rewinding so the encoded text actually
							// reaches the memory stream ahead of LoadFromXml.
							writer.Flush();
							memoryStream.Position = 0;

							// Wrap in try/catch in case there is an error in the deserialization
							//
							try
							{
								this.LoadFromXml(memoryStream);
								hasSettings = true;
							}
							catch
							{
								// Eat any exceptions
							}
						}
					}
				}

				// Switches format for the next pass. The loop condition then checks whether that
				// format was already tried.
				loadBinary = !loadBinary;
			}
		}

		/// <summary>
		/// Resets the settings saved for this component or entity 
		/// </summary>
		public void ResetComponentSettings( )
		{
			// Clears the stored settings only. The control's current state is left as it is.
			this.Settings.Reset( );
		}
		#endregion // IPersistComponentSettings Interface Implementation
		
		/// <summary>
		/// Determines whether or not user settings are loaded into the object at initialization
		/// </summary>
		[DefaultValue(false)]
		[cz("LC_Serialization")]
		[da("LD_UltraExplorerBar_P_SaveSettings")]		
		public bool SaveSettings
		{
			get
			{
				// Plain backing-field accessor with no side effects. Loading happens through
				// LoadComponentSettings.
				return this.saveSettings;
			}
			set
			{
				this.saveSettings = value;
			}
		}

		/// <summary>
		/// Gets or sets the registry key where the settings are stored. Returns an empty
		/// string if it has not been set.
		/// </summary>
		[cz("LC_Serialization")]
		[da("LD_UltraExplorerBar_P_SettingsKey")]		
		public string SettingsKey
		{
			get
			{
				// Returned as stored, with no defaulting in this accessor.
				return this.settingsKey;
			}
			set
			{
				this.settingsKey = value;
			}
		}

		#endregion //SaveSettings

		#region Mouse State

		internal bool IsLeftMouseButtonDown
		{
			get
			{
				// Returns false whenever the control is not on the active form, whatever the
				// physical button state.
				if ( !Utilities.IsControlOnActiveForm( this ) )
					return false;

				// Control.MouseButtons is a bit mask of all buttons currently held, so the Left
				// bit is isolated with an AND.
				return ( System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left ) == System.Windows.Forms.MouseButtons.Left;
			}
		}

		internal UltraExplorerBarItem LastHotTrackItem
		{
			get
			{
				// Simple backing-field accessor. No hot-tracking redraw is triggered here.
				return this.lastHotTrackItem;
			}
			set
			{
				this.lastHotTrackItem = value;
			}
		}

		#endregion // Mouse State

		#region BeginUpdate / EndUpdate

		/// <summary>
		/// Suspends painting and the verification of the visible groups.
		/// </summary>
		public override void BeginUpdate( )
		{
			// The base call suspends painting first, then visible-group verification is suspended,
			// for the duration of the batch.
			base.BeginUpdate( );
			this.VisibleGroupsManager.SuspendVisibleGroupVerification = true;
		}

		/// <summary>
		/// Resumes the verification of the visible groups and painting.
		/// </summary>
		/// <param name="invalidate">True to invalidate the control.</param>
		public override void EndUpdate( bool invalidate )
		{
			// Verification is switched back on before DirtyEverything so the rebuilt layout is
			// verified. DirtyEverything is passed false because invalidation is left to
			// base.EndUpdate and the caller's flag.
			this.VisibleGroupsManager.SuspendVisibleGroupVerification = false;
			this.DirtyEverything( false );
			base.EndUpdate( invalidate );
		}

		#endregion // BeginUpdate / EndUpdate

		#region DirtyEverything

		internal void DirtyEverything( bool invalidate )
		{
			VisibleGroupsManager vm = this.VisibleGroupsManager;
			UIElement uiElement = this.UIElement;

			// Both positions and the visible-group set are marked dirty so the first
			// VerifyVisibleGroups recomputes everything.
			vm.GroupPositionsDirty = true;
			vm.VisibleGroupsDirty = true;
			vm.VerifyVisibleGroups( );

			// Groups and item positioning may be effected by the scrollbar visibility
			// determination, so reset it.
			//
			this.ResetScrollbarMetrics( );			

			// Verifies a second time after the scroll bar metrics reset, because the first pass
			// may have been computed with a scroll bar decision that has since changed. Only the
			// visible-group flag is re-marked here.
			vm.VisibleGroupsDirty = true;
			vm.VerifyVisibleGroups( );
			// Marks the UI elements for rebuilding. They repaint immediately only when invalidate
			// is true.
			uiElement.DirtyChildElements( invalidate );
		}

		#endregion // DirtyEverything

		#region Application Styling

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		protected override Infragistics.Win.AppStyling.ComponentRole CreateComponentRole( )
		{
			// Supplies the role object that lets application styling resolve appearances for this
			// control.
			return new UltraExplorerBarRole( this );
		}

		internal void OnApplicationStyleChanged( )
		{
			// Like DirtyEverything but with one verification pass, no scroll bar metrics reset,
			// and forced invalidation.
			this.VisibleGroupsManager.GroupPositionsDirty = true;
			this.VisibleGroupsManager.VisibleGroupsDirty = true;
			this.VisibleGroupsManager.VerifyVisibleGroups( );
			this.UIElement.DirtyChildElements( true );
		}

		#endregion // Application Styling

		#region Scrollbars

		/// <summary>
		/// Fixed small-change step shared by the scrolling code of this class.
		/// </summary>
		private static readonly int SCROLLBAR_SMALL_CHANGE = 16;

		#endregion //Scrollbars

		#region SelectionImplementation

		#region OnDragEnd

		void ISelectionManager.OnDragEnd(bool cancelled)
		{
			// Ignores drag-end calls that arrive when no drag is in progress.
			if (!isInDragOperation)
				return;

			// Stop the timers
			//
			this.KillDragHoverTimer();
			this.KillDragScrollTimer();

			// A cancelled drag skips all moving and copying, but the drag state is still
			// terminated at the end.
			if (!cancelled)
			{
				bool oldDisableNotifications = this.DesignerChangeNotificationsDisabled;
				// Designer change notifications are muted while collections are rearranged. The
				// previous value is saved so the finally block can restore it.
				this.DesignerChangeNotificationsDisabled = true;

				try
				{
					// Whichever object is being dragged, item or group, is flagged as
					// repositioning. The same priority is used to clear the flag in the finally
					// block.
					if (this.ItemDragDropInfo != null && this.ItemDragDropInfo.DragItem != null)
						this.ItemDragDropInfo.DragItem.IsBeingRepositioned = true;
					else if (this.GroupDragDropInfo != null && this.GroupDragDropInfo.DragGroup != null)
						this.GroupDragDropInfo.DragGroup.IsBeingRepositioned = true;
					

					if (this.objectBeingDragged is UltraExplorerBarItem && this.ItemDragDropInfo.AllowDrop)
					{
						// Make sure we have a DropItem and that it has a parent (make sure it isn't)
						// an operation we are dropping on the top-level area of the ExplorerBar)
						if (this.ItemDragDropInfo.DropItem != null || this.ItemDragDropInfo.DropGroup != null)
						{
							UltraExplorerBarItem cloneSource = null;
							// The source group is captured before any move so the ItemDropped
							// event can report where the item came from.
							UltraExplorerBarGroup dragGroup = this.ItemDragDropInfo.DragItem.Group;

							// If this is a move operation, then just have the item reposition itself
							if (this.ItemDragDropInfo.DropItem != null)
							{
								if (this.ItemDragDropInfo.DragAction == ItemDragAction.Move)
								{
									// A move onto an item repositions the dragged item relative to
									// the drop item at the chosen position.
									this.ItemDragDropInfo.DragItem.Reposition(this.ItemDragDropInfo.DropItem, this.ItemDragDropInfo.DropPosition);

									this.ItemDragDropInfo.DropItem.EnsureItemInView(false);

								}
									// Otherwise, we are doing a copy operation.  Clone the item and insert it into the collection
								else if (this.ItemDragDropInfo.DragAction == ItemDragAction.Copy)
								{
									// Returning here still runs the finally block but skips
									// TerminateDragDropOperation at the end of the method.
									if (null == this.ItemDragDropInfo.DropItem.Group)
										return;

									cloneSource = this.ItemDragDropInfo.DragItem.Clone();

									ItemPosition dropPosition = this.ItemDragDropInfo.DropPosition;
									switch (dropPosition)
									{
										case ItemPosition.First:
											this.ItemDragDropInfo.DropItem.Group.Items.Insert(0, cloneSource);
											break;
										case ItemPosition.Last:
											this.ItemDragDropInfo.DropItem.Group.Items.Add(cloneSource);
											break;
										case ItemPosition.Previous:
											// Inserting at the drop item's own index pushes that
											// item down, so the clone lands just before it.
											this.ItemDragDropInfo.DropItem.Group.Items.Insert(this.ItemDragDropInfo.DropItem.Index, cloneSource);
											break;
										case ItemPosition.Next:
											// Next on the last item appends. For example, in a
											// group of 5 with the drop item at index 4 the clone
											// is added at the end, while a drop item at index 2
											// gets the clone inserted at 3.
											if (this.ItemDragDropInfo.DropItem.Index == this.ItemDragDropInfo.DropItem.Group.Items.Count - 1 || this.ItemDragDropInfo.DropItem.Group.Items.Count == 0)
												this.ItemDragDropInfo.DropItem.Group.Items.Add(cloneSource);
											else
												this.ItemDragDropInfo.DropItem.Group.Items.Insert(this.ItemDragDropInfo.DropItem.Index + 1, cloneSource);
											break;
									}
									cloneSource.EnsureItemInView(false);
								}
							}
								// If it isn't dropped on an item, it's being dropped on a group
							else if (this.ItemDragDropInfo.DropGroup != null)
							{
								// A move onto a group first removes the item from its current
								// group, then appends that same item to the drop group. A copy
								// appends a clone instead.
								if (this.ItemDragDropInfo.DragAction == ItemDragAction.Move)
									dragGroup.Items.Remove(this.ItemDragDropInfo.DragItem);

								UltraExplorerBarItem dropTarget = (this.ItemDragDropInfo.DragAction == ItemDragAction.Move) ? this.ItemDragDropInfo.DragItem : this.ItemDragDropInfo.DragItem.Clone();
								if (this.ItemDragDropInfo.DragAction == ItemDragAction.Copy)
									cloneSource = dropTarget;

								this.ItemDragDropInfo.DropGroup.Items.Add(dropTarget);
							}

							// The event action is taken from the dragged item's DragOperationType,
							// not from the DragAction used above.
							ItemDragAction action = (ItemDragAction)((this.ItemDragDropInfo.DragItem.DragOperationType == ItemDragOperation.Move) ? ItemDragOperation.Move : ItemDragOperation.Copy);
							// The event reports the clone for a copy and the original item for a
							// move.
							UltraExplorerBarItem droppedItem = (cloneSource == null) ? this.ItemDragDropInfo.DragItem : cloneSource;
							ItemDroppedEventArgs e = new ItemDroppedEventArgs(droppedItem, action, dragGroup);
							this.FireEvent(UltraExplorerBarEventIds.ItemDropped, e);

							// Positions are marked dirty and verified after the items collections
							// change, then the elements are marked for redraw with invalidation.
							this.VisibleGroupsManager.GroupPositionsDirty = true;
							this.VisibleGroupsManager.VerifyVisibleGroups( );
							this.UIElement.DirtyChildElements(true);

						}
					}
					else if (this.objectBeingDragged is UltraExplorerBarGroup && this.GroupDragDropInfo.AllowDrop && this.GroupDragDropInfo.DropGroup != null)
					{
					
						// pass the group's Index before it was moved
						int oldIndex = this.GroupDragDropInfo.DragGroup.Index;

						// Old index is read before removal, and after removal every index past the
						// dragged group shifts down by one. For groups A,B,C,D with A dropped Next
						// of C, removing A leaves B,C,D with C at index 1, so A is inserted at 2,
						// giving B,C,A,D.
						this.Groups.Remove(this.GroupDragDropInfo.DragGroup);

						ItemPosition dropPosition = this.GroupDragDropInfo.DropPosition;
						switch (dropPosition)
						{
							case ItemPosition.First:
								this.Groups.Insert(0, this.GroupDragDropInfo.DragGroup);
								break;
							case ItemPosition.Last:
								this.Groups.Add(this.GroupDragDropInfo.DragGroup);
								break;
							case ItemPosition.Previous:
								this.Groups.Insert(this.GroupDragDropInfo.DropGroup.Index, this.GroupDragDropInfo.DragGroup);
								break;
							case ItemPosition.Next:
								int newIndex = this.GroupDragDropInfo.DropGroup.Index;

								// When the drop group is now last, Add is used because inserting
								// at Count is avoided.
								if (newIndex == this.Groups.Count - 1)
									this.Groups.Add(this.GroupDragDropInfo.DragGroup);
								else
									this.Groups.Insert(newIndex + 1, this.GroupDragDropInfo.DragGroup);
								break;
						}
						// Unlike the item path, no layout verification is done here. The group is
						// scrolled into view and then GroupDropped reports its old index.
						this.GroupDragDropInfo.DragGroup.EnsureGroupInView();
						GroupDroppedEventArgs e = new GroupDroppedEventArgs(this.GroupDragDropInfo.DragGroup, oldIndex);
						this.FireEvent(UltraExplorerBarEventIds.GroupDropped, e);
					}
				}
				finally
				{
					// Runs even when the drop logic throws, so the repositioning flag and designer
					// notification state are always restored.
					if (this.ItemDragDropInfo != null && this.ItemDragDropInfo.DragItem != null)
						this.ItemDragDropInfo.DragItem.IsBeingRepositioned = false;
					else if (this.GroupDragDropInfo != null && this.GroupDragDropInfo.DragGroup != null)
						this.GroupDragDropInfo.DragGroup.IsBeingRepositioned = false;
					this.DesignerChangeNotificationsDisabled = oldDisableNotifications;
				}
			}
			// Clears the drag state for completed and cancelled drags alike.
			this.TerminateDragDropOperation();
		}

		#endregion //OnDragEnd

		#region IsMaxSelectedItemsExceeded

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			// We don't put a limit on this
			//
			return false;
		}

		#endregion //IsMaxSelectedItemsExceeded

		#region DoesDragNeedScrollVertical

		/// <summary>
		/// Returns true if the given point is within the area where vertical scrolling should occur during a drag operation
		/// </summary>
		/// <param name="mouseLocation">Contains the coordinates of the x, y location of the mouse relative to the parent control</param>
		/// <param name="timerInterval">Used to pass back the timer interval at which the drag scroll timer should operate</param>
		bool ISelectionManager.DoesDragNeedScrollVertical(System.Drawing.Point mouseLocation, ref int timerInterval)
		{
			// Always reports that no vertical scroll is needed and leaves timerInterval unchanged.
			return false;
		}

		#endregion //DoesDragNeedScrollVertical

		#endregion

		#region NavigationPaneExpansionButtonImage

		internal System.Drawing.Bitmap GetNavigationPaneExpansionButtonImage( bool expanded )
		{
			// Both arrays are created together on first use. Slot 0 holds the expanded image and
			// slot 1 the collapsed one.
			if ( null == this.navigationPaneExpansionButtonImages )
			{
				this.navigationPaneExpansionButtonImages = new System.Drawing.Bitmap[ 2 ];
				this.navigationPaneExpansionButtonImageStreams = new System.IO.Stream[ 2 ];
			}

			System.Type type = typeof( UltraExplorerBar );

			if ( expanded )
			{
				if ( null == this.navigationPaneExpansionButtonImages[ 0 ] )
				{
					// The resource name is resolved within the namespace of UltraExplorerBar. The
					// stream is kept in a field because GDI+ needs the source stream to stay open
					// for the life of an image created with Image.FromStream.
					this.navigationPaneExpansionButtonImageStreams[ 0 ] =
						type.Module.Assembly.GetManifestResourceStream( type, "chevron_left.bmp" );
					// The as cast yields null if the resource is not a bitmap, in which case
					// loading is tried again on the next call.
					this.navigationPaneExpansionButtonImages[ 0 ] = System.Drawing.Image.FromStream(
						this.navigationPaneExpansionButtonImageStreams[ 0 ] ) as System.Drawing.Bitmap;
				}

				return this.navigationPaneExpansionButtonImages[ 0 ];
			}

			if ( null == this.navigationPaneExpansionButtonImages[ 1 ] )
			{
				this.navigationPaneExpansionButtonImageStreams[ 1 ] =
					type.Module.Assembly.GetManifestResourceStream( type, "chevron_right.bmp" );
				this.navigationPaneExpansionButtonImages[ 1 ] = System.Drawing.Image.FromStream(
					this.navigationPaneExpansionButtonImageStreams[ 1 ] ) as System.Drawing.Bitmap;
			}

			return this.navigationPaneExpansionButtonImages[ 1 ];
		}

		#endregion // NavigationPaneExpansionButtonImage

		#region NavigationPaneExpansionMode

		/// <summary>
		/// Named default for the minimum height of the current-group area in the navigation pane.
		/// </summary>
		internal static readonly int DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT = 100;

		/// <summary>
		/// Defaults are no expansion mode, an expanded pane and a threshold of zero. They pair with
		/// the expansion logic below.
		/// </summary>
		internal static readonly NavigationPaneExpansionMode defaultNavigationPaneExpansionMode =
			Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpansionMode.None;

		internal static readonly NavigationPaneExpandedState defaultNavigationPaneExpandedState =
			Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;

		internal static readonly int defaultNavigationPaneExpansionThreshold = 0;

		private void VerifyNavigationPaneExpandedState( )
		{
			// With expansion mode None the pane is always treated as expanded, whatever state was
			// stored.
			NavigationPaneExpandedState expandedState = 
				NavigationPaneExpansionMode.None == this.NavigationPaneExpansionMode ?
				NavigationPaneExpandedState.Expanded : this.NavigationPaneExpandedState;

			bool expand = NavigationPaneExpandedState.Expanded == expandedState;
			this.NavigationPaneExpansionManager.ExpandNavigationPane( expand );

			// The stored field is then forced to Expanded as well, so later reads of the state
			// agree with what was applied.
			if ( NavigationPaneExpansionMode.None == navigationPaneExpansionMode )
				navigationPaneExpandedState = 
					Infragistics.Win.UltraWinExplorerBar.NavigationPaneExpandedState.Expanded;
		}

		#endregion // NavigationPaneExpansionMode

		#region ItemContainer

		/// <summary>
		/// The explicit IItemContainer member forwards to the control's own hit-testing.
		/// </summary>
		UltraExplorerBarGroup IItemContainer.GroupFromPoint( System.Drawing.Point point )
		{
			return this.GroupFromPoint( point );
		}

		UltraExplorerBarItem IItemContainer.ItemFromPoint( System.Drawing.Point point )
		{
			return this.ItemFromPoint( point );
		}

		internal IItemContainer ItemContainer
		{
			get
			{
				// While the navigation pane is collapsed, hit-testing goes to the flyout
				// container. If that container does not exist, the control itself is used instead.
				IItemContainer container = this.IsNavigationPaneCollapsed ? 
					this.NavigationPaneExpansionManager.FlyoutContainerControl : 
					this as IItemContainer;

				if ( null == container )
					container = this;

				return container;
			}
		}

		#endregion // ItemContainer

		#region ToolTipDisplayStyle

		internal ToolTipDisplayStyle ToolTipDisplayStyle
		{
			get
			{
				// Only the resolved Office2007 view style gets the Office2007 tooltip style. Every
				// other style gets Default.
				if ( UltraExplorerBarViewStyle.Office2007 != this.ViewStyleResolved )
					return ToolTipDisplayStyle.Default;

				return ToolTipDisplayStyle.Office2007;
			}
		}

		#endregion // ToolTipDisplayStyle

		#region OnGroupsCollectionCleared

		internal void OnGroupsCollectionCleared( )
		{
			// we need to reset the active item, selected group and active group on a Clear off the Groups
			// collection of an ExplorerBar
			this.activeItem = null;
			this.selectedGroup = null;
			this.activeGroup = null;
		}
		#endregion // OnGroupsCollectionCleared
		#region IValidatorClient

		#region IValidatorClient.IsValidatorSupported

		/// <summary>
		/// Always reports support for validators.
		/// </summary>
		bool IValidatorClient.IsValidatorSupported { get { return true; } }

		#endregion // IValidatorClient.IsValidatorSupported


		#endregion

		#region StopAnimation and EndAnimation

		private void StopAnimation() 
		{
			// Returns early when no animation is active.
			if (this.IsAnimationActive==false)
				return;
			// A pending animation is cancelled too, so it does not start after this stop.
			if (this.IsAnimationPending==true)
				this.animationPending = false;

			// end and clean up: unlike the timer tick, which cleans up before it ends, no tick does it here
			this.EndAnimation(true);
		}

		private void EndAnimation(bool cleanup)
		{
			// Animation type None needs no post-processing, but it still falls through to the
			// reset below.
			switch (this.animationType)
			{
				case AnimationTypes.None:
					break;
				case AnimationTypes.ListbarSlideUp:
				case AnimationTypes.ListbarSlideDown:
					// After a listbar slide, post-animation tasks run and the selected group's
					// container control is shown again.
					this.PerformListbarPostAnimationTasks();
					this.SelectedGroup.SetContainerControlVisibleStatus(true);
					break;
				case AnimationTypes.ExplorerBarExpand:
				case AnimationTypes.ExplorerBarCollapse:
					// Restores the scrollbars setting that the animation replaced and marks group
					// positions dirty so layout reflects it.
					if (this.animationScrollbarsValueChanged)
					{
						this.scrollbars = this.animationScrollbarsValueOriginal;
						this.VisibleGroupsManager.GroupPositionsDirty = true;
					}

					this.PerformExplorerBarPostAnimationTasks(this.animationGroup);
					// Container resizing was ignored during the animation and is re-enabled here
					// for container groups.
					if (animationGroup.IsControlContainer)
						animationGroup.IgnoreContainerControlResize = false;
					break;
			}

			// The type is always reset. The step counters and AnimationCleanup run only when
			// cleanup is true.
			this.animationType = AnimationTypes.None;
			if (cleanup)
			{
				this.animationStepCurrent = 0;
				this.animationStepsInitial = 0;
				this.animationStepsTotal = 0;
				this.AnimationCleanup();
			}
		}
		#endregion //StopAnimation

		#region Timer Intervals

		/// <summary>
		/// Drag timer intervals for hover and scroll, kept as fixed values.
		/// </summary>
		private static readonly int DRAG_HOVER_TIMER_INTERVAL = 1000;
		private static readonly int DRAG_SCROLL_TIMER_INTERVAL = 150;
		

		#endregion Timer Intervals

		#region Current CLR
		// returns true if running under CLR 1.x
		private static readonly bool IsClr1 = Environment.Version.Major == 1;
		#endregion Current CLR

		#region Constants
		/// <summary>
		/// Registry path string kept as a class-wide constant.
		/// </summary>
		internal static readonly string REG_KEY = @"Software\Infragistics\UltraWinExplorerBar";
		// These two constants are being used to determine the menu item IDs.
		// When the IDs are being generated, the base is added to the group
		// index.  They need to be far enough apart so as not to conflict.
		internal static readonly int MENUITEM_ID_BASE = 999900;
		/// <summary>
		/// With a group index added, group IDs start at 999000 and reach MENUITEM_ID_BASE only at
		/// index 900. Bumped-group IDs start at 998000 and reach group IDs at index 1000. For
		/// example, group index 5 gives 999005 and 998005.
		/// </summary>
		internal static readonly int GROUP_MENUITEM_ID_BASE = 999000;
		internal static readonly int BUMPED_GROUP_MENUITEM_ID_BASE = 998000;
		#endregion Constants

		#region Drag Constants

		/// <summary>
		/// Height of the strip used to detect drag scrolling.
		/// </summary>
		internal static readonly int DRAG_SCROLL_AREA_HEIGHT = 16;
		#endregion Drag Constants
		#region Events

		#region EventObjects
		/// <summary>
		/// Each event key is a distinct object instance. Only reference identity matters, so every
		/// event gets a unique key.
		/// </summary>
		private static readonly object EVENT_ACTIVEGROUPCHANGING			= new object();
		private static readonly object EVENT_ACTIVEGROUPCHANGED				= new object();
		private static readonly object EVENT_ACTIVEITEMCHANGING				= new object();
		private static readonly object EVENT_ACTIVEITEMCHANGED				= new object();
		private static readonly object EVENT_CONTEXTMENUINITIALIZING		= new object();
		private static readonly object EVENT_GROUPADDING					= new object();
		private static readonly object EVENT_GROUPADDED						= new object();
		private static readonly object EVENT_GROUPCLICK						= new object();
		private static readonly object EVENT_GROUPCOLLAPSING				= new object();
		private static readonly object EVENT_GROUPCOLLAPSED					= new object();
		private static readonly object EVENT_GROUPDRAGGING					= new object();
		private static readonly object EVENT_GROUPDRAGOVER					= new object();
		private static readonly object EVENT_GROUPDROPPED					= new object();
		private static readonly object EVENT_GROUPENTERINGEDITMODE			= new object();
		private static readonly object EVENT_GROUPENTEREDEDITMODE			= new object();
		private static readonly object EVENT_GROUPEXITINGEDITMODE			= new object();
		private static readonly object EVENT_GROUPEXITEDEDITMODE			= new object();
		private static readonly object EVENT_GROUPEXPANDING					= new object();
		private static readonly object EVENT_GROUPEXPANDED					= new object();
		private static readonly object EVENT_GROUPREMOVING					= new object();
		private static readonly object EVENT_GROUPREMOVED					= new object();
		private static readonly object EVENT_ITEMADDING 					= new object();
		private static readonly object EVENT_ITEMADDED						= new object();
		private static readonly object EVENT_ITEMCHECKSTATECHANGING 		= new object();
		private static readonly object EVENT_ITEMCHECKSTATECHANGED			= new object();
		private static readonly object EVENT_ITEMCLICK						= new object();
		private static readonly object EVENT_ITEMDOUBLECLICK				= new object();
		private static readonly object EVENT_ITEMDRAGGING					= new object();
		private static readonly object EVENT_ITEMDRAGOVER					= new object();
		private static readonly object EVENT_ITEMDROPPED					= new object();
		private static readonly object EVENT_ITEMENTERINGEDITMODE			= new object();
		private static readonly object EVENT_ITEMENTEREDEDITMODE			= new object();
		private static readonly object EVENT_ITEMEXITINGEDITMODE			= new object();
		private static readonly object EVENT_ITEMEXITEDEDITMODE				= new object();
		private static readonly object EVENT_ITEMREMOVING					= new object();
		private static readonly object EVENT_ITEMREMOVED					= new object();
		private static readonly object EVENT_SELECTEDGROUPCHANGING			= new object();
		private static readonly object EVENT_SELECTEDGROUPCHANGED			= new object();

		/// <summary>
		/// Separate keys for editor keyboard events, kept apart from the control's own events.
		/// </summary>
		private static readonly object EDITOR_EVENT_KEYDOWN					= new object();
		private static readonly object EDITOR_EVENT_KEYPRESS				= new object();
		private static readonly object EDITOR_EVENT_KEYUP					= new object();

		private static readonly object EVENT_NAVIGATIONCONTEXTMENUINITIALIZING = new object();

		private static readonly object EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING = new object();

		private static readonly object EVENT_OPENINNEWWINDOW = new object();

		
		/// <summary>
		/// Keys for the navigation pane expand/collapse and flyout lifecycle events.
		/// </summary>
		private static readonly object EVENT_NAVIGATIONPANECOLLAPSED = new object();
		private static readonly object EVENT_NAVIGATIONPANECOLLAPSING = new object();
		private static readonly object EVENT_NAVIGATIONPANEEXPANDED = new object();
		private static readonly object EVENT_NAVIGATIONPANEEXPANDING = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTCLOSED = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTDISPLAYING = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTDISPLAYED = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTRESIZING = new object();
		private static readonly object EVENT_NAVIGATIONPANEFLYOUTRESIZED = new object();
		#endregion //EventObjects
		#endregion //Events
	}
}
