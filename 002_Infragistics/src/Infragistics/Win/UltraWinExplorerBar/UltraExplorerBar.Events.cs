using System;
using System.Resources;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Text;
using System.Runtime.InteropServices;
using System.Configuration;		

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar Class

	/// <summary>
	/// Displays a collection of Explorer Bar items. This control is tailored for intuitive navigation.
	/// </summary>
	/// <remarks>
	/// <p class="body">The UltraExplorerBar is laid out very much like the Office98 Explorer Bar. 
	/// This control displays a collection of groups which in turn contain a collection of items. If 
	/// no group is expanded, an ultra explorer bar control cannot show any items since items must 
	/// reside in groups. As a result, at least one group must be expanded for items to show up.</p>
	/// <p class="body">The UltraExplorerBar control allows you to group data in an intuitive 
	/// navigation construct.  In this release of the product, Item data-binding is not supported.</p>
	/// <seealso cref="UltraExplorerBar.UltraExplorerBar()"/>
	/// <seealso cref="EmbeddableEditorBase"/>
	/// <seealso cref="UltraExplorerBarAppearance"/>
	/// <seealso cref="UltraExplorerBarGroup"/>
	/// <seealso cref="UltraExplorerBarItem"/>
	/// <seealso cref="UltraExplorerBarEventArgs"/> 
	/// <seealso cref="UltraExplorerBarGroupImageSize"/>
	/// </remarks>
	public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient
	{
		#region OnNavigationPaneCollapsing

		/// <summary>
		/// Raises the <see cref="NavigationPaneCollapsing"/> event.
		/// </summary>
		/// <param name="e">An <see cref="NavigationPaneCollapsingEventArgs"/> that contains the event data.</param>
		protected virtual void OnNavigationPaneCollapsing(NavigationPaneCollapsingEventArgs e)
		{
			// A null args object is rejected before any handler runs. The Debug.Assert stops debug
			// builds at the call site, and release builds still throw.
			if (e == null)
			{
				Debug.Assert(false);
				throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_24"));
			}

			// Handlers are kept in the shared EventsOptimized list under a static key instead of
			// in a delegate field. The "as" cast yields null when no handler of this type is
			// stored, and the check below then skips the call.
			NavigationPaneCollapsingEventHandler handler = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANECOLLAPSING] as NavigationPaneCollapsingEventHandler;

			// Handlers get the same args instance, so a handler that cancels the collapse changes
			// e for the caller to read after this returns.
			if (handler != null)
				handler(this, e);
		}

		#endregion // OnNavigationPaneCollapsing

		#region OnNavigationPaneExpanding

		/// <summary>
		/// Raises the <see cref="NavigationPaneExpanding"/> event.
		/// </summary>
		/// <param name="e">An <see cref="NavigationPaneExpandingEventArgs"/> that contains the event data.</param>
		protected virtual void OnNavigationPaneExpanding(NavigationPaneExpandingEventArgs e)
		{
			// Same null guard as OnNavigationPaneCollapsing. Null args never reach the handlers.
			if (e == null)
			{
				Debug.Assert(false);
				throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_24"));
			}

			// Looked up per call, so handlers added or removed between raises take effect on the
			// next raise.
			NavigationPaneExpandingEventHandler handler = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANEEXPANDING] as NavigationPaneExpandingEventHandler;

			if (handler != null)
				handler(this, e);
		}

		#endregion // OnNavigationPaneExpanding

		#region OnNavigationPaneFlyoutDisplaying

		/// <summary>
		/// Raises the <see cref="NavigationPaneFlyoutDisplaying"/> event.
		/// </summary>
		/// <param name="e">An <see cref="NavigationPaneFlyoutDisplayingEventArgs"/> that contains the event data.</param>
		protected virtual void OnNavigationPaneFlyoutDisplaying(NavigationPaneFlyoutDisplayingEventArgs e)
		{
			// Same null guard as the other navigation pane raisers.
			if (e == null)
			{
				Debug.Assert(false);
				throw new ArgumentException(Shared.SR.GetString("LE_V2_Exception_24"));
			}

			// Only the handler stored under the FlyoutDisplaying key is invoked. Handlers for the
			// Displayed notification are kept under a separate key.
			NavigationPaneFlyoutDisplayingEventHandler handler = this.EventsOptimized[UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTDISPLAYING] as NavigationPaneFlyoutDisplayingEventHandler;

			if (handler != null)
				handler(this, e);
		}

		#endregion // OnNavigationPaneFlyoutDisplaying

		#region FireEvent

		/// <summary>
		/// Dispatches a control event by its id to the matching On* method, which in turn invokes
		/// any handlers stored for it. Every id that reaches the switch is raised at most once per
		/// call, between one increment and one decrement of the in-progress count.
		/// </summary>
		internal void FireEvent(UltraExplorerBarEventIds id, System.EventArgs e)
		{
			// An id outside the enum returns quietly before the event manager is touched, so no
			// in-progress count is ever left raised for it.
			if (!Enum.IsDefined(typeof(UltraExplorerBarEventIds), id))
				return;

			// The event manager decides whether the event may fire now, for example while it is
			// suppressed or already running. When it says no, nothing is raised and the
			// in-progress count is left unchanged.
			if (!this.EventManager.CanFireEvent(id))
				return;

			// The count is raised before any handler runs, so CanFireEvent and other checks made
			// from inside a handler see this event as already in progress.
			this.EventManager.IncrementInProgress(id);

			// The try/finally keeps the increment and decrement paired even when a handler or an
			// On* method throws. Without it, an exception would leave the event counted as in
			// progress, and later checks could keep treating it as running.
			try
			{
				// Each case casts the args with "as". A mismatched args type becomes null, and the
				// On* methods in this file that check for null then throw ArgumentException. Keep
				// each id paired with the args type its handlers expect.
				switch (id)
				{
					case UltraExplorerBarEventIds.ActiveGroupChanging:
						this.OnActiveGroupChanging(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.ActiveGroupChanged:
						this.OnActiveGroupChanged(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.ActiveItemChanging:
						this.OnActiveItemChanging(e as CancelableItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ActiveItemChanged:
						this.OnActiveItemChanged(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ContextMenuInitializing:
						this.OnContextMenuInitializing(e as CancelableContextMenuInitializingEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupAdding:
						this.OnGroupAdding(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupAdded:
						this.OnGroupAdded(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupClick:
						this.OnGroupClick(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupCollapsing:
						this.OnGroupCollapsing(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupCollapsed:
						this.OnGroupCollapsed(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupDragging:
						this.OnGroupDragging(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupDragOver:
						this.OnGroupDragOver(e as GroupDragOverEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupDropped:
						this.OnGroupDropped(e as GroupDroppedEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupEnteringEditMode:
						this.OnGroupEnteringEditMode(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupExitedEditMode:
						this.OnGroupExitedEditMode(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupExpanding:
						this.OnGroupExpanding(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupExpanded:
						this.OnGroupExpanded(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupRemoving:
						this.OnGroupRemoving(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupRemoved:
						this.OnGroupRemoved(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemAdding:
						this.OnItemAdding(e as CancelableItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemAdded:
						this.OnItemAdded(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemCheckStateChanging:
						this.OnItemCheckStateChanging(e as CancelableItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemCheckStateChanged:
						this.OnItemCheckStateChanged(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemClick:
						this.OnItemClick(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemDoubleClick:
						this.OnItemDoubleClick(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemDragging:
						this.OnItemDragging(e as CancelableItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemDragOver:
						this.OnItemDragOver(e as ItemDragOverEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemDropped:
						this.OnItemDropped(e as ItemDroppedEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemEnteringEditMode:
						this.OnItemEnteringEditMode(e as CancelableItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemExitedEditMode:
						this.OnItemExitedEditMode(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemRemoving:
						this.OnItemRemoving(e as CancelableItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemRemoved:
						this.OnItemRemoved(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.SelectedGroupChanging:
						this.OnSelectedGroupChanging(e as CancelableGroupEventArgs);
						break;
					case UltraExplorerBarEventIds.SelectedGroupChanged:
						this.OnSelectedGroupChanged( e as GroupEventArgs );
						break;
					case UltraExplorerBarEventIds.GroupEnteredEditMode:
						this.OnGroupEnteredEditMode(e as GroupEventArgs);
						break;
					case UltraExplorerBarEventIds.GroupExitingEditMode:
						this.OnGroupExitingEditMode(e as CancelableGroupExitingEditModeEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemEnteredEditMode:
						this.OnItemEnteredEditMode(e as ItemEventArgs);
						break;
					case UltraExplorerBarEventIds.ItemExitingEditMode:
						this.OnItemExitingEditMode(e as CancelableItemExitingEditModeEventArgs);
						break;
					case UltraExplorerBarEventIds.NavigationContextMenuInitializing:
						this.OnNavigationContextMenuInitializing(e as CancelableNavigationContextMenuInitializingEventArgs);
						break;
					case UltraExplorerBarEventIds.NavigationOptionsDialogDisplaying:
						this.OnNavigationOptionsDialogDisplaying(e as CancelableNavigationOptionsDialogDisplayingEventArgs);
						break;
					case UltraExplorerBarEventIds.OpenInNewWindow:
						this.OnOpenInNewWindow(e as OpenInNewWindowEventArgs);
						break;
					// The Collapsed, Expanded and FlyoutDisplayed notifications take plain
					// EventArgs, so e is passed through without a cast.
					case UltraExplorerBarEventIds.NavigationPaneCollapsed:
						OnNavigationPaneCollapsed(e);
						break;
					case UltraExplorerBarEventIds.NavigationPaneCollapsing:
						OnNavigationPaneCollapsing(e as NavigationPaneCollapsingEventArgs);
						break;
					case UltraExplorerBarEventIds.NavigationPaneExpanded:
						OnNavigationPaneExpanded(e);
						break;
					case UltraExplorerBarEventIds.NavigationPaneExpanding:
						OnNavigationPaneExpanding(e as NavigationPaneExpandingEventArgs);
						break;
					// Flyout closing only has a "Closed" notification here. There is no cancelable
					// "Closing" counterpart in this switch.
					case UltraExplorerBarEventIds.NavigationPaneFlyoutClosed:
						OnNavigationPaneFlyoutClosed(e as NavigationPaneFlyoutClosedEventArgs);
						break;
					case UltraExplorerBarEventIds.NavigationPaneFlyoutDisplaying:
						OnNavigationPaneFlyoutDisplaying(e as NavigationPaneFlyoutDisplayingEventArgs);
						break;
					case UltraExplorerBarEventIds.NavigationPaneFlyoutDisplayed:
						OnNavigationPaneFlyoutDisplayed(e);
						break;
				}
			}
			finally
			{
				// Runs on every exit from the try, including exceptions, balancing the
				// IncrementInProgress above.
				this.EventManager.DecrementInProgress(id);
			}
		}
		#endregion // FireEvent

		#region Events

		#region ActiveGroupChanging

		/// <summary>
		/// Occurs when the ActiveGroup property is about to change
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the active group is changed. You can use the cancel property on the ActiveGroupChangingEventArg paramter to cancel the operation.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ActiveGroupChanging")]
		public event ActiveGroupChangingEventHandler ActiveGroupChanging
		{									
			// Each add and remove stores the handler in the shared EventsOptimized list under the
			// event's static key. FireEvent and the On* methods read it back from that list under
			// the same key, so the key here must match the key used when raising.
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ACTIVEGROUPCHANGING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ACTIVEGROUPCHANGING, value);
			}	
		}
		#endregion ActiveGroupChanging

		#region ActiveGroupChanged

		/// <summary>
		/// Occurs when the ActiveGroup property has changed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the active group has changed.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ActiveGroupChanged")]
		public event ActiveGroupChangedEventHandler ActiveGroupChanged
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ACTIVEGROUPCHANGED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ACTIVEGROUPCHANGED, value);
			}	
		}
		#endregion ActiveGroupChanged

		#region ActiveItemChanging

		/// <summary>
		/// Occurs when the ActiveItem is changing
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the active item in the navitgation bar changes. This event is fired only when changing the ActiveItem. To cancel the operation, set the Cancel property on the event args.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ActiveItemChanging")]
		public event ActiveItemChangingEventHandler ActiveItemChanging
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ACTIVEITEMCHANGING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ACTIVEITEMCHANGING, value);
			}	
		}
		#endregion ActiveItemChanging

		#region ActiveItemChanged

		/// <summary>
		/// Occurs when the ActiveItem is changed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just after the active item property changes. This event is fired only when changing the ActiveItem.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ActiveItemChanged")]
		public event ActiveItemChangedEventHandler ActiveItemChanged
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ACTIVEITEMCHANGED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ACTIVEITEMCHANGED, value);
			}	
		}
		#endregion ActiveItemChanged

		#region ContextMenuInitializing

		/// <summary>
		/// Called right before the context menu is displayed for an item or group.			
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the drop down for the Item or Group is shown to the user.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ContextMenuInitializing")]
		public event ContextMenuInitializingEventHandler ContextMenuInitializing
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_CONTEXTMENUINITIALIZING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_CONTEXTMENUINITIALIZING, value);
			}	
		}
		#endregion ContextMenuInitializing

		#region GroupAdding

		/// <summary>
		/// Occurs when a new group is being added
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after a new group is added through the Groups.Add method.</p>
		/// <p class="note">Note: This event is not fired when groups are added through the designer.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupAdding")]
		public event GroupAddingEventHandler GroupAdding
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPADDING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPADDING, value);
			}	
		}
		
		#endregion GroupAdding

		#region GroupAdded

		/// <summary>
		/// Occurs when a group is added
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after a group has been added when groups are added through the Groups.Add method.</p>
		/// <p class="note">Note: This event is not fired when groups are added through the designer.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupAdded")]
		public event GroupAddedEventHandler GroupAdded
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPADDED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPADDED, value);
			}	
		}
		#endregion GroupAdded

		#region GroupClick

		/// <summary>
		/// Occurs when a group is clicked
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired each time the mouse is down and up in the same group. </p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupClick")]
		public event GroupClickEventHandler GroupClick
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPCLICK, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPCLICK, value);
			}	
		}
		#endregion GroupClick

		#region GroupCollapsing

		/// <summary>
		/// Occurs when a group is about to be collapsed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before a group is collapsed. A group can be collapsed either by calling the API CollapseGroup or by the user manually through the user interface.</p>
		/// <p class="note">Note: due to the animation and other page processing, Order and Total count may not be sequential or correct.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupCollapsing")]
		public event GroupCollapsingEventHandler GroupCollapsing
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPCOLLAPSING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPCOLLAPSING, value);
			}	
		}
		#endregion GroupCollapsing

		#region GroupCollapsed

		/// <summary>
		/// Occurs when a group is collapsed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the group has been collapsed and any animation has be completed. </p>
		/// <p class="note">Note: due to the animation and other page processing, Order and Total count may not be sequential or correct.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupCollapsed")]
		public event GroupCollapsedEventHandler GroupCollapsed
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPCOLLAPSED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPCOLLAPSED, value);
			}	
		}
		#endregion GroupCollapsed

		#region GroupDragging

		/// <summary>
		/// Occurs when a group is being dragged
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the GroupDrag has been initiated but before we determine if the group can be dragged and will be dropped.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupDragging")]
		public event GroupDraggingEventHandler GroupDragging
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPDRAGGING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPDRAGGING, value);
			}	
		}
		#endregion GroupDragging

		#region GroupDragOver

		/// <summary>
		/// Occurs when a group is being dragged over.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the GroupDrag has been initiated but before we determine if the group can be dropped. Within the event you can set the drop point and select active or disabled cursors.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupDragOver")]
		public event GroupDragOverEventHandler GroupDragOver
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPDRAGOVER, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPDRAGOVER, value);
			}	
		}
		#endregion GroupDragOver

		#region GroupDropped

		/// <summary>
		/// Occurs when a group is dropped
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the group is dropped if the drop was accepted by the drop target.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupDropped")]
		public event GroupDroppedEventHandler GroupDropped
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPDROPPED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPDROPPED, value);
			}	
		}
		#endregion GroupDropped

		#region GroupEnteringEditMode

		/// <summary>
		/// Occurs when a group is about to enter edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before a group enters edit mode. Use the Cancel property on the event parameter to cancel the operation.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupEnteringEditMode")]
		public event GroupEnteringEditModeEventHandler GroupEnteringEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPENTERINGEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPENTERINGEDITMODE, value);
			}	
		}
		#endregion GroupEnteringEditMode
		
		#region GroupEnteredEditMode

		/// <summary>
		/// Occurs after a group has entered edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after a group enters edit mode.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupEnteredEditMode")]
		public event GroupEnteredEditModeEventHandler GroupEnteredEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPENTEREDEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPENTEREDEDITMODE, value);
			}	
		}
		#endregion GroupEnteredEditMode

		#region GroupExitingEditMode

		/// <summary>
		/// Occurs when a group is about to leave edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before a group leaves edit mode. Use the Cancel property on the event parameter to cancel the operation.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupExitingEditMode")]
		public event GroupExitingEditModeEventHandler GroupExitingEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPEXITINGEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPEXITINGEDITMODE, value);
			}	
		}
		#endregion GroupExitingEditMode

		#region GroupExitedEditMode

		/// <summary>
		/// Occurs after a group has left edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after a group leaves edit mode.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupExitedEditMode")]
		public event GroupExitedEditModeEventHandler GroupExitedEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPEXITEDEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPEXITEDEDITMODE, value);
			}	
		}
		#endregion GroupExitedEditMode

		#region GroupExpanding

		/// <summary>
		/// Occurs when after a group collapse, the group is about to expand			
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after a group is collapsed and before the group has started its expanding animation. </p>
		/// <p class="note">Note: due to the animation and other page processing, Order and Total count may not be sequential or correct.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupExpanding")]
		public event GroupExpandingEventHandler GroupExpanding
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPEXPANDING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPEXPANDING, value);
			}	
		}
		#endregion GroupExpanding

		#region GroupExpanded

		/// <summary>
		/// Occurs when a group is expanded
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the group has been expanded and any animation has be completed. </p>
		/// <p class="note">Note: due to the animation and other page processing, Order and Total count may not be sequential or correct.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupExpanded")]
		public event GroupExpandedEventHandler GroupExpanded
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPEXPANDED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPEXPANDED, value);
			}	
		}
		#endregion GroupExpanded

		#region GroupRemoving

		/// <summary>
		/// Occurs when a group is about to be removed		
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before a group is removed from the explorer bar through the Groups.Remove API.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupRemoving")]
		public event GroupRemovingEventHandler GroupRemoving
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPREMOVING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPREMOVING, value);
			}	
		}
		#endregion GroupRemoving

		#region GroupRemoved

		/// <summary>
		/// Occurs when after a group is about to be removed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired before a group is actually removed from the collection of available groups.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_GroupRemoved")]
		public event GroupRemovedEventHandler GroupRemoved
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_GROUPREMOVED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_GROUPREMOVED, value);
			}	
		}
		#endregion GroupRemoved

		#region ItemAdding

		/// <summary>
		/// Occurs when a new item is about to be added
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before a new item is added to the explorer bars collection through the Items.Add method.</p>
		/// <p class="note">Note: This event is not fired when items are added through the designer.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemAdding")]
		public event ItemAddingEventHandler ItemAdding
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMADDING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMADDING, value);
			}	
		}
		#endregion ItemAdding

		#region ItemAdded

		/// <summary>
		/// Occurs when a new item is added			
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just after a new item has been added to the explorer bars collection through the Items.Add method.</p>
		/// <p class="note">Note: This event is not fired when items are added through the designer.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemAdded")]
		public event ItemAddedEventHandler ItemAdded
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMADDED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMADDED, value);
			}	
		}
		#endregion ItemAdded

		#region ItemCheckStateChanging

		/// <summary>
		/// Occurs when the CheckState property for an item is about to change.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the checkbox state is changed.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemCheckStateChanging")]
		public event ItemCheckStateChangingEventHandler ItemCheckStateChanging
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMCHECKSTATECHANGING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMCHECKSTATECHANGING, value);
			}	
		}
		#endregion ItemCheckStateChanging

		#region ItemCheckStateChanged

		/// <summary>
		/// Occurs when the CheckState property of an item has been changed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the checkbox state is changed.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemCheckStateChanged")]
		public event ItemCheckStateChangedEventHandler ItemCheckStateChanged
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMCHECKSTATECHANGED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMCHECKSTATECHANGED, value);
			}	
		}
		#endregion ItemCheckStateChanged

		#region ItemClick

		/// <summary>
		/// Occurs when an item has been clicked
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired each time the item box is pressed and released.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemClick")]
		public event ItemClickEventHandler ItemClick
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMCLICK, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMCLICK, value);
			}	
		}
		#endregion ItemClick

		#region ItemDoubleClick

		/// <summary>
		/// Occurs when the item is double clicked
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired each time the item button is pressed and released within the double click time interval.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemDoubleClick")]
		public event ItemDoubleClickEventHandler ItemDoubleClick
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMDOUBLECLICK, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMDOUBLECLICK, value);
			}	
		}
		#endregion ItemDoubleClick

		#region ItemDragging

		/// <summary>
		/// Occurs when an item is being dragged
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the ItemDrag has been initiated but before we determine if the item can be dragged and will be dropped.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemDragging")]
		public event ItemDraggingEventHandler ItemDragging
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMDRAGGING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMDRAGGING, value);
			}	
		}
		#endregion ItemDragging

		#region ItemDragOver

		/// <summary>
		/// Occurs when an item is being dragged over.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the ItemDrag has been initiated but before we determine if the item can be dropped. Within the event you can set the drop point and select active or disabled cursors.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemDragOver")]
		public event ItemDragOverEventHandler ItemDragOver
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMDRAGOVER, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMDRAGOVER, value);
			}	
		}
		#endregion ItemDragOver

		#region ItemDropped

		/// <summary>
		/// Occurs when an item is dropped
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the item is dropped if the drop was accepted by the drop target.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemDropped")]
		public event ItemDroppedEventHandler ItemDropped
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMDROPPED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMDROPPED, value);
			}	
		}
		#endregion ItemDropped

		#region ItemEnteringEditMode

		/// <summary>
		/// Occurs when an item is about to enter edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before an item enters edit mode. Use the Cancel property on the event parameter to cancel the operation.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemEnteringEditMode")]
		public event ItemEnteringEditModeEventHandler ItemEnteringEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMENTERINGEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMENTERINGEDITMODE, value);
			}	
		}
		#endregion ItemEnteringEditMode
		
		#region ItemEnteredEditMode

		/// <summary>
		/// Occurs after an item has entered edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after an item enters edit mode.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemEnteredEditMode")]
		public event ItemEnteredEditModeEventHandler ItemEnteredEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMENTEREDEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMENTEREDEDITMODE, value);
			}	
		}
		#endregion ItemEnteredEditMode

		#region ItemExitingEditMode

		/// <summary>
		/// Occurs when an item is about to leave edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before an item leaves edit mode. Use the Cancel property on the event parameter to cancel the operation.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemExitingEditMode")]
		public event ItemExitingEditModeEventHandler ItemExitingEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMEXITINGEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMEXITINGEDITMODE, value);
			}	
		}
		#endregion ItemExitingEditMode

		#region ItemExitedEditMode

		/// <summary>
		/// Occurs after an item has left edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after an item leaves edit mode.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemExitedEditMode")]
		public event ItemExitedEditModeEventHandler ItemExitedEditMode
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMEXITEDEDITMODE, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMEXITEDEDITMODE, value);
			}	
		}
		#endregion ItemExitedEditMode

		#region ItemRemoving

		/// <summary>
		/// Occurs when an item is about to be removed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the item searched for to remove through the Items.Remove or Groups.Items.Remove method is removed from the items collection.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemRemoving")]
		public event ItemRemovingEventHandler ItemRemoving
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMREMOVING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMREMOVING, value);
			}	
		}
		#endregion ItemRemoving

		#region ItemRemoved

		/// <summary>
		/// Occurs when an item has been removed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just after the item has been removed from the items collection.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_ItemRemoved")]
		public event ItemRemovedEventHandler ItemRemoved
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_ITEMREMOVED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_ITEMREMOVED, value);
			}	
		}
		#endregion ItemRemoved
		
		#region NavigationContextMenuInitializing

		/// <summary>
		/// Occurs before the navigation context menu is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraExplorerBar_E_NavigationContextMenuInitializing" )]
		public event NavigationContextMenuInitializingEventHandler NavigationContextMenuInitializing
		{
			add
			{
				this.EventsOptimized.AddHandler( EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, value );
			}

			remove
			{
				this.EventsOptimized.RemoveHandler( EVENT_NAVIGATIONCONTEXTMENUINITIALIZING, value );
			}
		}
		#endregion // NavigationContextMenuInitializing

		#region NavigationOptionsDialogDisplaying

		/// <summary>
		/// Occurs before the navigation options dialog is displayed.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraExplorerBar_E_NavigationOptionsDialogDisplaying" )]
		public event NavigationOptionsDialogDisplayingEventHandler NavigationOptionsDialogDisplaying
		{
			add
			{
				this.EventsOptimized.AddHandler( EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING, value );
			}

			remove
			{
				this.EventsOptimized.RemoveHandler( EVENT_NAVIGATIONOPTIONSDIALOGDISPLAYING, value );
			}
		}
		#endregion // NavigationOptionsDialogDisplaying
		
		#region OpenInNewWindow

		/// <summary>
		/// Occurs when a new window is about to be opened.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraExplorerBar_E_OpenInNewWindow" )]
		public event OpenInNewWindowEventHandler OpenInNewWindow
		{
			add
			{
				this.EventsOptimized.AddHandler( EVENT_OPENINNEWWINDOW, value );
			}

			remove
			{
				this.EventsOptimized.RemoveHandler( EVENT_OPENINNEWWINDOW, value );
			}
		}
		#endregion // OpenInNewWindow

		#region SelectedGroupChanging

		/// <summary>
		/// Occurs when the SelectedGroup or SelectedGroups property is changing.
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired just before the selected group state is changed.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_SelectedGroupChanging")]
		public event SelectedGroupChangingEventHandler SelectedGroupChanging
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_SELECTEDGROUPCHANGING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_SELECTEDGROUPCHANGING, value);
			}	
		}
		#endregion SelectedGroupChanging

		#region SelectedGroupChanged

		/// <summary>
		/// Occurs when the SelectedGroup or SelectedGroups property has been changed
		/// </summary>
		/// <remarks>
		/// <p class="body">This event is fired after the selected group state is changed.</p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_SelectedGroupChanged")]
		public event SelectedGroupChangedEventHandler SelectedGroupChanged
		{									
			add
			{
				this.EventsOptimized.AddHandler(EVENT_SELECTEDGROUPCHANGED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_SELECTEDGROUPCHANGED, value);
			}	
		}
		#endregion SelectedGroupChanged


		#region NavigationPaneCollapsed
		/// <summary>
		/// Occurs when the NavigationPane has been collapsed.	
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneCollapsed")]
		public event EventHandler NavigationPaneCollapsed
		{
			// This event uses the plain EventHandler type, which matches FireEvent passing e
			// through uncast for NavigationPaneCollapsed.
			add
			{
				this.EventsOptimized.AddHandler(UltraExplorerBar.EVENT_NAVIGATIONPANECOLLAPSED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(UltraExplorerBar.EVENT_NAVIGATIONPANECOLLAPSED, value);
			}
		}
		#endregion NavigationPaneCollapsed		

		#region NavigationPaneCollapsing

		/// <summary>
		/// Occurs when the NavigationPane is about to be collapsed.	
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneCollapsing")]
		public event NavigationPaneCollapsingEventHandler NavigationPaneCollapsing
		{
			add
			{
				this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANECOLLAPSING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANECOLLAPSING, value);
			}
		}

		#endregion // NavigationPaneCollapsing

		#region NavigationPaneExpanded

		/// <summary>
		/// Occurs when the NavigationPane is expanded.	
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneExpanded")]
		public event EventHandler NavigationPaneExpanded
		{
			// This event also uses the plain EventHandler type, which matches FireEvent passing e
			// through uncast for NavigationPaneExpanded.
			add
			{
				this.EventsOptimized.AddHandler(UltraExplorerBar.EVENT_NAVIGATIONPANEEXPANDED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(UltraExplorerBar.EVENT_NAVIGATIONPANEEXPANDED, value);
			}
		}
		#endregion NavigationPaneExpanded

		#region NavigationPaneExpanding

		/// <summary>
		/// Occurs when the NavigationPane is expanding.	
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneExpanding")]
		public event NavigationPaneExpandingEventHandler NavigationPaneExpanding
		{
			add
			{
				this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEEXPANDING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEEXPANDING, value);
			}
		}

		#endregion // NavigationPaneExpanding

		#region NavigationPaneFlyoutClosed

		/// <summary>
		/// Occurs when the NavigationPane flyout closes.		
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneFlyoutClosed")]
		public event NavigationPaneFlyoutClosedEventHandler NavigationPaneFlyoutClosed
		{
			add
			{
				this.EventsOptimized.AddHandler(UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTCLOSED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTCLOSED, value);
			}
		}
		#endregion NavigationPane
		
		#region NavigationPaneFlyoutDisplayed

		/// <summary>
		/// Occurs after the NavigationPane flyout has displayed.	
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplayed")]
		public event EventHandler NavigationPaneFlyoutDisplayed
		{
			// This event also uses the plain EventHandler type, which matches FireEvent passing e
			// through uncast for NavigationPaneFlyoutDisplayed.
			add
			{
				this.EventsOptimized.AddHandler(UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTDISPLAYED, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(UltraExplorerBar.EVENT_NAVIGATIONPANEFLYOUTDISPLAYED, value);
			}
		}
		#endregion NavigationPaneFlyoutDisplayed

		#region NavigationPaneFlyoutDisplaying

		/// <summary>
		/// Occurs when the NavigationPane flyout is displaying.	
		/// </summary>
		[Shared.LocalizedDescription("LD_UltraExplorerBar_E_NavigationPaneFlyoutDisplaying")]
		public event NavigationPaneFlyoutDisplayingEventHandler NavigationPaneFlyoutDisplaying
		{
			add
			{
				this.EventsOptimized.AddHandler(EVENT_NAVIGATIONPANEFLYOUTDISPLAYING, value);
			}

			remove
			{
				this.EventsOptimized.RemoveHandler(EVENT_NAVIGATIONPANEFLYOUTDISPLAYING, value);
			}
		}

		#endregion // NavigationPaneFlyoutDisplaying

		#endregion

		#region ControlUIElement

		/// <summary>
		/// Returns the main UIElement of the control, creating it on first use.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// The element is created lazily, on first use. After Dispose clears the field, a
				// later read would create a new element.
				if (this.controlUIElement == null)
					this.controlUIElement = new UltraExplorerBarUIElement(this);

				return this.controlUIElement;
			}
		}

		#endregion // ControlUIElement

		#region DefaultSize

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				// 175 pixels wide by 230 pixels high, the size a newly placed control gets.
				return new Size(175, 230);
			}
		}

		/// <summary>
		/// Gives internal code the protected DefaultSize value, which other types in this assembly
		/// cannot reach directly.
		/// </summary>
		internal Size DefaultSizeInternal
		{
			get
			{
				return this.DefaultSize;
			}
		}

		#endregion // DefaultSize

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True to release managed and unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// Managed cleanup runs only when disposing is true. On the finalizer path, only
			// base.Dispose runs.
			if (disposing)
			{
				// Settings are saved first, while the control's state is still intact. Once the
				// elements, editor and images below are released, there would be nothing
				// meaningful left to save.
				if (this.saveSettings)
					this.SaveComponentSettings();

				// The UI element is released first and nulled, so the ControlUIElement getter
				// would build a new element if it were read after this point.
				if (this.controlUIElement != null)
				{
					this.controlUIElement.Dispose();
					this.controlUIElement = null;
				}

				if (this.defaultEmbeddableEditor != null)
				{
					// The editor is only told to exit edit mode and dispose itself if it has not
					// already been disposed elsewhere. The reference is cleared in either case.
					if (!this.defaultEmbeddableEditor.Disposed)
					{
						// An editor still in edit mode is taken out of it before it is disposed,
						// so it does not stay in an open editing state while it is torn down.
						if (this.defaultEmbeddableEditor.IsInEditMode)
							this.defaultEmbeddableEditor.ExitEditMode(true, false);

						this.defaultEmbeddableEditor.Dispose();
					}

					this.defaultEmbeddableEditor = null;
				}

				if (this.license != null)
				{
					this.license.Dispose();
					this.license = null;
				}

				if (this.expansionButtonImage != null)
				{
					this.expansionButtonImage.Dispose();
					this.expansionButtonImage = null;
				}

				if (this.expansionButtonImageRotated != null)
				{
					this.expansionButtonImageRotated.Dispose();
					this.expansionButtonImageRotated = null;
				}

				if (this.expansionIndicatorCollapsedImage != null)
				{
					this.expansionIndicatorCollapsedImage.Dispose();
					this.expansionIndicatorCollapsedImage = null;
				}

				if (this.expansionIndicatorExpandedImage != null)
				{
					this.expansionIndicatorExpandedImage.Dispose();
					this.expansionIndicatorExpandedImage = null;
				}

				if (this.defaultItemImageSmall != null)
				{
					this.defaultItemImageSmall.Dispose();
					this.defaultItemImageSmall = null;
				}

				if (this.defaultItemImageLarge != null)
				{
					this.defaultItemImageLarge.Dispose();
					this.defaultItemImageLarge = null;
				}

				// The image streams are closed after the images built from them have been
				// disposed.
				if (this.defaultItemImageStreamSmall != null)
				{
					this.defaultItemImageStreamSmall.Close();
					this.defaultItemImageStreamSmall = null;
				}

				if (this.defaultItemImageStreamLarge != null)
				{
					this.defaultItemImageStreamLarge.Close();
					this.defaultItemImageStreamLarge = null;
				}

				if (this.dragCursor != null)
				{
					this.dragCursor.Dispose();
					this.dragCursor = null;
				}

				if (this.dragPlusCursor != null)
				{
					this.dragPlusCursor.Dispose();
					this.dragPlusCursor = null;
				}

				// The Tick handler is unhooked before the timer is disposed, so the timer's
				// delegate list no longer refers to this control.
				if (this.dragHoverTimer != null)
				{
					this.dragHoverTimer.Tick -= new EventHandler(this.OnDragHover);
					this.dragHoverTimer.Dispose();
					this.dragHoverTimer = null;
				}

				// Same unhook-then-dispose order as the hover timer.
				if (this.dragScrollTimer != null)
				{
					this.dragScrollTimer.Tick -= new EventHandler(this.OnDragScroll);
					this.dragScrollTimer.Dispose();
					this.dragScrollTimer = null;
				}

				// Index 0 and index 1 are released the same way. Each image is disposed before the
				// stream at the same index is closed, and then both slots are cleared. The image
				// and stream arrays are used in pairs at these indexes.
				if (this.navigationPaneExpansionButtonImages != null)
				{
					if (this.navigationPaneExpansionButtonImages[0] != null)
					{
						this.navigationPaneExpansionButtonImages[0].Dispose();
						this.navigationPaneExpansionButtonImageStreams[0].Close();
						this.navigationPaneExpansionButtonImages[0] = null;
						this.navigationPaneExpansionButtonImageStreams[0] = null;
					}

					if (this.navigationPaneExpansionButtonImages[1] != null)
					{
						this.navigationPaneExpansionButtonImages[1].Dispose();
						this.navigationPaneExpansionButtonImageStreams[1].Close();
						this.navigationPaneExpansionButtonImages[1] = null;
						this.navigationPaneExpansionButtonImageStreams[1] = null;
					}
				}

				if (this.navigationPaneExpansionManager != null)
				{
					this.navigationPaneExpansionManager.Dispose();
					this.navigationPaneExpansionManager = null;
				}

				// Animation cleanup is done only when animation is enabled.
				if (this.AnimationEnabled)
				{
					this.AnimationCleanup();

					// A single EndGraphicsCaching call is made, and only when the counter is above
					// zero, so the counter drops by one at most here and never goes below zero.
					if (this.graphicsCacheCounter > 0)
					{
						DrawUtility.EndGraphicsCaching();
						this.graphicsCacheCounter--;
					}

					// The animation type is reset so that no animation path treats the control as
					// still animating after disposal.
					this.animationType = UltraExplorerBar.AnimationTypes.None;
				}
			}

			// Called on both paths, after this control's own resources, so the base class is torn
			// down last.
			base.Dispose(disposing);
		}

		#endregion // Dispose

		#region IsInputKey

		/// <summary>
		/// Determines whether the specified key is an input key for the control.
		/// </summary>
		/// <param name="keyData">One of the <see cref="Keys"/> values.</param>
		/// <returns>True if the key is an input key; otherwise false.</returns>
		protected override bool IsInputKey(Keys keyData)
		{
			// Key classification is delegated to a shared helper, passing this control along with
			// the key.
			return IsInputKeyHelper(this, keyData);
		}

		#endregion // IsInputKey
	}

	#endregion UltraExplorerBar Class
}
