/*
 * Lets the explorer bar save its settings, keep group selection, scroll position and item check
 * state consistent, run in-place text editing of groups and items, and scroll or open groups while
 * something is dragged. Settings are written into a SerializationInfo only when their
 * ShouldSerialize check passes. An editing session runs through the editor's events: entering edit
 * mode records the active group or item in objectInEditMode, exiting commits the edited text
 * unless the last key pressed was Escape, and the after-exit handler clears that field and
 * detaches all handlers. During a drag, a hover timer opens the group under the cursor and a
 * scroll timer scrolls while the cursor is near an edge, then replays a mouse move.
 * TerminateDragDropOperation stops both timers and clears the shared drag state.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	public partial class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, IImageListProvider, System.ComponentModel.ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager, IItemContainer, System.Configuration.IPersistComponentSettings, IValidatorClient
	{
		#region Serialization

		/// <summary>
		/// Writes each setting into info only when its ShouldSerialize method returns true, so
		/// settings that fail that check produce no entry at all. The string key names each stored
		/// value, so renaming a key changes the shape of the saved data.
		/// </summary>
		protected internal virtual void SerializationHelper( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			if ( this.ShouldSerializeAcceptsFocus() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AcceptsFocus", this.acceptsFocus );

			if ( this.ShouldSerializeAnimationEnabled() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AnimationEnabled", this.animationEnabled );

			if ( this.ShouldSerializeAnimationSpeed() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AnimationSpeed", this.animationSpeed );

			if ( this.ShouldSerializeAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
				
			if ( this.ShouldSerializeAppearances() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearances", this.appearances);

			if ( this.ShouldSerializeAutoScrollStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "AutoScrollStyle", this.autoScrollStyle );

			if ( this.ShouldSerializeBorderStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "BorderStyle", this.borderStyle );

			if ( this.ShouldSerializeColumnCount() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnCount", this.columnCount );

			if ( this.ShouldSerializeColumnSpacing() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ColumnSpacing", this.columnSpacing );

			if ( this.ShouldSerializeGroups() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Groups", this.groups );

			if ( this.ShouldSerializeGroupSettings() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupSettings", this.groupSettings );

			if ( this.ShouldSerializeGroupSpacing() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "GroupSpacing", this.groupSpacing );

			if ( this.ShouldSerializeImageSizeLarge() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageSizeLarge", this.imageSizeLarge );

			if ( this.ShouldSerializeImageSizeSmall() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageSizeSmall", this.imageSizeSmall );

			if ( this.ShouldSerializeImageTransparentColor() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ImageTransparentColor", this.imageTransparentColor );

			if ( this.ShouldSerializeItemSettings() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ItemSettings", this.itemSettings );								

			if ( this.ShouldSerializeMargins() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Margins", this.margins );								

			if ( this.ShouldSerializeNavigationAllowGroupReorder() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationAllowGroupReorder", this.navigationAllowGroupReorder );

			if ( this.ShouldSerializeNavigationMaxGroupHeaders() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationMaxGroupHeaders", this.navigationMaxGroupHeaders );

			if ( this.ShouldSerializeNavigationCurrentGroupAreaMinHeight() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationCurrentGroupAreaMinHeight", this.navigationCurrentGroupAreaMinHeight );

			if ( this.ShouldSerializeNavigationCurrentGroupAreaHeaderVisible() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationCurrentGroupAreaHeaderVisible", this.navigationCurrentGroupAreaHeaderVisible );

			if ( this.ShouldSerializeScrollBarLook() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ScrollBarLook", this.scrollBarLook );

			if ( this.ShouldSerializeScrollbars() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Scrollbars", this.scrollbars );

			if ( this.ShouldSerializeShowDefaultContextMenu() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ShowDefaultContextMenu", this.showDefaultContextMenu );

			if ( this.ShouldSerializeStateButtonCheckStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "StateButtonCheckStyle", this.stateButtonCheckStyle );

			if ( this.ShouldSerializeStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Style", this.style );

			if ( this.ShouldSerializeUseLargeGroupHeaderImages() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseLargeGroupHeaderImages", this.useLargeGroupHeaderImages );

			if ( this.ShouldSerializeUseLargeNavigationOverflowButtonImages() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "UseLargeNavigationOverflowButtonImages", this.useLargeNavigationOverflowButtonImages );

			if ( this.ShouldSerializeViewStyle() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "ViewStyle", this.viewStyle );

			if ( this.ShouldSerializeNavigationSplitterAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationSplitterAppearance", this.navigationSplitterAppearanceHolder );

			if ( this.ShouldSerializeNavigationOverflowButtonAreaAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "NavigationOverflowButtonAreaAppearance", this.navigationOverflowButtonAreaAppearanceHolder );

            if (this.ShouldSerializeNavigationPaneExpandedState())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationPaneExpandedState", this.navigationPaneExpandedState);

            if (this.ShouldSerializeNavigationPaneExpansionMode())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationPaneExpansionMode", this.navigationPaneExpansionMode);

            if (this.ShouldSerializeNavigationPaneExpansionThreshold())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationPaneExpansionThreshold", this.navigationPaneExpansionThreshold);

            if (this.ShouldSerializeNavigationPaneFlyoutMaximumSize())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationPaneFlyoutMaximumSize", this.navigationPaneFlyoutMaximumSize);

            if (this.ShouldSerializeNavigationPaneFlyoutMinimumSize())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationPaneFlyoutMinimumSize", this.navigationPaneFlyoutMinimumSize);

            if (this.ShouldSerializeNavigationOverflowButtonAreaVisible())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationOverflowButtonAreaVisible", this.navigationOverflowButtonAreaVisible);

            if (this.ShouldSerializeNavigationPaneFlyoutSize())
                Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "NavigationPaneFlyoutSize", this.navigationPaneFlyoutSize);

			// The selected group is stored through a SelectedGroupSerializer wrapper rather than
			// as the group itself, and only when a group is selected; with no selection there is
			// no SelectedGroup entry.
			if (this.selectedGroup != null)
			{
				UltraExplorerBarStreamer.SelectedGroupSerializer selectedGroupSerializer = new UltraExplorerBarStreamer.SelectedGroupSerializer(this.selectedGroup);
				Infragistics.Shared.Serialization.Utils.SerializeProperty(info, "SelectedGroup", selectedGroupSerializer);
			}
		}
		#endregion // Serialization

		#region	SetScrollBarStyle

		/// <summary>
		/// Each branch changes only the scroll bar properties it names: the Office2000 branch sets
		/// the themed alpha but leaves ViewStyle alone, and the Office2007 branch sets ViewStyle
		/// but leaves the alpha alone. The last branch resets both. With no scroll bar nothing
		/// happens.
		/// </summary>
		internal void SetScrollBarStyle()
		{
			if ( this.scrollBar != null && this.IsViewStyleOffice2000 )
				this.scrollBar.ScrollBarLook.Appearance.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			else if ( this.scrollBar != null && this.IsViewStyleOffice2007 ) 
			{				
				this.scrollBar.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Outlook2007;
			}
			else if(this.scrollBar!=null)
			{
				this.scrollBar.ScrollBarLook.Appearance.ThemedElementAlpha = Infragistics.Win.Alpha.Default;
				this.scrollBar.ViewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default;
			}
		}
		#endregion // SetScrollBarStyle		
		
		#region ToggleGroupVisibility
		
		/// <summary>
		/// Flips Visible, then in listbar, toolbox and navigation pane styles keeps a visible group
		/// selected. For example, with groups 0 to 3, where 1 is selected, 2 is hidden and 3 is
		/// visible, hiding 1 selects 3. If no later group is visible, the search goes backward from
		/// 0. If no group is visible at all, the selection is left as it was.
		/// </summary>
		internal void ToggleGroupVisibility( UltraExplorerBarGroup group )
		{
			group.Visible = !group.Visible;
			if ( ( this.IsListbarStyle || this.IsToolboxStyle || this.IsOutlookNavigationPaneStyle ) && 
				!group.Visible && group.Selected )
			{
				int i;
				for ( i = group.Index + 1; i < this.Groups.Count; i++ )
				{
					if ( this.Groups[i].VisibleResolved )
					{
						this.SelectedGroup = this.Groups[i];
						return;
					}
				}
				for ( i = group.Index - 1; i > -1; i-- )
				{
					if ( this.Groups[i].VisibleResolved )
					{
						this.SelectedGroup = this.Groups[i];
						return;
					}
				}
				return;
			}
			// Reached only when the branch above did not return. A group that has just become
			// visible takes the selection when nothing is selected or the selected group no longer
			// resolves as visible.
			if ( ( this.IsListbarStyle || this.IsToolboxStyle || this.IsOutlookNavigationPaneStyle ) &&
				group.Visible && ( this.SelectedGroup == null || !this.SelectedGroup.VisibleResolved ) )
			{
				this.SelectedGroup = group;
			}
		}

		#endregion // ToggleGroupVisibility

		#region VerifyScrollPosition

		/// <summary>
		/// Re-clamps the stored scroll position with the overload below and writes the field back
		/// only when the clamped value differs.
		/// </summary>
		internal void VerifyScrollPosition()
		{
			int verifiedScrollPosition = this.VerifyScrollPosition( this.scrollPosition );
			if ( this.scrollPosition != verifiedScrollPosition )
				this.scrollPosition = verifiedScrollPosition;
		}

		/// <summary>
		/// Keeps the content's bottom from scrolling above the bottom of the viewport, which is the
		/// area inside the borders minus the margins. Example: ScrollHeight 500, viewport 300,
		/// request 350 gives 500 - 350 = 150 &lt; 300, so the result is 200. With ScrollHeight 200
		/// the result is -100, which is clamped to 0. A request of exactly 0 returns at once
		/// without this check.
		/// </summary>
		internal int VerifyScrollPosition( int scrollPosition )
		{
			if ( scrollPosition == 0 )
				return scrollPosition;

			int verifiedScrollPosition = scrollPosition;
			System.Drawing.Rectangle explorerBarUIElementRectMinusMargins = UltraExplorerBarUtility.RectMinusMargins( this.ControlUIElement.RectInsideBorders, this.MarginsResolved );
			if ( this.VisibleGroupsManager.ScrollHeight - verifiedScrollPosition < explorerBarUIElementRectMinusMargins.Height )
				verifiedScrollPosition = this.VisibleGroupsManager.ScrollHeight - explorerBarUIElementRectMinusMargins.Height;
			if ( verifiedScrollPosition < 0 )
				verifiedScrollPosition = 0;
			return verifiedScrollPosition;
		}
		#endregion // VerifyScrollPosition
		
		#region CheckItem

		/// <summary>
		/// Does nothing for an item that has no ExplorerBar or no Group. When allowCancel is true,
		/// the ItemCheckStateChanging event runs first, and cancelling it returns before any state
		/// changes.
		/// </summary>
		internal void CheckItem( UltraExplorerBarItem item, bool newValue, bool allowCancel )
		{
			if ( item.ExplorerBar == null || item.Group == null )
				return;

			if ( allowCancel )
			{
			CancelableItemEventArgs eventArgs = new CancelableItemEventArgs( item );
			this.FireEvent( UltraExplorerBarEventIds.ItemCheckStateChanging, eventArgs );
			if ( eventArgs.Cancel )
				return;
			}

			// Only checking an item clears others. Unchecking affects just this item.
			// InternalSetChecked is used here, so the changed events are raised explicitly below.
			item.InternalSetChecked( newValue );
			UltraExplorerBarItem itemToUncheck = null;
			if ( newValue )
			{
				// ExclusiveWithinControl clears checked items in every group. Any other resolved
				// style clears checked items only in this item's group.
				if ( this.StateButtonCheckStyleResolved == StateButtonCheckStyle.ExclusiveWithinControl )
				{
					foreach ( UltraExplorerBarGroup group in item.ExplorerBar.Groups )
					{
						foreach ( UltraExplorerBarItem groupItem in group.Items )
						{
							if ( groupItem != item && groupItem.Checked )
							{
								// itemToUncheck keeps only the last item cleared. If several other
								// items were checked, only that one gets the follow-up changed
								// event and property notification.
								itemToUncheck = groupItem;
								groupItem.InternalSetChecked( false );
							}
						}
					}
				}
				else
				{
					foreach ( UltraExplorerBarItem groupItem in item.Group.Items )
					{
						if ( groupItem != item && groupItem.Checked )
						{
							itemToUncheck = groupItem;
							groupItem.InternalSetChecked( false );
						}
					}
				}
			}
			// The item's ItemCheckStateChanged event and Checked notification come first, then
			// those of the item that was unchecked.
			ItemEventArgs eventArgs2 = new ItemEventArgs( item );
			this.FireEvent( UltraExplorerBarEventIds.ItemCheckStateChanged, eventArgs2 );
			item.NotifyPropChange( PropertyIds.Checked );
			if ( itemToUncheck != null )
			{
				ItemEventArgs eventArgs3 = new ItemEventArgs( itemToUncheck );
				this.FireEvent( UltraExplorerBarEventIds.ItemCheckStateChanged, eventArgs3 );
				itemToUncheck.NotifyPropChange( PropertyIds.Checked );
			}
		}

		#endregion // CheckItem

		#region GetItemToUncheck

		/// <summary>
		/// Returns the first checked item, in group order and then item order, or null if none is
		/// checked. It does not skip any particular item. In control-wide mode the group argument
		/// is ignored; otherwise only that group is searched, and it must be non-null.
		/// </summary>
		internal UltraExplorerBarItem GetItemToUncheck( UltraExplorerBarGroup group )
		{
			if ( this.StateButtonCheckStyleResolved == StateButtonCheckStyle.ExclusiveWithinControl )
			{
				foreach ( UltraExplorerBarGroup eachGroup in this.Groups )
				{
					foreach ( UltraExplorerBarItem groupItem in eachGroup.Items )
					{
						if ( groupItem.Checked )
							return groupItem;
					}
				}
			}
			else
			{		
				foreach ( UltraExplorerBarItem item in group.Items )
				{
					if ( item.Checked )
						return item;
				}
			}
			return null;
		}

		#endregion // GetItemToUncheck

		#region UncheckAllItems

		/// <summary>
		/// Passes allowCancel false, so no ItemCheckStateChanging handler can veto an uncheck. Each
		/// unchecked item still raises ItemCheckStateChanged.
		/// </summary>
		internal void UncheckAllItems()
		{
			foreach ( UltraExplorerBarGroup group in this.Groups )
			{
				foreach ( UltraExplorerBarItem item in group.Items )
				{
					if ( item.Checked )
					{
						this.CheckItem( item, false, false );
					}
				}
			}
		}

		#endregion // UncheckAllItems

		#region ResetAllGroupItemScrollPositions

		/// <summary>
		/// Sets every group's item scroll offset back to the top, 0.
		/// </summary>
		internal void ResetAllGroupItemScrollPositions()
		{
			foreach ( UltraExplorerBarGroup group in this.Groups )
			{
				group.ItemScrollPosition = 0;
			}
		}

		#endregion // ResetAllGroupItemScrollPositions
		
		#region ResetAllGroupImagePaddingSmall

		/// <summary>
		/// Asks each group to reset its own small image padding; groups are visited in collection
		/// order.
		/// </summary>
		internal void ResetAllGroupImagePaddingSmall()
		{
			foreach ( UltraExplorerBarGroup group in this.Groups )
			{
				group.ResetImagePaddingSmall();
			}
		}

		#endregion // ResetAllGroupImagePaddingSmall

		#region Edit-related Methods

		#region HookIntoEditorEvents

		/// <summary>
		/// Attaches the seven editor events that drive an editing session. UnHookFromEditorEvents
		/// must remove exactly this set. Delegates built from the same instance method compare
		/// equal, so the -= calls there detach these handlers. Calling this twice adds each handler
		/// twice. A null editor is ignored.
		/// </summary>
		internal void HookIntoEditorEvents( EmbeddableEditorBase editor )
		{
			if ( editor == null )
				return;

			editor.BeforeEnterEditMode		+= new CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
			editor.AfterEnterEditMode		+= new EventHandler( this.OnEditor_AfterEnterEditMode );
			editor.BeforeExitEditMode		+= new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );
			editor.AfterExitEditMode		+= new EventHandler( this.OnEditor_AfterExitEditMode );
			editor.KeyDown					+= new KeyEventHandler( this.OnEditor_KeyDown );
			editor.KeyPress					+= new KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp					+= new KeyEventHandler( this.OnEditor_KeyUp );
		}

		#endregion // HookIntoEditorEvents

		#region UnHookFromEditorEvents

		internal void UnHookFromEditorEvents( EmbeddableEditorBase editor )
		{
			if ( editor == null )
				return;

			editor.BeforeEnterEditMode		-= new CancelEventHandler( this.OnEditor_BeforeEnterEditMode );
			editor.AfterEnterEditMode		-= new EventHandler( this.OnEditor_AfterEnterEditMode );
			editor.BeforeExitEditMode		-= new BeforeExitEditModeEventHandler( this.OnEditor_BeforeExitEditMode );
			editor.AfterExitEditMode		-= new EventHandler( this.OnEditor_AfterExitEditMode );
			editor.KeyDown					-= new KeyEventHandler( this.OnEditor_KeyDown );
			editor.KeyPress					-= new KeyPressEventHandler( this.OnEditor_KeyPress );
			editor.KeyUp					-= new KeyEventHandler( this.OnEditor_KeyUp );
		}

		#endregion // UnHookFromEditorEvents

		#region Editor Event Handler

		#region OnEditor_KeyDown

		/// <summary>
		/// Records the full KeyData, including modifier keys, so the before-exit handler can tell
		/// whether Escape ended the edit. Shift+Escape does not equal Keys.Escape. The key is then
		/// raised as the control's own KeyDown through the base implementation.
		/// </summary>
		internal void OnEditor_KeyDown( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			this.lastEditorKeyDownKeyData = e.KeyData;
			
			base.OnKeyDown( e );
		}

		#endregion // OnEditor_KeyDown

		#region OnEditor_KeyPress

		/// <summary>
		/// Forwards the editor's key press so it is raised as the control's own KeyPress.
		/// </summary>
		internal void OnEditor_KeyPress( object sender, System.Windows.Forms.KeyPressEventArgs e )
		{
			base.OnKeyPress( e );
		}

		#endregion // OnEditor_KeyPress

		#region OnEditor_KeyUp

		/// <summary>
		/// Forwards the editor's key release so it is raised as the control's own KeyUp.
		/// </summary>
		internal void OnEditor_KeyUp( object sender, System.Windows.Forms.KeyEventArgs e )
		{
			base.OnKeyUp( e );
		}

		#endregion // OnEditor_KeyUp

		#region OnEditor_BeforeEnterEditMode

		/// <summary>
		/// A group takes precedence over an item when both are active. On cancel, the handlers are
		/// detached from that object's resolved editor and the edit is refused. Otherwise
		/// objectInEditMode is recorded, and the exit handlers depend on it. With neither a group
		/// nor an item active, nothing is recorded and the edit is not cancelled.
		/// </summary>
		internal void OnEditor_BeforeEnterEditMode( object sender, CancelEventArgs e )
		{
			if ( this.ActiveGroup != null )
			{
				CancelableGroupEventArgs eventArgs = new CancelableGroupEventArgs( this.ActiveGroup );
				this.FireEvent( UltraExplorerBarEventIds.GroupEnteringEditMode, eventArgs );
				if ( eventArgs.Cancel )
				{
					this.UnHookFromEditorEvents( this.ActiveGroup.SettingsResolved.Editor );
					e.Cancel = true;
				}
				else
				{
					this.objectInEditMode = this.ActiveGroup;
				}
			}
			else if ( this.ActiveItem != null )
			{
				CancelableItemEventArgs eventArgs2 = new CancelableItemEventArgs( this.ActiveItem );
				this.FireEvent( UltraExplorerBarEventIds.ItemEnteringEditMode, eventArgs2 );
				if ( eventArgs2.Cancel )
				{
					this.UnHookFromEditorEvents( this.ActiveItem.SettingsResolved.Editor );
					e.Cancel = true;
				}
				else
				{
					this.objectInEditMode = this.ActiveItem;
				}
			}
		}

		#endregion // OnEditor_BeforeEnterEditMode	

		#region OnEditor_AfterEnterEditMode

		internal void OnEditor_AfterEnterEditMode( object sender, EventArgs e )
		{
			// Clears the remembered key at the start of each session, so an Escape from an earlier
			// edit cannot stop this edit's text from being committed.
			this.lastEditorKeyDownKeyData	= System.Windows.Forms.Keys.None;

			if ( this.ActiveGroup != null )
			{
				GroupEventArgs eventArgs2 = new GroupEventArgs( this.ActiveGroup );
				this.FireEvent( UltraExplorerBarEventIds.GroupEnteredEditMode, eventArgs2 );
			}
			else if ( this.ActiveItem != null )
			{
				ItemEventArgs eventArgs = new ItemEventArgs( this.ActiveItem );
				this.FireEvent( UltraExplorerBarEventIds.ItemEnteredEditMode, eventArgs );
			}
		}

		#endregion // OnEditor_AfterEnterEditMode

		#region OnEditor_BeforeExitEditMode

		/// <summary>
		/// Does nothing unless the enter handler recorded an object. The exiting event receives the
		/// editor's current text.
		/// </summary>
		internal void OnEditor_BeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			if ( this.objectInEditMode != null )
			{
				UltraExplorerBarGroup group = this.objectInEditMode as UltraExplorerBarGroup;
				UltraExplorerBarItem item = this.objectInEditMode as UltraExplorerBarItem;
				if ( group != null )
				{
					CancelableGroupExitingEditModeEventArgs eventArgs1 =
						new CancelableGroupExitingEditModeEventArgs(
							group, 
							false,
							group.SettingsResolved.Editor.CurrentEditText );

					this.FireEvent( UltraExplorerBarEventIds.GroupExitingEditMode, eventArgs1 );
					if ( !eventArgs1.Cancel )
					{
						// When the edited text differs from the current text, it is committed
						// unless the last key down was Escape. Child elements are marked dirty
						// whenever the texts differ, even when Escape skipped the commit.
						if ( eventArgs1.Group.Text != eventArgs1.EditedText )
						{
							if ( this.lastEditorKeyDownKeyData != System.Windows.Forms.Keys.Escape )
							{
								// user actually modified the text.
								eventArgs1.Group.Text = eventArgs1.EditedText;
							}
							if ( this.UIElement != null )
							{
								// force the element to be repositioned because
								// the size of the header may change as a result
								// of the new text.
								this.UIElement.DirtyChildElements( true );
							}
						}							
					}
					else
					{
						// A cancelled exit keeps the editor open and re-activates the group being
						// edited.
						e.Cancel = true;
						this.ActiveGroup = eventArgs1.Group;
					}
				}
				else if ( item != null )
				{
					CancelableItemExitingEditModeEventArgs eventArgs2 =
						new CancelableItemExitingEditModeEventArgs(
							item,
							false,
							item.SettingsResolved.Editor.CurrentEditText );

					this.FireEvent( UltraExplorerBarEventIds.ItemExitingEditMode, eventArgs2 );
					if ( !eventArgs2.Cancel )
					{
						if ( eventArgs2.Item.Text != eventArgs2.EditedText )
						{
							if ( this.lastEditorKeyDownKeyData != System.Windows.Forms.Keys.Escape )
							{
								// user actually modified the text.
								eventArgs2.Item.Text = eventArgs2.EditedText;
							}
							if ( this.UIElement != null )
							{
								// force the element to be repositioned because
								// the size of the header may change as a result
								// of the new text.
								this.UIElement.DirtyChildElements( true );
							}
						}	
					}
					else
					{
						// A cancelled exit keeps the editor open and re-activates the item being
						// edited, just as for groups.
						e.Cancel = true;
						this.ActiveItem = eventArgs2.Item;
					}
				}
			}
		}

		#endregion // OnEditor_BeforeExitEditMode

		#region OnEditor_AfterExitEditMode

		/// <summary>
		/// Only acts when the sender is an editor. The edited object is captured before
		/// objectInEditMode is cleared, so the exited events can still name it, while their
		/// handlers already see no object in edit mode. The finally block detaches the editor's
		/// handlers even if an event handler throws, which ends the session.
		/// </summary>
		internal void OnEditor_AfterExitEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;

			if ( editor == null )
				return;

			UltraExplorerBarGroup group	= this.objectInEditMode as UltraExplorerBarGroup;
			UltraExplorerBarItem item	= this.objectInEditMode as UltraExplorerBarItem;

			try
			{
				this.objectInEditMode = null;

				if ( group != null )
				{
					GroupEventArgs eventArgs = new GroupEventArgs( group );
					this.FireEvent( UltraExplorerBarEventIds.GroupExitedEditMode, eventArgs );
				}
				else if ( item != null )
				{
					ItemEventArgs eventArgs = new ItemEventArgs( item );
					this.FireEvent( UltraExplorerBarEventIds.ItemExitedEditMode, eventArgs );
				}
			}
			finally
			{
				this.UnHookFromEditorEvents( editor );
			}
		}

		#endregion // OnEditor_AfterExitEditMode

		#endregion // Editor Event Handler

		#region ExitEditMode

		/// <summary>
		/// dontProcessOnLeaveEditor stays true only while the forced exit runs and is reset in
		/// finally, even if the editor throws. Nothing happens unless the item is in edit mode.
		/// Afterwards child elements are marked dirty so layout is redone for the new text.
		/// </summary>
		internal void ExitEditMode( UltraExplorerBarItem item )
		{	
			this.dontProcessOnLeaveEditor = true;
			try
			{
				if ( item != null && item.IsInEditMode )
				{
					item.SettingsResolved.Editor.ExitEditMode( false, true );

					// Need to reposition.
					//
					if ( this.UIElement != null )
						this.UIElement.DirtyChildElements( true );
				}
			}
			finally
			{
				this.dontProcessOnLeaveEditor = false;
			}
		}

		/// <summary>
		/// Same sequence as the item overload, applied to a group's resolved editor.
		/// </summary>
		internal void ExitEditMode( UltraExplorerBarGroup group )
		{
			this.dontProcessOnLeaveEditor = true;
			try
			{
				if ( group != null && group.IsInEditMode )
				{
					group.SettingsResolved.Editor.ExitEditMode( false, true );

					// Need to reposition.
					//
					if ( this.UIElement != null )
						this.UIElement.DirtyChildElements( true );
				}
			}
			finally
			{
				this.dontProcessOnLeaveEditor = false;
			}
		}

		#endregion // ExitEditMode

		#endregion // Edit-related Methods

		#region	IsPointInDragScrollArea

		/// <summary>
		/// point is in screen coordinates and is converted with PointToClient. The early false
		/// returns leave top false and distance 0. In styles with scrollable groups, the bands are
		/// DRAG_SCROLL_AREA_HEIGHT tall at the top and bottom of the control element, and the
		/// cursor must also lie within the element horizontally. distance is how far the cursor
		/// sits past the band's inner edge toward the outer edge; a cursor 4 pixels above the top
		/// band's lower edge gives 4.
		/// </summary>
		internal bool IsPointInDragScrollArea( System.Drawing.Point point, out bool top, out int distance )
		{
			top		= false;
			distance = 0;

			if ( this.Groups.Count == 0 )
				return false;

			if ( this.CurrentStyleSupportsScrollableGroups )
			{
				if ( this.UIElement == null )
					return false;

				System.Drawing.Point cursorPosInClientCoord = this.PointToClient( point );

				if ( cursorPosInClientCoord.X < this.UIElement.Rect.Left || cursorPosInClientCoord.X > this.UIElement.Rect.Right )
					return false;

				if ( cursorPosInClientCoord.Y < this.UIElement.Rect.Top + DRAG_SCROLL_AREA_HEIGHT )
				{
					top = true;
					distance = this.UIElement.Rect.Top + DRAG_SCROLL_AREA_HEIGHT - cursorPosInClientCoord.Y;
					return true;
				}
				if ( cursorPosInClientCoord.Y > this.UIElement.Rect.Bottom - DRAG_SCROLL_AREA_HEIGHT )
				{
					top = false;
					distance = cursorPosInClientCoord.Y - this.UIElement.Rect.Bottom + DRAG_SCROLL_AREA_HEIGHT;
					return true;
				}

				return false;
			}

			// In other styles, the decision is left to the selected group's inner item area
			// element, and its top band is tested before its bottom band.
			if ( this.SelectedGroup == null )
				return false;
			
			UIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( this.SelectedGroup );
			if ( groupElement == null )
				return false;

			ItemAreaInnerUIElement innerItemAreaElement = this.GetInnerItemAreaElement( groupElement as GroupUIElement );
			if ( innerItemAreaElement == null )
				return false;

			if ( innerItemAreaElement.IsPointInDragScrollArea( true, point, out distance ) )
			{
				top = true;
				return true;
			}
			else if ( innerItemAreaElement.IsPointInDragScrollArea( false, point, out distance ) )
			{
				top = false;
				return true;
			}

			return false;
		}

		#endregion // IsPointInDragScrollArea	
	
		#region InternalClearSelectedGroup

		/// <summary>
		/// Sets the backing field directly instead of going through the SelectedGroup property used
		/// elsewhere in this class.
		/// </summary>
		internal void InternalClearSelectedGroup()
		{
			this.selectedGroup = null;
		}

		#endregion
	
		#region TerminateDragDropOperation

		/// <summary>
		/// Resets all shared drag state in one place: both timers stop, the dragged object and both
		/// drop infos are cleared, the drag flag drops, the cursor returns to default, and layout
		/// is redone.
		/// </summary>
		internal void TerminateDragDropOperation()
		{
			this.KillDragHoverTimer();
			this.KillDragScrollTimer();

			this.objectBeingDragged = null;
			this.ItemDragDropInfo.Reset();
			this.GroupDragDropInfo.Reset();

			this.isInDragOperation = false;

			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;

			this.UIElement.DirtyChildElements( true );
		}

		#endregion // TerminateDragDropOperation

		#region StartDragHoverTimer

		/// <summary>
		/// Starts the timer through the DragHoverTimer property.
		/// </summary>
		internal void StartDragHoverTimer()
		{			
			this.DragHoverTimer.Enabled = true;
		}

		#endregion // StartDragHoverTimer	
	
		#region KillDragHoverTimer

		/// <summary>
		/// Checks the backing field before touching the property, so when the field is null it
		/// returns without using DragHoverTimer.
		/// </summary>
		internal void KillDragHoverTimer()
		{
			if ( this.dragHoverTimer == null )
				return;

			this.DragHoverTimer.Enabled = false;
		}

		#endregion // KillDragHoverTimer

		#region StartDragScrollTimer

		/// <summary>
		/// The interval is reapplied on every start, so changing DRAG_SCROLL_TIMER_INTERVAL takes
		/// effect on the next start.
		/// </summary>
		internal void StartDragScrollTimer()
		{			
			this.DragScrollTimer.Interval = UltraExplorerBar.DRAG_SCROLL_TIMER_INTERVAL;
			this.DragScrollTimer.Enabled = true;			
		}

		#endregion // StartDragScrollTimer	

		#region KillDragScrollTimer

		/// <summary>
		/// Same field check as KillDragHoverTimer, applied to the scroll timer.
		/// </summary>
		internal void KillDragScrollTimer()
		{
			if ( this.dragScrollTimer == null )
				return;

			this.DragScrollTimer.Enabled = false;
		}

		#endregion // KillDragScrollTimer

		#region OnDragHover

		/// <summary>
		/// Hover timer tick. It acts only while an item (not a group) is being dragged, and reads
		/// the live cursor position rather than the event arguments. The cursor must be over the
		/// group's header or its navigation overflow button. In expandable styles, a collapsed
		/// group is expanded; in other styles, an unselected group is selected. A group already
		/// expanded or selected is left alone.
		/// </summary>
		internal void OnDragHover( object sender, EventArgs e )
		{
			if ( !this.isInDragOperation				||
					this.objectBeingDragged is UltraExplorerBarGroup ||
					this.dragHoverTimer == null				||
					this.UIElement == null					||
					this.Groups.Count == 0 )
				return;
			
			System.Drawing.Point cursorPosInClientCoord = this.PointToClient( System.Windows.Forms.Cursor.Position );
			UltraExplorerBarGroup groupBelowCursor = this.GroupFromPoint( cursorPosInClientCoord );
			if ( groupBelowCursor == null )
				return;

			UltraExplorerBarGroupHeaderUIElement headerElement = groupBelowCursor.UltraExplorerBarGroupHeaderUIElement;
			
			NavigationOverflowButtonUIElement overflowElement =
				groupBelowCursor.NavigationOverflowButtonUIElement;
			
			if ( ( ( headerElement == null || !headerElement.Rect.Contains( cursorPosInClientCoord ) ) &&
					 ( overflowElement == null || !overflowElement.Contains( cursorPosInClientCoord ) ) ) )
				return;

			if ( this.CurrentStyleSupportsExpandableGroups )
			{
				if ( groupBelowCursor.Expanded )
					return;
				groupBelowCursor.Expanded = true;
			}
			else
			{
				if ( groupBelowCursor.Selected )
					return;
				groupBelowCursor.Selected = true;
			}
		}

		#endregion // OnDragHover

		#region OnDragScroll 

		/// <summary>
		/// After scrolling, the handler replays a mouse move at the current position through
		/// ISelectionManager.OnDragMove so drag feedback follows the moved content. The point is in
		/// the flyout container's coordinates when the navigation pane flyout is visible, and in
		/// the control's coordinates otherwise. Update then repaints at once instead of waiting for
		/// the next paint message.
		/// </summary>
		internal void OnDragScroll( object sender, EventArgs e )
		{
			System.Drawing.Point curPos = System.Windows.Forms.Cursor.Position;

			this.DoDragScroll( curPos );

			System.Drawing.Point pt = this.IsNavigationPaneFlyoutVisible
				? this.NavigationPaneExpansionManager.FlyoutContainerControl.PointToClient( curPos )
				: this.PointToClient( curPos );


			MouseMessageInfo msg = new MouseMessageInfo( System.Windows.Forms.Control.MouseButtons, MouseMessageType.Move, pt.X, pt.Y );
			ISelectionManager	manager = this;
			manager.OnDragMove( ref msg );

			this.Update();
		}
	
		#endregion // OnDragScroll
	
		#region DoDragScroll

		/// <summary>
		/// Uses the live cursor position in screen coordinates.
		/// </summary>
		internal void DoDragScroll()
		{
			this.DoDragScroll( System.Windows.Forms.Cursor.Position );
		}

		/// <summary>
		/// In styles with scrollable groups this returns early when no group scrolling is needed.
		/// Otherwise it moves ScrollPosition by SCROLLBAR_SMALL_CHANGE toward the band the cursor
		/// is in. In other styles it scrolls the selected group's items one small step, and does
		/// nothing if no group is selected.
		/// </summary>
		internal void DoDragScroll( System.Drawing.Point curPos )
		{
			if ( this.CurrentStyleSupportsScrollableGroups && !this.IsGroupScrollingRequired )
				return;

			bool top;
			int distance;
			if ( this.IsPointInDragScrollArea( curPos, out top, out distance ) )
			{
				if ( this.CurrentStyleSupportsScrollableGroups )
				{
					if ( top )
						this.ScrollPosition -= UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
					else
						this.ScrollPosition += UltraExplorerBar.SCROLLBAR_SMALL_CHANGE;
				}
				else
				{
					if ( this.SelectedGroup != null )
					{
						if ( top )
							this.SelectedGroup.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.SmallDecrement );
						else
							this.SelectedGroup.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.SmallIncrement );
					}
				}
			}
		}
		#endregion // DoDragScroll
	}
}
