using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Data;

using System.Security.Permissions;

using Infragistics.Win.UltraWinTree.Design;

using Infragistics.Win;
using Infragistics.Win.UIElementDrawFilters;
using Infragistics.Win.ValueLists;
using Infragistics.Win.BestFit;
using Infragistics.Win.AppStyling.Runtime;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	#region UltraTree Class

	/// <summary>
	/// Displays data in a tree control.
	/// </summary>
	public partial class UltraTree : Infragistics.Win.UltraControlBase,
		IUltraLicensedComponent,
		ISelectionManager,
        System.ComponentModel.ISupportInitialize, IScrollableControl, ISilentTextBoxOwner, IImageListProvider, ITreeDesignInfo,
		System.Configuration.IPersistComponentSettings, IValidatorClient
	{
        /// <summary>
        /// Performs the action in UltraTreeActions enumeration.
        /// </summary>
        /// <param name="actionCode"></param>
        /// <param name="shift"></param>
        /// <param name="control"></param>
        /// <returns></returns>
        public virtual bool PerformAction( UltraTreeAction actionCode, bool shift, bool control )
        {
            // Check to see if we are allowed to perform the action.
            // 
            if ( false == this.KeyActionMappings.IsActionAllowed( actionCode, (int)this.CurrentState ) )
                return false;

			// Clipboard actions are handled before the active-node check, so cut, copy and paste
			// still work when no node is active.
			switch ( actionCode )
			{
				case UltraTreeAction.Cut:
					return this.CutSelectedNodesHelper( false, true );
                
				case UltraTreeAction.Copy:
					return this.CopySelectedNodesHelper( false, true );

				case UltraTreeAction.Paste:
					return this.PasteNodes( );
			}

			// Every action below reads or changes the active node, so with no active node the
			// action is reported as not performed.
			if ( this.ActiveNode == null )
				return false;

			switch ( actionCode )
			{
				case UltraTreeAction.PrevVisibleNode:
				{
					UltraTreeNode node = this.ActiveNode.PrevVisibleNode;
					this.ActiveNode = node == null ? this.ActiveNode : node;
					return true;

				}
				case UltraTreeAction.NextVisibleNode:
				{
					UltraTreeNode node = this.ActiveNode.NextVisibleNode;
					this.ActiveNode = node == null ? this.ActiveNode : node;
					return true;
				}
				case UltraTreeAction.FirstNode:
				{
					if ( this.nodes != null && this.nodes.Count > 0 )
					{
						// Scroll the first node into view.
						//
						this.ScrollNodeIntoView( this.nodes[ 0 ], false );

						this.ActiveNode = this.nodes[ 0 ];
					}
					return true;
				}
				case UltraTreeAction.LastNode:
				{
					UltraTreeNode node = this.LastVisibleNode;

					// Scroll the last node into view.
					//
					this.ScrollNodeIntoView( node, false );

					this.ActiveNode = node == null ? this.ActiveNode : node;
					return true;
				}
				case UltraTreeAction.PrevPage:
				{
					UltraTreeNode internalTopNode = this.InternalTopNode;
					// The first press moves to the top node of the view. Only a second press, made
					// when the active node is already the top node, scrolls back a page.
					if ( this.ActiveNode != internalTopNode )
						this.ActiveNode = internalTopNode == null ? this.ActiveNode : internalTopNode;
					else
					{
						int vScrollOrigin = this.VScrollOriginOffSet;
						// Example: with an origin of 10 and a large change of 25, the difference
						// is -15, and it is clamped to 0 on the next line.
						int dif = vScrollOrigin - this.ScrollbarControl.LargeVerticalChange;
						// chek for negative values - shouldn't happen
						//
						dif = dif >= 0 ? dif : 0;

						// set new value for vertical scroll origin
						//
						ScrollEventArgs eArgs = new ScrollEventArgs( ScrollEventType.LargeDecrement, dif );
						this.ScrollbarControl.OnVerticalScroll( null, eArgs );
						// InternalTopNode is read again after the scroll because the scroll
						// changes which node is at the top.
						this.ActiveNode = this.InternalTopNode;
					}
					return true;
				}
				case UltraTreeAction.NextPage:
				{
					// Scrolling happens only when the active node is already the bottom visible
					// node and more nodes lie below. Otherwise the first press just moves to the
					// current bottom node.
					if ( this.ActiveNode == BottomVisibleNode && this.AllVisibleNodesAreInView == false )
					{
						// set new value for vertical scroll origin
						//
						int newOrigin = this.ScrollbarControl.LargeVerticalChange + this.VScrollOriginOffSet;
						ScrollEventArgs eArgs = new ScrollEventArgs( ScrollEventType.LargeIncrement, newOrigin );
						this.ScrollbarControl.OnVerticalScroll( null, eArgs );
					}
					this.ActiveNode = BottomVisibleNode;
					return true;
				}

				case UltraTreeAction.EnterEditMode:
					this.ActiveNode.BeginEdit( false );
					return true;

				case UltraTreeAction.ExpandNode:
					this.ActiveNode.Expanded = true;
					return true;

				case UltraTreeAction.ExpandAll:
                    // Nodes that fill their children only on expand (CheckOnExpand) may not report
                    // any children yet. They use ExpandAllType.Always so that the expansion is
                    // forced.
                    if ( this.ActiveNode.ShowExpansionIndicatorResolved == ShowExpansionIndicator.CheckOnExpand )
                        this.ActiveNode.ExpandAll( ExpandAllType.Always );
                    else
					    this.ActiveNode.ExpandAll();
					return true;
                
				case UltraTreeAction.DeleteNodes:
					// This uses the selected nodes, not the active node, but the action still
					// needs an active node to reach this point.
					this.InternalDeleteNodesHelper( this.selectedNodes );
					return true;

				case UltraTreeAction.CollapseNode:
					this.ActiveNode.Expanded = false;
					return true;

                case UltraTreeAction.ToggleCheck:
                {
                    // The toggle goes through the checkbox UI element's click handling so it
                    // behaves like a mouse click. A node whose checkbox element is not currently
                    // built does nothing, but true is still returned.
                    NodeCheckBoxUIElement checkboxElem = this.UIElement.GetDescendant( typeof( NodeCheckBoxUIElement ), this.ActiveNode ) as NodeCheckBoxUIElement;

                    if ( null != checkboxElem )
                        checkboxElem.InternalOnClick( );
                    return true;
                }

				case UltraTreeAction.ClearSelection:
					this.SelectedNodes.Clear( );
					this.UIElement.DirtyChildElements( );
					return true;

				case UltraTreeAction.SelectActiveNode:
				{
					// A node whose resolved selection type is None reports the action as not
					// performed, so the key is not consumed.
					if ( this.ActiveNode != null && this.ActiveNode.SelectionTypeResolved == SelectType.None )
						return false;

					if ( this.ActiveNode != null && !this.ActiveNode.Selected )
						this.GetSelectionManager().SelectItem( this.ActiveNode, false );

                    this.UIElement.DirtyChildElements( );
                    return true;
				}

				case UltraTreeAction.CheckNode:
					if ( this.ActiveNode.CheckedState != CheckState.Checked )
						this.ActiveNode.CheckedState = CheckState.Checked;
					return true;
							
				case UltraTreeAction.NextCell :
					this.PerformActionNextCell( );
					return true;
				case UltraTreeAction.PrevCell :
					this.PerformActionPreviousCell( );
					return true;

				case UltraTreeAction.BelowCell:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell belowCell = navigator.BelowCell;
					if ( null != belowCell )
					{
						this.SetActiveCellHelper( belowCell.Node, belowCell.DataColumn );
					}
				}
				return true;

				case UltraTreeAction.AboveCell:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell aboveCell = navigator.AboveCell;
					if ( null != aboveCell )
					{
						this.SetActiveCellHelper( aboveCell.Node, aboveCell.DataColumn );
					}
				}
				return true;

				case UltraTreeAction.FirstCellInSameRow:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell firstCellInRow = navigator.FirstCellInNode;
					if ( null != firstCellInRow )
					{
						this.SetActiveCellHelper( firstCellInRow.Node, firstCellInRow.DataColumn );
					}
				}
				return true;

				case UltraTreeAction.LastCellInSameRow:
				{
					CellNavigator navigator = new CellNavigator( this.ActiveNode );
					LightweightCell lastCellInRow = navigator.LastCellInNode;
					if ( null != lastCellInRow )
					{
						this.SetActiveCellHelper( lastCellInRow.Node, lastCellInRow.DataColumn );
					}
				}
				return true;

				case UltraTreeAction.FirstCellInFirstRow:
				{
					UltraTreeNode firstNode = this.ActiveNode.GetFirstActivateableNodeInCollection( true );
					if ( null != firstNode )
					{
						CellNavigator navigator = new CellNavigator( firstNode );
						LightweightCell firstCellInBand = navigator.FirstCellInNode;
						if ( null != firstCellInBand )
						{
							this.SetActiveCellHelper( firstCellInBand.Node, firstCellInBand.DataColumn );
						}
					}
				}
				return true;

				case UltraTreeAction.LastCellInLastRow:
				{
					UltraTreeNode lastNode = this.ActiveNode.GetLastActivateableNodeInCollection( true );
					if ( null != lastNode )
					{
						CellNavigator navigator = new CellNavigator( lastNode );
						LightweightCell lastCellInBand = navigator.LastCellInNode;
						if ( null != lastCellInBand )
						{
							this.SetActiveCellHelper( lastCellInBand.Node, lastCellInBand.DataColumn );
						}
					}
				}
				return true;
				
				case UltraTreeAction.FirstCellInFirstNode:
				{
					UltraTreeNode firstNode = this.GetFirstActivateableNodeInTree( true );
					if ( null != firstNode )
					{
						CellNavigator navigator = new CellNavigator( firstNode );
						LightweightCell firstCellInTree = navigator.FirstCellInNode;
						if ( null != firstCellInTree )
							SetActiveCellHelper( firstCellInTree.Node, firstCellInTree.DataColumn );
					}
				}
					return true;
				case UltraTreeAction.LastCellInLastNode:
				{
					UltraTreeNode lastNode = this.GetLastActivateableNodeInTree( true );
					if ( null != lastNode )
					{
						CellNavigator navigator = new CellNavigator( lastNode );
						LightweightCell lastCellInTree = navigator.LastCellInNode;
						if ( null != lastCellInTree )
							SetActiveCellHelper( lastCellInTree.Node, lastCellInTree.DataColumn );
					}
				}
					return true;

				case UltraTreeAction.NextCellByTab:
				{
					// Cell editing begins only when the navigation really moved. Otherwise it
					// would re-enter the cell that was just left.
					bool nextCell = this.PerformActionNextCell( );

					if ( nextCell )
                        this.ActiveNode.BeginCellEdit( this.ActiveCellColumn );

					return true;
				}

				case UltraTreeAction.PrevCellByTab:
				{ 
					bool prevCell = this.PerformActionPreviousCell( );

					if ( prevCell )
                        this.ActiveNode.BeginCellEdit( this.ActiveCellColumn );

					return true;
				}

				case UltraTreeAction.EnterCellEditMode:
					// Use the column that is currently active instead of making 
					// assumptions such as first column.
					//
					this.ActiveNode.BeginCellEdit( this.ActiveCellColumn );
					return true;

				case UltraTreeAction.ExitEditMode:
				case UltraTreeAction.CommitAndExitEditMode:
				{
					// ExitEditMode cancels the edit and CommitAndExitEditMode commits it. Bound
					// nodes with an editor exit through the editor, and the other nodes end
					// through EndEdit.
					bool cancel = actionCode == UltraTreeAction.ExitEditMode;
					UltraTreeNode node = this.ActiveNode;
					if ( null != node )
					{
						if ( node.IsBound( ) && null != node.EditorResolved )
							node.EditorResolved.ExitEditMode( false, ! cancel );
						else
							node.EndEdit( cancel );
					}
					return true;
				}

				case UltraTreeAction.ExitCellEditMode:
					this.ActiveNode.EndCellEdit( false );
					return true;

				case UltraTreeAction.CommitChangesAndExitEditMode:
					this.ActiveNode.EndCellEdit( true );
					return true;

				case UltraTreeAction.ExitEditWithoutChange:
					this.ActiveNode.UndoEdit( true, true );
					return true;

				case UltraTreeAction.NextCellAllowingEdit:
				{
					this.ActiveNode.EndCellEdit( false );
					// The cell edit is closed first so that the Tab key is processed as navigation
					// rather than as editor input. Shift+Tab moves backwards.
					ProcessDialogKey( Keys.Tab );
					return true;
				}

				case UltraTreeAction.PrevCellAllowingEdit:
				{
					this.ActiveNode.EndCellEdit( false );
					ProcessDialogKey( Keys.Tab | Keys.Shift );
					return true;
				}

				case UltraTreeAction.ContextMenuKey:
					// Passing a null column clears the active cell while the node stays active.
					SetActiveCellHelper( this.ActiveNode, null );
					this.UIElement.DirtyChildElements( );
					return true;

				case UltraTreeAction.PrevVisibleView:
				{
					// The View actions move only TopNode, which scrolls the view, and leave the
					// active node unchanged. TopNode is assumed to be non-null here.
					UltraTreeNode prevNode = this.TopNode.PrevVisibleNode;
					if ( null != prevNode )
						this.TopNode = prevNode;
					return true;
				}

				case UltraTreeAction.NextVisibleView:
				{
					UltraTreeNode nextNode = this.TopNode.NextVisibleNode;
					if ( null != nextNode )
						this.TopNode = nextNode;
					return true;
				}
				
                case UltraTreeAction.FirstVisibleView:
                {
					UltraTreeNode node = null != this.VisibleNodesArray && this.VisibleNodesArray.Count > 0
						? (UltraTreeNode) this.VisibleNodesArray[ 0 ] : null;

					if ( null != node )
						this.ScrollNodeIntoView( node, false );
					return true;
                }

				case UltraTreeAction.LastVisibleView:
				{
					UltraTreeNode node = this.LastVisibleNode;

					if ( null != node )
						this.ScrollNodeIntoView( node, false );
					return true;
                }

				case UltraTreeAction.PrevColumnView:
					this.ScrollLargeChange( ScrollEventType.LargeDecrement );
					return true;

				case UltraTreeAction.NextColumnView:
					this.ScrollLargeChange( ScrollEventType.LargeIncrement );
					return true;

				default:
					// Any action not listed above is treated as a selection move:
					// GetSelectableItem may shift the active node or scroll, and shift can be
					// changed through the ref parameter.
					UltraTreeNode selectableActiveNode = this.GetSelectableItem( actionCode, ref shift, control );
						
					// If there is no selectable item, check whether the active
					// node is the first or last in the visible node collection.
					//
					if ( actionCode != UltraTreeAction.ToggleSelection )
					{
						if ( null == selectableActiveNode )
						{
							// When the move found nothing because the active node is already at
							// either end of the visible list, the active node itself is kept as
							// the target so the key still selects it. This indexes
							// VisibleNodesArray directly, so that array must hold at least one
							// node here.
							if (	this.ActiveNode == this.VisibleNodesArray[0] ||
									this.ActiveNode == this.VisibleNodesArray[this.VisibleNodesArray.Count - 1])
								
								selectableActiveNode =  this.ActiveNode;

						}
					}

					// If this fails the selection level test then return false
					// so that nodes of multiple levels can't be selected with
					// the keyboard.
					//
					if ( selectableActiveNode != null									&&
						 !this.NodeLevelIsCurrentlySelectable(selectableActiveNode.Level)	&&
						 ( control || shift ) )
						return false;

					// Child elements are dirtied before the selection changes so the selection
					// highlight is redrawn.
					this.UIElement.DirtyChildElements();

					return this.SelectNode( selectableActiveNode, shift, control );
			}
        }

		// Determines if a node can be selected based on its level and
		// what is currently selected.
		//
		internal bool NodeLevelIsCurrentlySelectable(int level)
		{
			if (this.SelectedNodes.Count == 0)
				return true;

			// Not limiting selection to nodes of same level if this property is set to true.
			//
			if( this.CanSelectAcrossCollections )
				return true;
			
			// check the first one's level since all selected should be 
			// the same level
			//
			if (this.SelectedNodes[0].Level == level)
				return true;

			return false;
		}

        internal UltraTreeNode GetSelectableItem(UltraTreeAction actionCode, ref bool shiftKeyDown, bool ctlKeyDown)
        {
            switch (actionCode)
            {
                case UltraTreeAction.NextNode:
                {
					// Passing false means the next node ignores any cell display. At the last node
					// the active node is returned, so the selection stays where it is.
					UltraTreeNode nextNode = this.ActiveNode.GetNextVisibleNode( false );
					if ( null == nextNode )
						return this.ActiveNode;

					// When the active node is at the bottom of the view, the view is scrolled by
					// one node so the new active node comes into sight.
					if ( this.ActiveNode == this.BottomVisibleNode && ! this.ActiveNode.IsLastViewableNode )
						this.TopNode = this.VisibleNodesArray[ this.TopNode.VisibleIndex + 1 ] as UltraTreeNode;
					return nextNode;
                }
                case UltraTreeAction.PrevNode:  
                {
					UltraTreeNode prevNode = this.ActiveNode.GetPrevVisibleNode( false );
					if ( null == prevNode )
						return this.ActiveNode;
				
					// Moving up past the top of the view makes the previous node the new top node.
					if ( ! this.ActiveNode.IsFirstViewableNode && prevNode.VisibleIndex < this.TopNode.VisibleIndex )
						this.TopNode = prevNode;

					return prevNode;
					
                }

                case UltraTreeAction.LastNodeInTree:
				{
					UltraTreeNode node = this.LastVisibleNode;
                    // A disabled last node falls back to the previous visible node. That node is
                    // not checked again, so two disabled nodes in a row can still return a
                    // disabled one.
                    if ( false == node.EnabledResolved )
                        node = node.GetPrevVisibleNode( false );
                    this.ScrollNodeIntoView(node, false);
                    return node;
                }

                case UltraTreeAction.PageDown:
				{
					UltraTreeNode node = this.BottomVisibleNode;
                    if ( false == node.EnabledResolved )
                        node = node.GetPrevVisibleNode( false );
                    // The view scrolls only when the active node is already on the bottom enabled
                    // node. BottomVisibleNode is then read again after the scroll.
                    if ( this.ActiveNode == node && !this.AllVisibleNodesAreInView )
                        this.ScrollLargeChange( ScrollEventType.LargeIncrement );
                    node = this.BottomVisibleNode;
                    if ( false == node.EnabledResolved )
                        return node.GetPrevVisibleNode( false );
                    return node;
                }

                case UltraTreeAction.PageUp:
                {
                    UltraTreeNode node = this.TopNode.EnabledResolved ? this.TopNode : this.TopNode.GetNextVisibleNode( false );
                    // As with page down, the view scrolls only when the active node is already the
                    // top enabled node.
                    if ( this.ActiveNode == node )
                        this.ScrollLargeChange( ScrollEventType.LargeDecrement );
                    if ( false == this.TopNode.EnabledResolved )
                        return this.TopNode.GetNextVisibleNode( false );
                    return this.TopNode;
                }

                case UltraTreeAction.FirstNodeInTree:
                    {
                        // Return the next enabled node if the first one is disabled.
                        //
                        if ( this.VisibleNodesArray != null && 
                            this.VisibleNodesArray.Count > 0 )
                        {
                            // Setting TopNode scrolls the tree to its very start.
                            this.TopNode = (UltraTreeNode)(this.VisibleNodesArray[0]);
                            
                            if (this.TopNode.EnabledResolved == false)
                                return (UltraTreeNode)this.TopNode.GetNextVisibleNode(false);

                            return this.TopNode;
                        }
                    }
                    return null;

                case UltraTreeAction.ParentNode:
                    {
						// For a root node the parent is null. IsNodeInFullView returns false for
						// null, so ScrollNodeIntoView is then called with null.
						UltraTreeNode parentNode = this.ActiveNode.Parent;

						// If the parent node is not in full view then scroll it into view.
						//
						if ( ! this.IsNodeInFullView( parentNode ) )
							this.ScrollNodeIntoView(  parentNode, false );

						return parentNode;
                    }
                case UltraTreeAction.MouseSelection:
                    break;

                case UltraTreeAction.ToggleSelection:
                {
                    // If this node is not selected then it will be selected
                    // so return the node from the function. Otherwise let the
                    // selection strategy select the node.
                    //
                    if ( ! this.ActiveNode.Selected )
                        return this.ActiveNode;
                    else
                    {
                        ISelectionStrategy strategy = this.GetSelectionManager().GetSelectionStrategy( this.ActiveNode );

                        if ( null != strategy && strategy.GetType() != typeof( SelectionStrategySingle ) 
                            && strategy.GetType() != typeof( SelectionStrategySingleAutoDrag ) )
                        {
                            if ( (Control.ModifierKeys & Keys.Control) != Keys.Control )
                                this.InternalSelectItem( this.ActiveNode, true, false );
                            else
                                this.InternalSelectItem( this.ActiveNode, false, false );
                        }
                    }

                    break;
                }
                default:
                    break;
            }

            return null;
        }

		// Finds the node after the active node whose text starts with the string.
		// Wraps around at the end of the list to the beginning.
		//
		internal UltraTreeNode FindNodeFromActiveNode( string findString )
		{
			bool wrapped = false;

			// The search starts after the active node. It wraps once to the first visible node and
			// stops after coming back to the active node or after a second end of list, so it
			// cannot loop forever.
			for ( UltraTreeNode node = this.ActiveNode.NextVisibleNode; true; node = node.NextVisibleNode )
			{
				if ( null == node )
				{
					if ( wrapped )
						return null;

					wrapped = true;
					node = this.FirstVisibleNode;

					if ( null == node )
						return null;
				}

				string text = node.Text;
				string displayText = "";
				// A node whose text is shorter than the search string keeps an empty displayText
				// and cannot match. An empty search string never matches either.
				if( text.Length >= findString.Length )
					displayText = text.Substring(0,findString.Length);

				// Case-insensitive comparison.
				// 
				if ( displayText.Length > 0 && UltraTree.CompareStrings( displayText, findString, false ) )
					return node;

				if ( wrapped && node == this.ActiveNode )
					return null;
			}
		}

		// Does string comparison using the specified case sensitivity setting.
		//
		internal static bool CompareStrings( string string1, string string2, bool caseSensitive )
		{
			if ( caseSensitive )
				return 0 == string.Compare( string1, string2, false, System.Globalization.CultureInfo.CurrentCulture );

			System.Collections.CaseInsensitiveComparer comparer = new System.Collections.CaseInsensitiveComparer();
			return 0 == comparer.Compare( string1, string2 );
		}

		// Tells wehter the specified node is scrolled into view.
		//
		internal bool IsNodeInFullView( UltraTreeNode node )
		{
			if ( null != node )
			{
                if ( null == this.UIElement )
					return false;

                TreeNodeUIElement uiElem = this.UIElement.GetDescendant( typeof(TreeNodeUIElement), node ) as TreeNodeUIElement;
				if ( null == uiElem )
					return false;
				
				// The node counts as in full view only when both its top and bottom edges lie
				// inside the viewable area. A partly clipped node returns false, and so does a
				// node with no UI element, for example one that is scrolled away.
				return uiElem.Rect.Top >= this.ViewableArea.Top
					&& uiElem.Rect.Bottom <= this.ViewableArea.Bottom;
			}

			return false;
		}

        /// <summary>
        /// Determines whether the specified input key is an input key that the control recognizes.
        /// </summary>
        /// <param name="keyData">One of the Keys values. </param>
        /// <returns>true if the specified key is a regular input key or a special input key; otherwise, false.</returns>
        /// <remarks><p class="body">Returns <b>true</b> if the key mapped to an action such as pressing Escape will
        /// place the node/cell into edit mode.  Override this method to add additional keys as input keys that the control recognizes.</p></remarks>
		protected override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{

			// We only care if we contain the focus
			if ( !this.ContainsFocus )
				return false;

			// We have a special check because we need to let the
			// framework handle tab. when we are not in cell edit
			// mode so it can move the focus  to the next control on the form.
			if ( this.ViewStyleResolved != ViewStyle.Standard && (keyData & Keys.Tab ) == Keys.Tab )
			{
				// With TabNavigation.NextControl, Tab is left to the form so focus can leave the
				// control.
				if ( this.ColumnSettings.TabNavigationResolved  == TabNavigation.NextControl )
					return false;
			}

			// Check for the node's edit control whihc might be embeded in cell.
			//
			if ( this.IsCellInEditMode )
			{
				EmbeddableUIElementBase editor = this.ActiveNode.GetCellEmbeddableElement( this.ActiveCellColumn );
				EmbeddableEditorBase ed = null != editor ? editor.Editor : null;
				// Keys are passed to an embedded editor only when it cannot take focus itself,
				// because then its keys arrive through this control.
				if ( null != ed && ! ed.CanFocus && ! ed.Focused && ed.IsInputKey( keyData ) )
					return true;
			}

			if ( null != this.ActiveNode && this.ActiveNode.IsEditing )
			{
				EmbeddableEditorBase ed = this.ActiveNode.EditorResolved;
				if ( null != ed && ed.IsInEditMode && !ed.CanFocus && !ed.Focused && ed.IsInputKey(keyData) )
					return true;
			}

			// Determine if the key is a mapped key, if so
			// the accessibility framewrok needs to know the key
			// is desired by returning true
			if ( this.KeyActionMappings.IsKeyMapped( keyData, (int)this.CurrentState ) )
				return true;

	
			return base.IsInputKey(keyData);
		}

        
        /// <summary>
        /// The collection of shortcut keys mapped to identifiers through the TreeKeyActionMapping object. (read-only)
        /// </summary>
        /// <remarks>Returns TreeKeyActionMappings collection. You can add mappings to the TreeKeyActionMappings collection.</remarks>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[Browsable(false)]
		public Infragistics.Win.UltraWinTree.TreeKeyActionMappings KeyActionMappings
		{
			get
			{
				// Created lazily so that the default mappings exist on first use.
				if (null == this.keyActionMappings)
					this.keyActionMappings = new Infragistics.Win.UltraWinTree.TreeKeyActionMappings();
				return this.keyActionMappings;
			}
		}

        /// <summary>
        /// This property is not relevant for this control
        /// specifically since it can include items that have
        /// different states.
        /// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public Infragistics.Win.UltraWinTree.UltraTreeState CurrentState
		{
			get
			{
				// The value is a bit set of UltraTreeState flags. Key mappings match against it to
				// decide which actions are allowed.
				int state = 0;

				// No active item
				//
				if ( null == this.ActiveNode )
				{
					// Check to see if AllowPaste is true for nodes.
					// 
					if ( null != this.nodes )
					{
						// With no active node, an AllowPaste value that is set explicitly on the
						// root collection takes precedence over the resolved control setting.
						if ( this.nodes.HasOverride && this.nodes.Override.ShouldSerializeAllowPaste( ) )
						{
							if ( this.nodes.Override.AllowPaste == DefaultableBoolean.True )
								state |= (int)( UltraTreeState.AllowPaste );
						}
						else if ( this.AllowPasteResolved )
						{
							state |= (int)( UltraTreeState.AllowPaste );
						}
					}

					return (Infragistics.Win.UltraWinTree.UltraTreeState)state;
				}

				if ( this.ActiveNode.IsEditing )
					state |= (int)( UltraTreeState.IsEditable );

				bool hasChildren = this.ActiveNode.HasNodes;

				// If a node is expanded then it should be collapsable.
				//
				if ( this.ActiveNode.Expanded && hasChildren )
					state |= (int)( UltraTreeState.IsCollapsible );

				// Nodes that load their children lazily may show an indicator before they have any
				// nodes, so the indicator setting counts as well as real children.
				if ( true == this.ActiveNode.Expanded && this.ActiveNode.ShowExpansionIndicatorResolved != ShowExpansionIndicator.Never )
					state |= (int)( UltraTreeState.IsCollapsible );

				if ( null != this.ActiveNode.Parent )
					state |= (int)( UltraTreeState.HasParent );
                
				if ( this.ActiveNode.VisibleIndex == 0 )
					state |= (int)( UltraTreeState.IsFirstVisible );

				if ( ! this.ActiveNode.Expanded && hasChildren )
					state |= (int)(Infragistics.Win.UltraWinTree.UltraTreeState.IsExpandable);

				// The expansion indicator can be displayed on nodes that lazily expand.
				//
				if ( ! this.ActiveNode.Expanded && this.ActiveNode.ShowExpansionIndicatorResolved != ShowExpansionIndicator.Never )
					state |= (int)( UltraTreeState.IsExpandable );

				// A drop can go to the last child only when the node has no children or its
				// children are shown.
				if ( ! hasChildren || this.ActiveNode.Expanded )
					state |= (int)( UltraTreeState.CanDragToLastChild );

				if ( hasChildren )
					state |= (int)( UltraTreeState.HasChildren );

				if ( true == this.ActiveNode.IsStyleCheckBox )
					state |= (int)( UltraTreeState.HasCheckbox );

				if ( true == this.ActiveNode.IsStyleOptionButton )
					state |= (int)( UltraTreeState.HasOptionButton );

				// Check to see if AllowPaste is true for the active node.
				// 
				if ( this.ActiveNode.AllowPasteResolved )
					state |= (int)(Infragistics.Win.UltraWinTree.UltraTreeState.AllowPaste);

				if ( null != this.selectedNodes )
				{
					int count = this.selectedNodes.Count;

					// Each flag needs only one selected node that allows the action, so each loop
					// stops at the first match.
					for ( int i = 0; i < count; i++ )
					{
						if ( this.selectedNodes[i].AllowCopyResolved )
						{
							state |= (int)(Infragistics.Win.UltraWinTree.UltraTreeState.AllowCopyItems);
							break;
						}
					}

					for ( int i = 0; i < count; i++ )
					{
						if ( this.selectedNodes[i].AllowCutResolved )
						{
							state |= (int)(Infragistics.Win.UltraWinTree.UltraTreeState.AllowCutItems);
							break;
						}
					}
				}

				// Set state flags for active cells.
				//
				if ( this.HasActiveCell )
				{
					state |= (int)( UltraTreeState.HasActiveCell );
                
					if ( this.IsCellInEditMode )
						state |= (int)( UltraTreeState.IsCellInEditMode );

					CellNavigator navigator = new CellNavigator( this.ActiveNode );

					if ( navigator.IsFirstCellInNodeActive )
						state |= (int)( UltraTreeState.IsFirstCellInNodeActive );

					if ( navigator.IsLastCellInNodeActive )
						state |= (int)( UltraTreeState.IsLastCellInNodeActive );

					CellPosition cellPos = navigator.ActiveCellPosition;

					if ( ( cellPos & CellPosition.InFirstLogicalColumn ) == CellPosition.InFirstLogicalColumn )
						state |= (int)( UltraTreeState.IsFirstCellInBandActive );

					if ( ( cellPos & CellPosition.InLastLogicalColumn ) == CellPosition.InLastLogicalColumn )
						state |= (int)( UltraTreeState.IsLastCellInBandActive );

					if ( ( cellPos & CellPosition.OnFirstLogicalRow ) == CellPosition.OnFirstLogicalRow )
						state |= (int)( UltraTreeState.IsFirstCellInTreeActive );

					if ( ( cellPos & CellPosition.OnLastLogicalRow ) == CellPosition.OnLastLogicalRow )
						state |= (int)( UltraTreeState.IsLastCellInTreeActive );

					// Set the flag in the state so the action mapping that has NextCellByTab as the
					// action will kick in.
					//
					TabNavigation tabNavigation = this.ColumnSettings.SettingsResolved.TabNavigation;
					// These Tab flags select which mapping handles Tab: moving focus to the next
					// control, or moving to the next cell.
					if ( TabNavigation.NextControl == tabNavigation )
						state |= (int)( UltraTreeState.TabForward );
					else if ( TabNavigation.NextCell == tabNavigation )
						state |= (int)( UltraTreeState.TabCellForward );
				}

				UltraTreeNode activeNode = this.ActiveNode;
				if ( null != activeNode )
				{
					UltraTreeNode firstNode = this.GetFirstActivateableNodeInTree( false );
					UltraTreeNode lastNode = this.GetLastActivateableNodeInTree( false );

					if ( null != firstNode && firstNode.IsActive )
						state |= (int) UltraTreeState.IsFirstNodeActive;

					if ( null != lastNode && lastNode.IsActive )
						state |= (int) UltraTreeState.IsLastNodeInTreeActive;

					if ( activeNode.DisplaysCells )
						state |= (int) UltraTreeState.ActiveNodeDisplaysCells;

					UltraTreeNode prevVisibleNode = activeNode.GetPrevVisibleNode( false );
					// With no neighbour, the node counts as the edge of its cell section.
					if ( null == prevVisibleNode || prevVisibleNode.DisplaysCells )
						state |= (int) UltraTreeState.IsActiveNodeFirstVisibleNodeInDisplayingCellsSection;

					UltraTreeNode nextVisibleNode = activeNode.GetNextVisibleNode( false );
					if ( null == nextVisibleNode || nextVisibleNode.DisplaysCells )
						state |= (int) UltraTreeState.IsActiveNodeLastVisibleNodeInDisplayingCellsSection;

					if ( activeNode.HasCellChanges )
						state |= (int) UltraTreeState.ActiveNodeDirtyRecord;
				}

				// Set the DrawsFocusRect state.
				//
				if ( ! this.DrawsFocusRectResolved )
					state |= (int) UltraTreeState.DrawFocusRectangleDisabled;

				return (Infragistics.Win.UltraWinTree.UltraTreeState)state;
			}
		}

        #region GetNodeFromPoint

        /// <summary>
        /// Retrieves the node that is displayed at the specified coordinates.
        /// </summary>
        /// <param name="X">An Integer that contains the x-coordinate, in pixels, of the node that is to be retrieved.</param>
        /// <param name="Y">An Integer that contains the y-coordinate, in pixels, of the node that is to be retrieved.</param>
        /// <returns>The UltraTreeNode found at the spcified coordinates, or null if no node was found at the cordinates. </returns>
        /// <remarks> 
        /// Returns an UltraTreeNode that denotes the node that was found at the specified coordinates.
        /// </remarks>
        public UltraTreeNode GetNodeFromPoint(int X, int Y)
        {
            return this.GetNodeFromPoint( new Point( X, Y ) );
        }

        /// <summary>
        /// Retrieves the node that is displayed at the specified coordinates.
        /// </summary>
        /// <param name="pt">The point in client coordinates with which to search for.</param>
        /// <returns>The UltraTreeNode found at the spcified coordinates, or null if no node was found at the cordinates. </returns>
        /// <remarks> 
        /// Returns an UltraTreeNode that denotes the node that was found at the specified coordinates.
        /// </remarks>
        public UltraTreeNode GetNodeFromPoint(Point pt)
        {
            UIElement element = this.UIElement.ElementFromPoint(pt);

            if (null != element)
            {
                
                // GetContext with true also searches the parent elements, so a point on any part
                // of a node resolves to that node.
                UltraTreeNode node = (UltraTreeNode)element.GetContext( typeof( UltraTreeNode ), true);

                return node;
            }

            return null;

        }
		#endregion GetNodeFromPoint

		#region GetNodeCount

		/// <summary>
		/// Returns the number of nodes contained in this collection 
		/// </summary>
		/// <param name="includeSubTrees">Returns the total node count if true otherwise we only consider first level nodes.</param>
		/// <returns>Number of nodes in the control.</returns>
		public int GetNodeCount(bool includeSubTrees)
		{
			// get the number of the regular nodes...
			//
			int actualNodeCount=Nodes.Count;  
			
			// only go to the sub-branches if requested
			//
			if (includeSubTrees == false)
				return actualNodeCount;

			// ...and the number of the child nodes
			//
			int childCount = 0;
			// Each root node's GetNodeCount(true) counts its whole subtree, which is added to the
			// root count.
			for (int i=0; i < nodes.Count; i++)
			{
                        childCount=nodes[i].GetNodeCount(true);
                        actualNodeCount += childCount;
			}
      			      
			return actualNodeCount;			

		}
		#endregion GetNodeCount

		#region BeginEdit

		internal bool BeginEdit( UltraTreeNode node )
		{
			return this.BeginEdit( node, false );
		}
		
		internal bool BeginEdit( UltraTreeNode node, bool ignoreLabelEdit )
		{
			return this.BeginEdit( node, ignoreLabelEdit, true );
		}	

		internal bool BeginEdit( UltraTreeNode node, bool ignoreLabelEdit, bool callEnterEditMode )
		{
			if ( false ==  this.IsViewStyleStandard)
				return false; // only allow in the standard view style

			if ( node == null)
				return false;

			if ( !ignoreLabelEdit && !node.LabelEditResolved)
			{
				// The label editor is deactivated when label editing is not allowed for this node.
				this.LabelEditNode.Active = false;
				return false;
			}

			bool isBound = node.IsBound();

			// Bound nodes can only be edited through an editor, and without one an exception is
			// thrown.
			if (isBound && !node.UseEditorResolved)
				throw new System.Exception( Infragistics.Shared.SR.GetString("Exception_CannotEditDataBoundNode"));

			
			// Don't start the label edit if we are already in the BeforeLabelEdit event
			// for this node, or for that matter any node.
			//
			if ( EventManager.InProgress( TreeEventIds.BeforeLabelEdit ) )
				return true;

			// Likewise while the AfterLabelEdit event is in progress.
			//
			if ( EventManager.InProgress( TreeEventIds.AfterLabelEdit ) )
				return true;

			if ( node != this.ActiveNode )
			{
				// Activating the node can be cancelled. If the active node did not change, editing
				// does not begin.
				this.ActiveNode = node;
                if ( node != this.ActiveNode )
                {
                    return false;
                }
			}

			EmbeddableEditorBase ed = node.EditorResolved;
			// An editor that cannot edit strings cannot edit the node text.
			if ( null != ed && ! ed.CanEditType( typeof( string ) ) )
			{
                return false;
			}

			// Keep track of the starting edit text so we can ignore
			// a changed event if the text is the same
			//
			this.oldLabelEditText = node.Text;

			// Need to know if we are in here because on enter edit mode
			// we may change the active node to fire the needed before/after
			// labeledit events and in that situation we want to just exit.
			//
			this.inBeginEdit = true;

			try
			{
				CancelableNodeEventArgs cancelable = new CancelableNodeEventArgs( this.ActiveNode );
				// fire the BeforeLabelEdit event
				//
				this.FireEvent( TreeEventIds.BeforeLabelEdit, cancelable );
            

                // If the event was canceled then bail out
                //
				if ( true == cancelable.Cancel )
				{
					// On cancel the saved text is cleared so that no later text-change comparison
					// uses it.
					this.oldLabelEditText = null;
					return false;
				}

				// Can not begin edit if the control is not in an active form.
				//
				if ( ! Utilities.IsControlOnActiveForm( this, true ) )
				{
					return false;
				}


				// Make sure new active node is in the selected nodes collection.
				//
				if ( this.SelectedNodes.Count > 1 || ( this.SelectedNodes.Count == 1 && this.SelectedNodes[0] != node ) )
				{
					// Select or unselect nodes selected using the click so that we are not 
					// left in any inconsistent state later on since we add things to the selection 
					// manager later on. What we are doing here is creating a temperory selection
					// collection to hold new selection.
					//
					// Logic in the following if statement will set the new selection to that
					// temperory selection collection.
					//
					SelectedNodesCollection newSelection = new SelectedNodesCollection( true );

					// If the node is already selected, then keep it in the new selection.
					//
					if ( this.SelectedNodes.Contains( node ) )
					{
						// InternalAdd just adds it to the collection without firing any events,
						// clearing other selected items, etc... .
						//
						newSelection.InternalAdd( node );
					}
					
					// Select the new set of nodes that is calculated.
					//
					this.SelectNewSelection( newSelection );
				}

				// This will set up the Lazy Loading stuff if needed
				//
				this.ActiveNode.BringIntoView();

				// This will verify the tha the UIElement Rectangles
				//
                this.UIElement.VerifyChildElements(true);

				// Put node in edit mode.
				//
				this.ActiveNode.InternalSetEditing( true );

				// Ensure that node's elements' rectangles are updated before we access
				// the node's UIElement.
				//
				UIElement uiElem = this.ActiveNode.UIElement;
				if ( null == uiElem )
				{
					return false;
				}

				// Clearing the text rectangle and setting RecalcSize makes the node lay out again
				// in its editing state.
				this.ActiveNode.RecalcSize = true;
				this.ActiveNode.TextRectangle = Rectangle.Empty;

				// Dirty and verify the parent UIElement's child elements to ensure
				// that the node's element's position gets recalculated.
				//
                uiElem.Parent.DirtyChildElements(true);
                uiElem.Parent.VerifyChildElements(true);

				if ( null != ed )
				{
					// Get the control that handles edit mode.
					//
					EmbeddableUIElementBase editElem = uiElem.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
					if ( editElem == null )
					{
						return false;

					}

					// The control is hooked into the editor's events before EnterEditMode so that
					// events raised on entry are not missed.
					this.HookIntoEditorEvents( ed );

					if ( callEnterEditMode )
					{
						// Enter edit mode.
						//
						ed.EnterEditMode( editElem );

						// Now verify that in fact the edit was successfull.
						//
						if ( !ed.IsInEditMode )
						{
							return false;
						}

						// Ensure that the size of the editor is within the node bounds by causing
						// node to recalc its size.
						//
						this.ActiveNode.RecalcSize = true;
                    
						// Caused children to be recalculated positions.
						//
                        uiElem.Parent.DirtyChildElements(true);
                        uiElem.Parent.VerifyChildElements(true);

						this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
					}
				}
				else
				{
					// initialize label edit
					//
					this.LabelEditNode.SetupEdit( node );
            
					// show label edit
					//
					this.LabelEditNode.Show( true );

					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}

				return true;
			}
			finally
			{
				this.inBeginEdit = false;
			}
		}
		#endregion BeginEdit

		#region InBeginEdit
		
        internal bool InBeginEdit
        {
            get
            {
                return this.inBeginEdit;
            }
        }
		#endregion InBeginEdit

		#region InEndEdit

		internal bool InEndEdit
        {
            get
            {
                return this.inEndEdit;
            }
        }
		#endregion InEndEdit

		#region EndEdit
        
		internal void EndEdit( UltraTreeNode node, bool cancel )
		{
			this.EndEdit( node, cancel, true );
		}
		#endregion EndEdit
    }
	#endregion UltraTree Class
}
