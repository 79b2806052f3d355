/*
 * Maps a keyboard action code onto navigation in the explorer bar. Once KeyActionMappings confirms
 * the action is allowed for the current state flags, a switch moves the active group or item,
 * scrolls the group area, toggles expansion or selection, starts or cancels renaming, or closes
 * the navigation pane flyout. Most cases call ExitEditMode first, then assign ActiveGroup or
 * ActiveItem and bring the result into view with InternalEnsureGroupHeaderInView or
 * EnsureItemInView. Targets are picked by stepping through indexed lists such as
 * ActivateableGroups, VisibleGroups, ActivateableGroupsAndItems and each group's
 * ActivateableItems. The two flyout-closing cases return whether the flyout was visible; every
 * other path reaches the final return of false.
 */
using System.Collections;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar

	/// <summary>
	/// Represents an Outlook-style user control for managing group and item navigation.
	/// </summary>
	public partial
		class UltraExplorerBar : UltraControlBase, Infragistics.Shared.IUltraLicensedComponent, Infragistics.Win.IImageListProvider, System.ComponentModel.ISupportInitialize, Infragistics.Shared.Serialization.ICodeDomSerializableEX, Infragistics.Shared.Serialization.ICodeDomSerializable, ISelectionManager, IItemContainer, System.Configuration.IPersistComponentSettings, IValidatorClient
	{
		#region ExplorerBar Action Handling

		/// <summary>
		/// Indicates whether an action was performed
		/// </summary>
		/// <param name="actionCode">The action to perform</param>
		/// <param name="shift">A boolean indicating if the shift modifier should be applied to the key action</param>
		/// <param name="control">A boolean indicating if the control modifier should be applied to the key action</param>
		/// <returns>True if the action was performed; otherwise false</returns>
		public virtual bool PerformKeyAction(UltraExplorerBarAction actionCode, bool shift, bool control)
		{
			// First check if the action is allowed.

			if (!this.KeyActionMappings.IsActionAllowed( actionCode, (long)this.CurrentState  ) )
				return false;

			// Snapshot of the item active on entry; SelectItem, CheckCurrentItem and both
			// EnsureRootItemVisible cases read this copy, so it still names the original item
			// after ActiveItem is reassigned inside a case.
			UltraExplorerBarItem activeItem					= this.ActiveItem;

			UltraExplorerBarAction k						= actionCode;

			// An action with no matching case falls through to the final return of false without
			// changing anything.
			switch ( k )
			{
			// In styles with expandable groups whose content overflows, the group area is scrolled
			// by one visible height and the last fully visible activateable item (or group header)
			// is activated; otherwise the active group's listbar scrolls one large increment.
			case UltraExplorerBarAction.PreviousPage:
				this.ExitEditMode();

				if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
				{
					if (this.UIElement != null)
					{
						// Get the one and only GroupAreaUIElement.
						//
						GroupAreaUIElement groupArea = this.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

						if (groupArea != null)
						{
							// Reset the extent as the UIElement accessed
							// below may be stale and there may be more space.
							//
							this.ResetScrollbarMetrics( );

							// ScrollPosition grows by the inner height of the group area; with an
							// area 300 pixels high, a position of 100 becomes 400.
							this.ScrollPosition += groupArea.RectInsideBorders.Height;

							// Update processes pending painting before the element rectangles are
							// read below, so the scan sees the layout at the new position.
							this.Update();

							GroupUIElement groupElem	= null;
							ItemUIElement itemElem		= null;

							// We have to iterate backwards because the children
							// are stacked for renederinng, i.e. the first visible
							// element is the last in the collection.
							//
							int i = groupArea.ChildElements.Count - 1;
							// The first group, scanning from the end, that yields a fully visible
							// activateable item or a qualifying header ends the loop with a break.
							for (; i > -1; i--)
							{
								// Get the group UI element in the current position.
								//
								groupElem	= groupArea.ChildElements[i] as GroupUIElement;
								itemElem	= null;

								// If there is a group element, find the last
								// activateable item that is fully visible.
								//
								if (groupElem != null)
								{
									// When the group has no ItemAreaInnerUIElement descendant,
									// itemElem stays null and the header test below decides.
									ItemAreaInnerUIElement iaiElem = groupElem.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;

									if (iaiElem != null)
									{
										int j = iaiElem.ChildElements.Count - 1;
										for (; j > -1; j--)
										{
											if (iaiElem.ChildElements[j] is ItemUIElement)
											{
												ItemUIElement candidateElem = iaiElem.ChildElements[j] as ItemUIElement;

												if (candidateElem != null && candidateElem.Item.IsActivateable)
												{
													// An item counts only if its bottom edge is at or
													// above the group area's bottom; with the area
													// bottom at 400, an item spanning 380 to 400
													// qualifies and one spanning 390 to 410 does not.
													if (candidateElem.Rect.Bottom <= groupArea.Rect.Bottom)
													{
														itemElem = candidateElem;
														break;
													}
												}
											}
										}
									}
								}

								// With no fully visible item in this group, the group header
								// itself is the fallback target.
								if (itemElem == null)
								{
									if (!groupElem.Group.IsActivateable)
										continue;

									// We want to cover the condition where the group is only partially visible
									// and has to be scrolled into view.
									if (!(groupElem.Rect.Top + groupElem.Group.HeaderHeight < groupArea.Rect.Bottom))
										continue;

									// The header qualifies when its top plus the header height
									// lies above the area bottom; with the bottom at 400 and a
									// 25-pixel header, a group starting at 370 passes (395 < 400)
									// and one at 380 fails (405).
									this.ActiveGroup = groupElem.Group;
									break;
								}

								// Set which item we are supposed to activate.
								//
								this.ActiveItem = itemElem.Item;
								break;
							}
						}
					}
				}
				else
				{
					// Without expandable-group scrolling, the page move is handed to the listbar
					// scroll of the active group or, failing that, the active item's group; with
					// neither set, nothing happens.
					UltraExplorerBarGroup group = this.ActiveGroup;

					if ( null == group && null != this.ActiveItem )
						group = this.ActiveItem.Group;

					if ( null != group )
						group.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.LargeIncrement );
				}
				break;
			// NextPage mirrors PreviousPage with the scroll position decreased and the children
			// scanned from the first, picking the first activateable group header or item whose
			// top lies strictly below the area's top.
			case UltraExplorerBarAction.NextPage:
				this.ExitEditMode();

				if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
				{
					if (this.UIElement != null)
					{
						// Get the one and only GroupAreaUIElement.
						//
						GroupAreaUIElement groupArea = this.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

						if (groupArea != null)
						{
							// Reset the extent as the UIElement accessed
							// below may be stale and there may be more space.
							//
							this.ResetScrollbarMetrics( );

							// With a 300-pixel area, a position of 400 becomes 100.
							this.ScrollPosition -= groupArea.RectInsideBorders.Height;

							this.Update();

							GroupUIElement groupElem	= null;
							ItemUIElement itemElem		= null;

							// Scanned forward; the first group that yields a header or an item
							// ends the loop, and a group yielding neither moves the scan on to the
							// next child.
							for (int i = 0; i < groupArea.ChildElements.Count; i++)
							{
								// Get the group UI element in the current position.
								//
								groupElem	= groupArea.ChildElements[i] as GroupUIElement;
								itemElem	= null;

								// If there is an activateable group element starting below the top,
								// activate it and don't bother determining which item is accurately
								// positioned.
								//
								if (groupElem != null)
								{
									if (groupElem.Group.IsActivateable)
									{
										// A header whose top equals the area top fails this strict
										// test, so a group flush with the top edge does not end
										// the scan; its items are examined instead.
										if (groupElem.Rect.Top > groupArea.Rect.Top)
										{
											// Set the active group here and drop out of the loop.
											//
											this.ActiveGroup = groupElem.Group;
											break;
										}
									}

									ItemAreaInnerUIElement iaiElem = groupElem.GetDescendant(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement;

									if (iaiElem != null)
									{
										for (int j = 0; j < iaiElem.ChildElements.Count; j++)
										{
											if (iaiElem.ChildElements[j] is ItemUIElement)
											{
												ItemUIElement candidateElem = iaiElem.ChildElements[j] as ItemUIElement;

												if (candidateElem != null && candidateElem.Item.IsActivateable)
												{
													// The same strict below-the-top test is applied to
													// items, so an item exactly at the area top is
													// passed over.
													if (candidateElem.Rect.Top > groupArea.Rect.Top)
													{
														itemElem = candidateElem;
														break;
													}
												}
											}
										}
									}
								}

								// If the active item has been found, then activate it.
								//
								if (itemElem != null)
								{
									this.ActiveItem = itemElem.Item;
									break;
								}
							}
						}
					}
				}
				else
				{
					UltraExplorerBarGroup group = this.ActiveGroup;

					if ( null == group && null != this.ActiveItem )
						group = this.ActiveItem.Group;

					if ( null != group )
						group.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.LargeDecrement );
				}
				break;
			// In the expandable-scroll style this only resets the position to the start and
			// changes no active group or item; otherwise the listbar scrolls to its first
			// position.
			case UltraExplorerBarAction.FirstPage:
				this.ExitEditMode();

				if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
				{
					// Reset the extent as the UIElement may be stale
					// and there may be more space.
					//
					this.ResetScrollbarMetrics( );

					this.ScrollPosition = 0;
				}
				else
				{
					UltraExplorerBarGroup group = this.ActiveGroup;

					if ( null == group && null != this.ActiveItem )
						group = this.ActiveItem.Group;

					if ( null != group )
						group.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.First );
				}
				break;
			// Counterpart of FirstPage: a large ScrollPosition is assigned after the metrics
			// reset, or the listbar is asked to scroll to its last position.
			case UltraExplorerBarAction.LastPage:
				this.ExitEditMode();

				if ( this.CurrentStyleSupportsExpandableGroups && this.IsGroupScrollingRequired )
				{
					// Reset the extent as the UIElement may be stale
					// and there may be more space.
					//
					this.ResetScrollbarMetrics( );

					this.ScrollPosition = 999999;
				}
				else
				{
					UltraExplorerBarGroup group = this.ActiveGroup;

					if ( null == group && null != this.ActiveItem )
						group = this.ActiveItem.Group;

					if ( null != group )
						group.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.Last );
				}
				break;
			case UltraExplorerBarAction.ScrollLineLeft:
				break;
			case UltraExplorerBarAction.ScrollLineRight:
				break;

			// Rather than scrolling the item itself, this activates the item's group and brings
			// its header into view, and only when that group can be activated.
			case UltraExplorerBarAction.EnsureActiveItemInView:
				this.ExitEditMode( );

				if ( null != this.ActiveItem &&
						null != this.ActiveItem.Group &&
						this.ActiveItem.Group.IsActivateable )
				{
					this.ActiveGroup = this.ActiveItem.Group;

					if ( null != this.ActiveGroup )
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				}
				break;
			// FirstGroup, LastGroup, NextGroup and PreviousGroup each activate a group taken from
			// the control's activateable-group properties and then show its header; a null target
			// leaves the active group unchanged.
			case UltraExplorerBarAction.FirstGroup:
				this.ExitEditMode( );
				
				UltraExplorerBarGroup di = this.FirstActivateableGroup;

				if ( null != di )
				{
					this.ActiveGroup = di;

					if ( null != this.ActiveGroup )
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				}
				break;
			case UltraExplorerBarAction.LastGroup:
				this.ExitEditMode();

				// LastGroup tests the count instead of the returned group, so with an empty
				// ActivateableGroups nothing is assigned.
				if ( 0 < this.ActivateableGroups.Count )
				{
					this.ActiveGroup = this.LastActivateableGroup;

					if ( null != this.ActiveGroup )
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				}
				break;
			case UltraExplorerBarAction.NextGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup ng = this.NextActivateableGroup;

				if ( null != ng )
				{
					this.ActiveGroup = ng;

					if ( null != this.ActiveGroup )
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				}
				break;
			case UltraExplorerBarAction.PreviousGroup:
				this.ExitEditMode( );

				// In navigation-pane style while the quick customize button is active,
				// PreviousGroup jumps to the last activateable group, without the header scroll
				// done in the other branch.
				if (this.IsOutlookNavigationPaneStyle && IsQuickCustomizeButtonActive)
					this.ActiveGroup = this.LastActivateableGroup;
				else
				{
					UltraExplorerBarGroup pg = this.PreviousActivateableGroup;

					if ( null != pg )
					{
						this.ActiveGroup = pg;

						if ( null != this.ActiveGroup )
							this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
					}
				}
				break;
			// NextItem and PreviousItem step within the active item's group only, using
			// ActivateableIndex as the position in that group's ActivateableItems. With four
			// activateable items and ActivateableIndex 3, the test 3 < 3 fails and nothing
			// changes, so focus never crosses into another group.
			case UltraExplorerBarAction.NextItem:
				this.ExitEditMode( );

				// Here, test if the next item is valid for activation. A non-activatable
				// item count possibly exist as the last item in the group.
				//
				if ( null != this.ActiveItem &&
						this.ActiveItem.ActivateableIndex < this.ActiveItem.Group.ActivateableItems.Count - 1 )
				{
					this.ActiveItem = (UltraExplorerBarItem)this.ActiveItem.Group.ActivateableItems[this.ActiveItem.ActivateableIndex + 1];

					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;

			case UltraExplorerBarAction.PreviousItem:
				this.ExitEditMode( );

				// ActivateableIndex 0 is the first position, so PreviousItem stops there.
				if ( null != this.ActiveItem && this.ActiveItem.ActivateableIndex > 0 )
				{
					this.ActiveItem = ((UltraExplorerBarItem)this.ActiveItem.Group.ActivateableItems[this.ActiveItem.ActivateableIndex - 1]);

					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;
			// ActivateableGroupsAndItems is a single list holding both groups and items, so one
			// step forward can land on either kind; the active group takes precedence over the
			// active item when both are set.
			case UltraExplorerBarAction.NextItemOrGroup:
			{
				this.ExitEditMode( );

				if ( null != this.ActiveGroup || null != this.ActiveItem )
				{
					int index = -1;
					if ( null != this.ActiveGroup )
						index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveGroup );
					else
						index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveItem );

					// index is -1 when the active object is not in the list, and the last entry
					// has no successor; both leave the selection unchanged.
					if ( index > -1 && index < this.ActivateableGroupsAndItems.Count - 1 )
					{
						// Whether we are activating an item or a group depends on the type
						// of the next entry in the ActivateableGroupsAndItems collection.
						//
						if ( this.ActivateableGroupsAndItems[ index + 1 ] is UltraExplorerBarGroup )
						{
							this.ActiveGroup = this.ActivateableGroupsAndItems[ index + 1 ] as UltraExplorerBarGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
						else if ( this.ActivateableGroupsAndItems[ index + 1 ] is UltraExplorerBarItem )
						{
							this.ActiveItem = this.ActivateableGroupsAndItems[ index + 1 ] as UltraExplorerBarItem;
							if ( null != this.ActiveItem )
								this.ActiveItem.EnsureItemInView( false );
						}
					}
				}
				break;
			}

			case UltraExplorerBarAction.PreviousItemOrGroup:
			{
				this.ExitEditMode();

				if ( null != this.ActiveGroup || null != this.ActiveItem )
				{
					int index = -1;
					if ( null != this.ActiveGroup )
						index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveGroup );
					else
						index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveItem );

					// Only positions from 1 upward have a predecessor, so the first entry and a
					// missing one (index -1) both leave the selection as is.
					if ( index > -1 && index > 0 )
					{
						// Whether we are activating an item or a group depends on the type
						// of the previous entry in the ActivateableGroupsAndItems collection.
						//
						if ( this.ActivateableGroupsAndItems[ index - 1 ] is UltraExplorerBarGroup )
						{
							this.ActiveGroup = this.ActivateableGroupsAndItems[ index - 1 ] as UltraExplorerBarGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
						else if ( this.ActivateableGroupsAndItems[ index - 1 ] is UltraExplorerBarItem )
						{
							this.ActiveItem = this.ActivateableGroupsAndItems[ index - 1 ] as UltraExplorerBarItem;
							if ( null != this.ActiveItem )
								this.ActiveItem.EnsureItemInView( false );
						}
					}
				}
				break;
			}

			// The group used is FirstVisibleGroup regardless of what is active; if it has no
			// activateable items, nothing is activated and no later group is tried.
			case UltraExplorerBarAction.FirstItemInGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup tg = this.FirstVisibleGroup;

				if ( null != tg && 0 < tg.ActivateableItems.Count )
				{
					this.ActiveItem = tg.ActivateableItems[0] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;

			// Requires an active group; FirstItemInActiveItemGroup below starts from the active
			// item's group instead.
			case UltraExplorerBarAction.FirstItemInCurrentGroup:
				this.ExitEditMode();

				if ( null != this.ActiveGroup && 0 < this.ActiveGroup.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)this.ActiveGroup.ActivateableItems[0] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;

			case UltraExplorerBarAction.FirstItemInActiveItemGroup:
				this.ExitEditMode();

				if ( null != this.ActiveItem &&
					null != this.ActiveItem.Group &&
					0 < this.ActiveItem.Group.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)this.ActiveItem.Group.ActivateableItems[0] as UltraExplorerBarItem;

					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;
			
			// The target group is NextVisibleGroup; when it has no activateable items the action
			// does nothing rather than searching further.
			case UltraExplorerBarAction.FirstItemInNextGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup fing = this.NextVisibleGroup;

				if ( null != fing && 0 < fing.ActivateableItems.Count )
				{
					this.ActiveItem = fing.ActivateableItems[0] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );

				}
				break;

			case UltraExplorerBarAction.FirstItemInPreviousGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup fipg = this.PreviousVisibleGroup;

				if ( null != fipg && 0 < fipg.ActivateableItems.Count )
				{
					this.ActiveItem = fipg.ActivateableItems[0] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );

				}
				break;

			// The first entry is read twice with as-casts, so when it is a group only ag is set
			// and when it is an item only ai is set.
			case UltraExplorerBarAction.FirstActivateableGroupItem:

				this.ExitEditMode();

				if ( 0 < this.ActivateableGroupsAndItems.Count )
				{
					// Use the FirstActivateableGroupOrItem property to determine
					// what the first one is.
					//
					UltraExplorerBarGroup ag = this.ActivateableGroupsAndItems.FirstActivateableGroupOrItem as UltraExplorerBarGroup;
					UltraExplorerBarItem ai = this.ActivateableGroupsAndItems.FirstActivateableGroupOrItem as UltraExplorerBarItem;

					if ( null != ag )
					{
						this.ActiveGroup = ag;
                        
						if ( null != this.ActiveGroup )
                    		this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
					}
					else if ( null != ai )
					{
						this.ActiveItem = ai;
						
						if ( null != this.ActiveItem )
							this.ActiveItem.EnsureItemInView( false );
					}
				}

                break;

			// Index Count - 1 picks the last activateable item; with three items that is index 2.
			case UltraExplorerBarAction.LastItemInLastGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup liilg = this.LastVisibleGroup;

				if ( null != liilg && 0 < liilg.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)liilg.ActivateableItems[liilg.ActivateableItems.Count - 1] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );

				}
				break;

			case UltraExplorerBarAction.LastItemInCurrentGroup:
				this.ExitEditMode();

				if ( null != this.ActiveGroup && 0 < this.ActiveGroup.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)this.ActiveGroup.ActivateableItems[this.ActiveGroup.ActivateableItems.Count - 1] as UltraExplorerBarItem;

					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;

			// The active group is tried first; the active item's group is used only when no group
			// is active or the active group has no activateable items.
			case UltraExplorerBarAction.LastItemInActiveItemGroup:
				this.ExitEditMode();

				if ( null != this.ActiveGroup && 0 < this.ActiveGroup.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)this.ActiveGroup.ActivateableItems[this.ActiveGroup.ActivateableItems.Count - 1] as UltraExplorerBarItem;

					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				else if ( null != this.ActiveItem &&
					null != this.ActiveItem.Group &&
					0 < this.ActiveItem.Group.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)this.ActiveItem.Group.ActivateableItems[this.ActiveItem.Group.ActivateableItems.Count - 1] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;
			
			// The target group comes from NextActivateableGroup, and its last activateable item
			// becomes active.
			case UltraExplorerBarAction.LastItemInNextGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup niing = this.NextActivateableGroup;

				if ( null != niing && 0 < niing.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)niing.ActivateableItems[niing.ActivateableItems.Count - 1] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );
				}
				break;

			case UltraExplorerBarAction.LastItemInPreviousGroup:
				this.ExitEditMode();

				UltraExplorerBarGroup liipg = this.PreviousVisibleGroup;

				if ( null != liipg && 0 < liipg.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)liipg.ActivateableItems[liipg.ActivateableItems.Count - 1] as UltraExplorerBarItem;
					
					if ( null != this.ActiveItem )
						this.ActiveItem.EnsureItemInView( false );

				}
				break;

			case UltraExplorerBarAction.LastActivateableGroupItem:

				this.ExitEditMode();

				if ( 0 < this.ActivateableGroupsAndItems.Count )
				{
					// Use the LastActivateableGroupOrItem property to determine
					// what the last one is.
					//
					UltraExplorerBarGroup lg = this.ActivateableGroupsAndItems.LastActivateableGroupOrItem as UltraExplorerBarGroup;
					UltraExplorerBarItem li = this.ActivateableGroupsAndItems.LastActivateableGroupOrItem as UltraExplorerBarItem;

					if ( null != lg )
					{
						this.ActiveGroup = lg;

						if ( null != this.ActiveGroup )
							this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
					}
					else if ( null != li )
					{
						this.ActiveItem = li;

						if ( null != this.ActiveItem )
							this.ActiveItem.EnsureItemInView( false );
					}
				}
				break;

			// In expandable styles the active group's Expanded flag is flipped; in other styles
			// the group is selected if it was not, and the control's child elements are marked
			// dirty and rebuilt at once. GroupClick is raised whenever a group is active, even if
			// it was already selected.
			case UltraExplorerBarAction.ToggleGroup:
				this.ExitEditMode();

				if ( null != this.ActiveGroup )
				{
					if ( this.CurrentStyleSupportsExpandableGroups )
						this.ActiveGroup.Expanded = !this.ActiveGroup.Expanded;
					else if ( !this.ActiveGroup.Selected )
					{
						this.ActiveGroup.Selected = true;

						UIElement groupUIElem = this.UIElement;

						if ( null != groupUIElem )
						{
							groupUIElem.DirtyChildElements( );
							groupUIElem.VerifyChildElements( );
						}
					}

					this.FireEvent( UltraExplorerBarEventIds.GroupClick, 
                        new Infragistics.Win.UltraWinExplorerBar.GroupEventArgs( this.ActiveGroup ) );
				}
				break;

			// ItemClick is raised for the active item unless its resolved style is StateButton;
			// nothing else changes.
			case UltraExplorerBarAction.SelectItem:
				this.ExitEditMode();

				if (null != activeItem)
				{
					bool isSBItem = (activeItem.SettingsResolved.Style == ItemStyle.StateButton);

					if (!isSBItem)
					{
						this.FireEvent( UltraExplorerBarEventIds.ItemClick, new 
                            Infragistics.Win.UltraWinExplorerBar.ItemEventArgs( this.ActiveItem ) );
					}
				}
				break;

			// Shows the active group's header and starts renaming it; unlike most cases,
			// ExitEditMode is not called first.
			case UltraExplorerBarAction.Rename:
				this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				if ( null != this.ActiveGroup )
					this.ActiveGroup.Rename();
				break;

			case UltraExplorerBarAction.RenameItem:
				this.ActiveItem.EnsureItemInView( false );
				if ( null != this.ActiveItem )
					this.ActiveItem.Rename();
				break;

			// CancelRenaming only calls ExitEditMode; what happens to the pending edit is decided
			// there.
			case UltraExplorerBarAction.CancelRenaming:
				this.ExitEditMode();
				break;

			case UltraExplorerBarAction.TabPrevious:
				break;

			// The target may be a group or an item; the two type tests are independent, and a
			// single object can match only one of them.
			case UltraExplorerBarAction.TabPreviousInEditableItemsOnly:
				this.ExitEditMode();
				object previousVisibleActivateableGroupOrItem = this.GetTargetForTabPreviousFromActiveGroupOrItem( );
				if ( null != previousVisibleActivateableGroupOrItem )
				{
					if ( previousVisibleActivateableGroupOrItem is UltraExplorerBarGroup )
					{
						UltraExplorerBarGroup group = previousVisibleActivateableGroupOrItem as UltraExplorerBarGroup;
						
						if ( null != group )
						{
							this.ActiveGroup = group;

	                        if ( null != this.ActiveGroup )
    	                        this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
					}
					
					if ( previousVisibleActivateableGroupOrItem is UltraExplorerBarItem )
					{
						UltraExplorerBarItem item = previousVisibleActivateableGroupOrItem as UltraExplorerBarItem;

						if ( null != item )
						{
							this.ActiveItem = item;

							if ( null != this.ActiveItem )
								this.ActiveItem.EnsureItemInView( false );
						}
					}
				}
				break;

			case UltraExplorerBarAction.TabNext:
				break;

			// Forward counterpart of the previous case, with the target from
			// GetTargetForTabNextFromActiveGroupOrItem.
			case UltraExplorerBarAction.TabNextInEditableItemsOnly:
				this.ExitEditMode();
				object nextVisibleActivateableGroupOrItem = this.GetTargetForTabNextFromActiveGroupOrItem();
				if ( null != nextVisibleActivateableGroupOrItem )
				{
					if ( nextVisibleActivateableGroupOrItem is UltraExplorerBarGroup )
					{
						UltraExplorerBarGroup group = nextVisibleActivateableGroupOrItem as UltraExplorerBarGroup;
						
						if ( null != group )
						{
							this.ActiveGroup = group;

	                        if ( null != this.ActiveGroup )
    	                        this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
					}
					
					if ( nextVisibleActivateableGroupOrItem is UltraExplorerBarItem )
					{
						UltraExplorerBarItem item = nextVisibleActivateableGroupOrItem as UltraExplorerBarItem;

						if ( null != item )
						{
							this.ActiveItem = item;

							if ( null != this.ActiveItem )
								this.ActiveItem.EnsureItemInView( false );
						}
					}
				}
				break;

			// Outside explorer-bar style, WorkUnitDown activates the first visible item of the
			// active item's group and WorkUnitUp its last fully visible item; neither scrolls
			// afterwards.
			case UltraExplorerBarAction.WorkUnitDown:
				this.ExitEditMode();

				if ( !this.IsExplorerBarStyle )
					this.ActiveItem = this.ActiveItem.Group.FirstVisibleItem;
				break;

			case UltraExplorerBarAction.WorkUnitUp:
				this.ExitEditMode();

				if ( !this.IsExplorerBarStyle )
					this.ActiveItem = this.ActiveItem.Group.LastFullyVisibleItem;
				break;

			// Activates whatever FirstCurrentlyVisibleActivateableGroupOrItem reports, group or
			// item, with no scroll call; a null result changes nothing.
			case UltraExplorerBarAction.EnsureTopActivatedItemVisible:
				this.ExitEditMode();

				object formerActiveGroupOrItem = this.FirstCurrentlyVisibleActivateableGroupOrItem;

				if ( null != formerActiveGroupOrItem )
				{
					if ( formerActiveGroupOrItem is UltraExplorerBarGroup )
						this.ActiveGroup = formerActiveGroupOrItem as UltraExplorerBarGroup;
					else
						this.ActiveItem = formerActiveGroupOrItem as UltraExplorerBarItem;
				}
				break;

			case UltraExplorerBarAction.EnsureBottomActivatedItemVisible:
				this.ExitEditMode();

				object lastTargetVisibleActivateableGroupOrItem = this.LastCurrentlyVisibleActivateableGroupOrItem;
				if ( null != lastTargetVisibleActivateableGroupOrItem )
				{
					if ( lastTargetVisibleActivateableGroupOrItem is UltraExplorerBarGroup )
						this.ActiveGroup = lastTargetVisibleActivateableGroupOrItem as UltraExplorerBarGroup;
					else
						this.ActiveItem = lastTargetVisibleActivateableGroupOrItem as UltraExplorerBarItem;
				}
				break;
			
			// The flag is set to true, not inverted, so repeating the action leaves it active.
			case UltraExplorerBarAction.ToggleQuickCustomizeButton:
				this.ExitEditMode();
				this.IsQuickCustomizeButtonActive = true;
				break;

			case UltraExplorerBarAction.ShowQuickCustomizeMenu:
				this.ExitEditMode( );
				this.ShowNavigationOverflowButtonAreaQuickCustomizeMenu( );
				break;
			
			case UltraExplorerBarAction.EnsureRootItemVisible:
				// Activates the group or item that follows the active one. When the
				// active item is in a collapsed group, that group is expanded first,
				// or the next group is activated if the item is the group's last one.
				// 
				this.ExitEditMode();

				if ( null != this.ActiveGroup || null != this.ActiveItem )
				{
					// When the snapshot item sits in a collapsed group and is its last item by
					// Index in Items (not ActivateableIndex), the next activateable group is
					// activated, or the group is expanded when none follows, and the case ends.
					// For any other item the group is expanded and the forward step below runs.
					if ( this.IsActiveItemInCollapsedGroup )
					{
						if ( activeItem.Index == activeItem.Group.Items.Count - 1 )
						{
							int groupIndex = -1;
							// Finds the group's position by reference; groupIndex stays -1 when
							// the group is not activateable, and then nothing happens before the
							// break.
							for ( int i = 0; i < this.ActivateableGroups.Count; i++ )
							{
								if ( this.ActivateableGroups[i] == activeItem.Group )
								{
									groupIndex = i;
									break;
								}
							}
							
							if ( groupIndex > -1 )
							{
								// For example, with three activateable groups and groupIndex at 2, there
								// is no next group, so the current one is expanded.
								if ( groupIndex < this.ActivateableGroups.Count - 1 )
                                    this.ActiveGroup = this.ActivateableGroups[ groupIndex + 1 ];
								else
                                    activeItem.Group.Expanded = true;
							}

							break;
						}
						else
						{
                            activeItem.Group.Expanded = true;
						}
					}

					// A collapsed active group is stepped over as a unit: only groups are
					// considered, so the next group is activated instead of the collapsed group's
					// items.
					int index = -1;
					if ( null != this.ActiveGroup && !this.ActiveGroup.ExpandedResolved )
					{
						// Built fresh on each call from ActivateableGroupsAndItems, keeping the
						// groups in their list order.
						ArrayList expandableAndNonExpandableGroups = new ArrayList( );
                        foreach ( object groupOrItem in this.ActivateableGroupsAndItems )
						{
							if ( groupOrItem is UltraExplorerBarGroup )
								expandableAndNonExpandableGroups.Add( groupOrItem );
						}

						index = expandableAndNonExpandableGroups.IndexOf( this.ActiveGroup );
						if ( index > -1 && index < expandableAndNonExpandableGroups.Count - 1 )
						{
							// Unless the check style is exclusive within a group, the checked item
							// is unchecked before another group becomes active.
							if ( this.StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup &&
								null != this.CheckedItem )
								this.CheckedItem.Checked = false;

                            this.ActiveGroup = expandableAndNonExpandableGroups[ index + 1 ] as UltraExplorerBarGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
					}
					else
					{ 
						// Otherwise step one entry in the combined list, as NextItemOrGroup does,
						// with the checked-item handling added.
						index = -1;
						if ( null != this.ActiveGroup )
							index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveGroup );
						else
							index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveItem );

						if ( index > -1 && index < this.ActivateableGroupsAndItems.Count - 1 )
						{ 
							if ( this.ActivateableGroupsAndItems[ index + 1 ] is UltraExplorerBarGroup )
							{
								if ( this.StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup &&
									null != this.CheckedItem )
									this.CheckedItem.Checked = false;

								this.ActiveGroup = this.ActivateableGroupsAndItems[ index + 1 ] as UltraExplorerBarGroup;
								if ( null != this.ActiveGroup )
									this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
							}
							else if ( this.ActivateableGroupsAndItems[ index + 1 ] is UltraExplorerBarItem )
							{
								this.ActiveItem = this.ActivateableGroupsAndItems[ index + 1 ] as UltraExplorerBarItem;

								if ( null != this.ActiveItem )
								{
									// Items of Default or StateButton style are checked on
									// arrival, so keyboard movement also moves the check; other
									// styles are only activated.
									if( this.ActiveItem.Settings.Style == ItemStyle.Default || this.ActiveItem.Settings.Style == ItemStyle.StateButton)
										this.ActiveItem.Checked = true;

									this.ActiveItem.EnsureItemInView( false );
								}
							}
						}
					}
				}
				break;

			case UltraExplorerBarAction.EnsureRootItemVisibleBack:
				// Activates the group or item that precedes the active one. When the
				// active item is the first one in a collapsed group, that group is
				// activated instead.
				// 
				this.ExitEditMode( );

				if ( null != this.ActiveGroup || null != this.ActiveItem )
				{
					// If the snapshot item is at Index 0 in a collapsed, activateable group, that
					// group is activated and the case ends; an item at a later index expands its
					// group and continues below. An item at Index 0 in a non-activateable group
					// does neither.
					if ( this.IsActiveItemInCollapsedGroup )
					{
						if ( activeItem.Index == 0 && activeItem.Group.IsActivateable )
						{
							this.ActiveGroup = activeItem.Group;
							break;
						}
						else if ( activeItem.Index > 0 )
						{
							activeItem.Group.Expanded = true;
						}
					}

					// With an active group, the preceding group is activated directly only when it
					// is collapsed; an expanded predecessor falls through to the one-entry step in
					// the combined list.
					int index = -1;
					if ( null != this.ActiveGroup )
					{				
						ArrayList expandableAndNonExpandableGroups = new ArrayList( );
						foreach ( object groupOrItem in this.ActivateableGroupsAndItems )
						{
							if ( groupOrItem is UltraExplorerBarGroup )
								expandableAndNonExpandableGroups.Add( groupOrItem );
						}

						index = expandableAndNonExpandableGroups.IndexOf( this.ActiveGroup );
						// Index 0 has no previous group, and -1 (not found) also fails this test.
						if ( index > 0 )
						{
							UltraExplorerBarGroup g = expandableAndNonExpandableGroups[ index - 1 ] as UltraExplorerBarGroup;

							if ( !g.ExpandedResolved )
							{
								if ( this.StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup &&
									null != this.CheckedItem )
									this.CheckedItem.Checked = false;

								this.ActiveGroup = g;
								if ( null != this.ActiveGroup )
									this.ActiveGroup.InternalEnsureGroupHeaderInView( true );

								break;
							}
						}
					}

					index = -1;
					if ( null != this.ActiveGroup )
						index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveGroup );
					else
						index = this.ActivateableGroupsAndItems.IndexOf( this.ActiveItem );

					if ( index > -1 && index > 0 )
					{
						if ( this.ActivateableGroupsAndItems[ index - 1 ] is UltraExplorerBarGroup )
						{
							if ( this.StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup &&
								null != this.CheckedItem )
								this.CheckedItem.Checked = false;

							this.ActiveGroup = this.ActivateableGroupsAndItems[ index - 1 ] as UltraExplorerBarGroup;
							if ( null != this.ActiveGroup )
								this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
						}
						else if ( this.ActivateableGroupsAndItems[ index - 1 ] is UltraExplorerBarItem )
						{
							this.ActiveItem = this.ActivateableGroupsAndItems[ index - 1 ] as UltraExplorerBarItem;

							if ( null != this.ActiveItem )
							{
								if( this.ActiveItem.Settings.Style == ItemStyle.Default || this.ActiveItem.Settings.Style == ItemStyle.StateButton)
									this.ActiveItem.Checked = true;

								this.ActiveItem.EnsureItemInView( true );
							}
						}
					}
				}
				break;
		
			// Activates the first activateable item of NextVisibleGroup, checks it for Default or
			// StateButton styles, expands that group if collapsed, and scrolls the item into view;
			// it runs only when an item is already active.
			case UltraExplorerBarAction.EnsureFirstItemFromCurrentGroupVisible:
				this.ExitEditMode();

				UltraExplorerBarGroup nextVisibleGroup = this.NextVisibleGroup;

				if ( null != nextVisibleGroup && 0 < nextVisibleGroup.ActivateableItems.Count && null != this.ActiveItem )
				{
					this.ActiveItem = (UltraExplorerBarItem)nextVisibleGroup.ActivateableItems[0];
					if ( this.ActiveItem.Settings.Style == ItemStyle.Default
						|| ActiveItem.Settings.Style == ItemStyle.StateButton )
						this.ActiveItem.Checked = true;

					if ( null != nextVisibleGroup && !nextVisibleGroup.Expanded )
						nextVisibleGroup.Expanded = true;

					if( null!= nextVisibleGroup && !nextVisibleGroup.Expanded )
						nextVisibleGroup.Expanded = true;

					// For Button-style items the visible-groups manager is flagged dirty before
					// the item is scrolled into view.
					if ( this.ActiveItem.Settings.Style == ItemStyle.Button )
						this.VisibleGroupsManager.VisibleGroupsDirty = true;
					
					this.ActiveItem.EnsureItemInView( true );
				}
				break;

			case UltraExplorerBarAction.EnsureLastItemFromPreviousGroupVisible:
				this.ExitEditMode();

				UltraExplorerBarGroup previousVisibleGroup = this.PreviousVisibleGroup;

				// The previous visible group is expanded before its item list is read, even if it
				// then turns out to have no activateable items.
				if ( null != previousVisibleGroup && !previousVisibleGroup.Expanded )
					previousVisibleGroup.Expanded = true;

				if ( null != previousVisibleGroup && 0 < previousVisibleGroup.ActivateableItems.Count )
				{
					this.ActiveItem = (UltraExplorerBarItem)previousVisibleGroup.ActivateableItems[previousVisibleGroup.ActivateableItems.Count - 1];

					if ( null != this.ActiveItem )
					{
						if ( this.ActiveItem.Settings.Style == ItemStyle.Default
							|| ActiveItem.Settings.Style == ItemStyle.StateButton )
							this.ActiveItem.Checked = true;

						if ( this.ActiveItem.Settings.Style == ItemStyle.Button )
							this.VisibleGroupsManager.VisibleGroupsDirty = true;
					
						this.ActiveItem.EnsureItemInView( false );
					}
				}
				break;

			// Picks a group whose first activateable item becomes active and checked; without an
			// active group, the active item's group is chosen when its ActivateableItems list is
			// not empty.
			case UltraExplorerBarAction.EnsureFirstItemFromActivateableGroupVisible:
				this.ExitEditMode();

				UltraExplorerBarGroup groupForFirstItem = null;
				if ( null != this.ActiveGroup )
				{
					UltraExplorerBarItemsCollection ac = this.ActiveGroup.Items;
					if ( null != ac && 0 < ac.Count )
					{
						// The active group is used only if at least one of its items is enabled.
						// If none are, groupForFirstItem stays null and nothing is activated.
						bool found = false;
                        foreach ( UltraExplorerBarItem itm in ac )
						{
							if ( itm.SettingsResolved.Enabled )
							{
								found = true;
								break;
							}
						}

						if ( found )
                            groupForFirstItem = this.ActiveGroup;
					}
				}
				else if ( null != this.ActiveItem &&
					null != this.ActiveItem.Group &&
					0 < this.ActiveItem.Group.ActivateableItems.Count )
					groupForFirstItem = this.ActiveItem.Group;

				if ( null != groupForFirstItem )
				{
					this.ActiveItem = (UltraExplorerBarItem)groupForFirstItem.ActivateableItems[0];

					if ( null != this.ActiveItem )
					{
						if ( this.ActiveItem.Settings.Style == ItemStyle.Default
							|| ActiveItem.Settings.Style == ItemStyle.StateButton )
							this.ActiveItem.Checked = true;

						// Here VisibleGroupsDirty is set for every item style, not only Button.
						this.VisibleGroupsManager.VisibleGroupsDirty = true;
					
						this.ActiveItem.EnsureItemInView( true );
					}
				}
				break;

			// Same group choice as the first-item case, but the chosen group is expanded first and
			// its last activateable item is taken.
			case UltraExplorerBarAction.EnsureLastItemFromActivateableGroupVisible:
				this.ExitEditMode();

				UltraExplorerBarGroup groupForLastItem = null;
				if ( null != this.ActiveGroup )
				{
					UltraExplorerBarItemsCollection ac = this.ActiveGroup.Items;
					if ( null != ac && 0 < ac.Count )
					{
						bool found = false;
                        foreach ( UltraExplorerBarItem itm in ac )
						{
							if ( itm.SettingsResolved.Enabled )
							{
								found = true;
								break;
							}
						}

						if ( found )
                            groupForLastItem = this.ActiveGroup;
					}
				}
				else if ( null != this.ActiveItem &&
					null != this.ActiveItem.Group &&
					0 < this.ActiveItem.Group.ActivateableItems.Count )
					groupForLastItem = this.ActiveItem.Group;

				if ( null != groupForLastItem )
				{
					if ( !groupForLastItem.Expanded )
						groupForLastItem.Expanded = true;

					this.ActiveItem = (UltraExplorerBarItem)groupForLastItem.ActivateableItems[groupForLastItem.ActivateableItems.Count - 1];

					if ( null != this.ActiveItem )
					{
						if ( this.ActiveItem.Settings.Style == ItemStyle.Default
							|| ActiveItem.Settings.Style == ItemStyle.StateButton )
							this.ActiveItem.Checked = true;

						this.VisibleGroupsManager.VisibleGroupsDirty = true;

						this.ActiveItem.EnsureItemInView( false );
					}
				}
				break;

			// Assigns LastActivateableGroup, not a neighbour of the active group, after unchecking
			// the checked item under non-exclusive check styles.
			case UltraExplorerBarAction.PreviousActivateableGroup:
				this.ExitEditMode();

				if ( 0 < this.ActivateableGroups.Count )
				{
					if ( this.StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup &&
						null != this.CheckedItem )
						this.CheckedItem.Checked = false;

					this.ActiveGroup = this.LastActivateableGroup;
					
					if ( null != this.ActiveGroup )
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				}
				break;

			// Assigns FirstActivateableGroup in the same way, with the same unchecking rule.
			case UltraExplorerBarAction.NextActivateableGroup:
				this.ExitEditMode();

				if ( 0 < this.ActivateableGroups.Count )
				{
					if ( this.StateButtonCheckStyleResolved != StateButtonCheckStyle.ExclusiveWithinGroup &&
						null != this.CheckedItem )
						this.CheckedItem.Checked = false;

					this.ActiveGroup = this.FirstActivateableGroup;
					
					if ( null != this.ActiveGroup )
						this.ActiveGroup.InternalEnsureGroupHeaderInView( true );
				}
				break;

			case UltraExplorerBarAction.ScrollPageUp:
				this.ExitEditMode();

				// We need to test this even in Outlook style because when this happens in the Assistant Pane (which is also kind
				// of like Outlook style), we want to do the scrolling down below.
				if ( this.CurrentStyleSupportsScrollableGroups )
                {
                    if ( this.IsGroupScrollingRequired && null != this.UIElement )
                    {
                        // Get the one and only GroupAreaUIElement.
						//
						GroupAreaUIElement groupArea = this.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

                        if ( null != groupArea )
                        {
                            // If the first visible group's element already starts at or below the
                            // area's top edge, the view is at its start and the case ends with no
                            // scroll or activation.
                            if ( 0 < this.VisibleGroups.Count )
                            {
                                UltraExplorerBarGroup g = this.VisibleGroups[ 0 ];

                                if ( null != g && null != g.UIElement )
                                {
                                    if ( g.UIElement.RectInsideBorders.Top >= groupArea.RectInsideBorders.Top )
                                        break;
                                }
                            }

							// Reset the extent as the UIElement accessed above
							// may be stale and there may be more space.
							//
							this.ResetScrollbarMetrics( );

							// Scrolls back by one inner height; with a 300-pixel area, a position
							// of 500 becomes 200.
							this.ScrollPosition -= groupArea.RectInsideBorders.Height;

							this.Update();

							// After the repaint, activation moves to the first group or item now
							// on screen and checks it.
							ActivateAndCheckFirstCurrentlyVisibleGroupOrItem( );
                        }
                    }
                }
				else
				{
                    // Styles without scrollable groups page through the listbar of the active
                    // group or the active item's group.
                    UltraExplorerBarGroup group = this.ActiveGroup;

                    if ( null == group && null != this.ActiveItem )
                        group = this.ActiveItem.Group;

                    if ( null != group )
                        group.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.LargeDecrement );
                }
                break;

            case UltraExplorerBarAction.ScrollPageDown:
				this.ExitEditMode();

				// We need to test this even in Outlook style because when this happens in the Assistant Pane (which is also kind
				// of like Outlook style), we want to do the scrolling up above.
                if ( this.CurrentStyleSupportsScrollableGroups )
                {
                    if ( this.IsGroupScrollingRequired && null != this.UIElement )
                    {
                        // Get the one and only GroupAreaUIElement.
						//
						GroupAreaUIElement groupArea = this.UIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

                        if ( null != groupArea )
                        {
							// If the last visible group's element already ends at or above the
							// area's bottom edge, the view is at its end and the case ends with no
							// scroll or activation.
							if ( 0 < this.VisibleGroups.Count )
							{
								UltraExplorerBarGroup g = this.VisibleGroups[ this.VisibleGroups.Count - 1 ];

								if ( null != g && null != g.UIElement )
								{
                                    if ( g.UIElement.RectInsideBorders.Bottom <= groupArea.RectInsideBorders.Bottom )
                                        break;
								}
							}

							// Reset the extent as the UIElement accessed above
							// may be stale and there may be more space.
							//
							this.ResetScrollbarMetrics( );

							// Scrolls forward by one inner height; with a 300-pixel area, a
							// position of 200 becomes 500.
							this.ScrollPosition += groupArea.RectInsideBorders.Height;

							this.Update();

							// After the repaint, activation moves to the last group or item now on
							// screen and checks it.
							ActivateAndCheckLastCurrentlyVisibleGroupOrItem( );
                        }
                    }
                }
				else
				{
                    UltraExplorerBarGroup group = this.ActiveGroup;

                    if ( null == group && null != this.ActiveItem )
                        group = this.ActiveItem.Group;

                    if ( null != group )
                        group.DoVerticalScroll_Listbar( System.Windows.Forms.ScrollEventType.LargeIncrement );
                }
                break;
            // Runs the same activation used after page scrolling, but without scrolling first.
            case UltraExplorerBarAction.ActivateAndCheckCurrentFirstVisibleGroupOrItem:
                this.ExitEditMode( );
				
				ActivateAndCheckFirstCurrentlyVisibleGroupOrItem();
				
                break;

            case UltraExplorerBarAction.ActivateAndCheckCurrentLastVisibleGroupOrItem:
                this.ExitEditMode();

				ActivateAndCheckLastCurrentlyVisibleGroupOrItem();
				
                break;

			case UltraExplorerBarAction.CloseNavigationPaneFlyout:
            case UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit:
                {
                    // The core logic lives in the CloseNavigationPaneFlyout method of the
					// NavigationPaneExpansionManager so it can be reused in other places.
					// 
					bool ret = 0 != ( UltraExplorerBarStates.NavigationPaneFlyoutVisible & this.CurrentState );

					// ret is true only when the NavigationPaneFlyoutVisible bit is set in
					// CurrentState; it is also the method's result, so these are the only actions
					// that can return true.
					if ( ret )
					{
						// The plain close action passes false, and only
						// CloseNavigationPaneFlyoutCommit passes true.
						bool commit = UltraExplorerBarAction.CloseNavigationPaneFlyoutCommit == actionCode;
                        this.NavigationPaneExpansionManager.CloseNavigationPaneFlyout( commit );
					}

					return ret;
                }

            // Checks the snapshot item only when it is a state button and unchecked, so repeating
            // the action never unchecks it.
            case UltraExplorerBarAction.CheckCurrentItem:
                this.ExitEditMode();

                if ( null != activeItem &&
                    activeItem.SettingsResolved.Style == ItemStyle.StateButton &&
                    !activeItem.Checked )
                    activeItem.Checked = true;

                break;
			}	

			// Every case that breaks out of the switch, and every unmatched action, ends here.
			return false;
		}

		#endregion // ExplorerBar Action Handling
	}

	#endregion // UltraExplorerBar
}
