using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// Class for the UIElement that represents a group area itself.
	/// </summary>
	public class GroupAreaUIElement : Infragistics.Win.UIElement
	{
		#region UIRole

		/// <summary>
		/// Gets the <see cref="UIRole"/> that the UIElement relates to
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				// The role is looked up through the owning control, so styling follows the
				// explorer bar's application style settings.
				return StyleUtils.GetRole( this.ExplorerBar, StyleUtils.Role.ControlArea );
			}
		}

		#endregion //UIRole

		#region Constants

		/// <summary>
		/// Not read anywhere in this class; it is internal so other layout code can share the same
		/// column gap.
		/// </summary>
		internal static readonly int HORIZONTAL_COLUMN_SPACING = 8;

		#endregion Constants

		#region Class Variables

		/// <summary>
		/// Set during each layout pass; while true, old child elements are kept and reused in place
		/// rather than discarded, so a pending animation can still find them.
		/// </summary>
		private bool preserveChildElementsCollection = false;

        #endregion Class Variables

        #region Constructor

		/// <summary>
		/// Constructor for the GroupAreaUIElement class
		/// </summary>
		/// <param name="parent">The parent UIElement for the GroupAreaUIElement</param>
		public GroupAreaUIElement( UIElement parent ) : base( parent ) {}

		#endregion Constructor

		#region Base Class Overrides

		#region ClipChildren

		/// <summary>
		/// Returns true since the groups are cliped to the area's rect.
		/// </summary>
		protected override bool ClipChildren { get { return true; } }

		#endregion ClipChildren

		#region ClipSelf

		/// <summary>
		/// Returns true.
		/// </summary>
		protected override bool ClipSelf { get { return true; } }

		#endregion ClipSelf

		#region DrawBackColor

		/// <summary>
		/// The area's rect is drawn by the UltraExplorerBar itself by calling its 
		/// DrawBackColor.
		/// </summary>
		/// <param name="drawParams">The Infragistics.Win.UIElementDrawParams instance 
		/// used for drawing the element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance data of the instance. 
		/// </summary>
		/// <param name="appearance">Appearance data of the instance to initialize.</param>
		/// <param name="requestedProps">Specified by the caller. Indicates which end properties that are needed by the caller.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The element can exist before it is attached to an UltraExplorerBar control, in which
			// case no appearance is resolved.
			if (this.ExplorerBar == null) return;
			this.ExplorerBar.ResolveAppearance( ref appearance, ref requestedProps );
		}

		#endregion InitAppearance

		#region	OnAfterDraw
		
		/// <summary>
		/// Called after the version of this element has been drawn
		/// </summary>
		/// <param name="defaultDrawParams">Draw params object that initial draw implementations were based off</param>
		protected override void OnAfterDraw( ref UIElementDrawParams defaultDrawParams )
		{
			// Read once before the loop because every group is handled under the same design mode
			// and scroll style.
			bool designMode = this.ExplorerBar.IsDesignMode;
			AutoScrollStyle scrollStyle = this.ExplorerBar.AutoScrollStyleResolved;

			// Container controls of groups that have no UIElement of their own are
			// either hidden or moved to the hidden container control location.
			//
			foreach ( UltraExplorerBarGroup group in this.ExplorerBar.Groups )
			{
				if ( group.IsControlContainer )
				{
					// A null result means the group was not laid out this pass, typically because
					// it is scrolled out of view.
					UIElement groupContentsElement = UltraExplorerBarUtility.GetGroupUIElement( group );

					if ( null == groupContentsElement && ! designMode )
					{
						// Without auto scrolling, or when the group is collapsed, the hosted
						// control is hidden outright; otherwise it stays visible but parked
						// off-screen so scrolling can bring it back without re-showing it.
						if ( AutoScrollStyle.None == scrollStyle || ! group.ExpandedResolved )
							group.SetContainerControlVisibleStatus( false );
						else if ( null != group.Container )
						{
							group.SetContainerControlVisibleStatus( true );
							group.Container.Location = UltraExplorerBar.HiddenContainerControlLocation;
						}
					}

					// In design mode the container is moved to the hidden location or hidden.
					//
					if ( null == groupContentsElement && designMode && null != group.Container )
					{
						// At design time the control stays visible when scrolling is on, so it
						// remains selectable in the designer, and is only moved away.
						if ( AutoScrollStyle.None != scrollStyle )
						{
							group.Container.Location = UltraExplorerBar.HiddenContainerControlLocation;
						}
						else
						{
							group.SetContainerControlVisibleStatus( false );
						}
					}

					// If the expanded item's container control needs to be refreshed, then
					// invalidate the container control.
					//
					if ( this.ExplorerBar.AllContainerControlsNeedRefresh || group.ContainerControlNeedsRefresh )
					{
						// A control-container group may have no Container assigned yet; only an
						// assigned Container is invalidated.
						if ( null != group.Container )
							group.Container.Invalidate( );
						group.ContainerControlNeedsRefresh = false;
					}
				}
			}

			// Cleared after the loop so one global refresh request covers every group exactly
			// once.
			this.ExplorerBar.AllContainerControlsNeedRefresh = false;
		}

		#endregion	// OnAfterDraw

		#region OnMouseUp

		/// <summary>
		/// Called when a mouse up message is sent to an element with capture
		/// </summary>
		/// <param name="e">Parameters for the event</param>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// If the right mouse button was released display the context menu.
			//
			if ( ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right ) && !this.ExplorerBar.IsDesignMode )
			{
				// Returning true marks the mouse-up as handled so the base class does not process
				// it further.
				this.ExplorerBar.ShowOtherContextMenu( );

				return true;
			}
			
			return base.OnMouseUp (e);
		}
		#endregion

		#region ExplorerBar

		/// <summary>
		/// Returns the control typecasted as UltraExplorerBar.
		/// </summary>
		public UltraExplorerBar ExplorerBar { get { return this.Control as UltraExplorerBar; } }

		#endregion ExplorerBar

		#region PositionChildElements

		/// <summary>
		/// Creates and positions group UIElements inside the group area UIElement.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Don't position elements if the animation is still going on because
			// the animation code will manage all that.
			//
			if ( this.ExplorerBar.IsAnimationActive )
				return;
				
			// Kept before the collection is reset so existing child elements can be recycled by
			// the style-specific layout methods.
			UIElementsCollection oldElements = this.ChildElements;

			// Only an explorer-bar-style layout with an animation about to start keeps the current
			// collection; the animation then works on the same elements.
			this.preserveChildElementsCollection = 
				this.ExplorerBar.IsAnimationPending && this.ExplorerBar.IsExplorerBarStyle;

			if ( ! this.preserveChildElementsCollection )
				this.childElementsCollection = null;

			// If there are no groups, don't position any children.
			if ( 0 == this.ExplorerBar.Groups.Count )
				return;

			// If a visible group has no width yet, mark the groups' positions as dirty.
			//
			foreach ( UltraExplorerBarGroup group in this.ExplorerBar.VisibleGroupsManager.VisibleGroups )
			{
				// The width does not depend on the group; it is recomputed on each pass of the
				// loop.
				int width = this.ExplorerBar.Width;
				int groupWidth = width - ( this.ExplorerBar.MarginsResolved.Right + this.ExplorerBar.MarginsResolved.Left );

				// With margins wider than the control there is no room for groups, so a zero-width
				// rect is expected and does not force a relayout.
				if ( groupWidth > 0 )
				{
					Rectangle r = group.VirtualRect;

					if ( r.Width <= 0 )
					{
						// One zero-width group is enough to make all positions stale, so the scan
						// stops here.
						this.ExplorerBar.VisibleGroupsManager.GroupPositionsDirty = true;

						break;
					}
				}
			}

			// The Visual Studio 2005 toolbox style shares the explorer bar's scrolling vertical
			// stack layout.
			if( this.ExplorerBar.IsExplorerBarStyle ||
				this.ExplorerBar.IsVisualStudio2005ToolboxStyle )
				this.PositionChildElementsExplorerBar( oldElements );
			else if ( this.ExplorerBar.IsOutlookNavigationPaneStyle )
				this.PositionChildElementsOutlookNavigationPane( oldElements );
			else
				this.PositionChildElementsListbar( oldElements );

			// If we are in a group drag operation and the drop group is one of the visible elements'
			// group then add a child element to highlight the drop position of the group.
			//
			if ( this.ExplorerBar.isInDragOperation )
			{
				for ( int i = 0; i < this.ChildElements.Count; i++ )
				{
					GroupUIElement groupElem = this.ChildElements[i] as GroupUIElement;
					if ( null == groupElem )
						continue;

					if ( groupElem.Group.IsDropHighlightGroup )
					{
						// At most one highlight element is recycled; the search removes it from
						// the old elements so it is not reused twice.
						GroupDropHighlightUIElement dirElem = GroupDropHighlightUIElement.ExtractExistingElement( oldElements, typeof( GroupDropHighlightUIElement ), true ) as GroupDropHighlightUIElement;
						if ( null != dirElem )
							dirElem.Initialize( groupElem );
						else
							dirElem = new GroupDropHighlightUIElement( this, groupElem );
                        
						this.ChildElements.Add( dirElem );
                    }
				}
			}
		}

		#endregion PositionChildElements

		#region PositionChildElementsExplorerBar

		private void PositionChildElementsExplorerBar( UIElementsCollection oldElements )
		{
			Rectangle explorerBarRectangle = this.RectInsideBorders;
			UltraExplorerBar explorerBar = this.ExplorerBar;

			// Loop through all the visible groups and position their elements.
			foreach ( UltraExplorerBarGroup group in explorerBar.VisibleGroupsManager.VisibleGroups )
			{
				Rectangle r = group.VirtualRect;
				// Virtual rects are measured as if scrolled to the top, so the scroll position is
				// subtracted to get on-screen coordinates. Example: virtual top 300, scroll 120,
				// area top 2, top margin 4 gives Y = 186.
				r.Y = r.Top - this.ExplorerBar.ScrollPosition + explorerBarRectangle.Top + 
					this.ExplorerBar.MarginsResolved.Top;

				// Only need to create a group UIElement if only part of the group will be shown
				// or the entire group will be shown.  Otherwise we will not be displaying the
				// group.
				//
				if (		this.preserveChildElementsCollection && r.Top > explorerBarRectangle.Bottom
						||	r.Top <= explorerBarRectangle.Bottom && r.Bottom >= explorerBarRectangle.Top
						)
				{
					// Groups entirely above the visible area get no element; those below it do so
					// only while the collection is preserved for animation.
					GroupUIElement groupElement = this.GetGroupUIElement( oldElements, group );

					// We always calculate the rects like we are scrolled to the top of the scrollbars.
					//
					groupElement.Rect = r;

					// With a preserved collection the element may already be a child, and adding
					// it again would duplicate it.
					if ( ! this.ChildElements.Contains( groupElement ) )
						this.ChildElements.Add( groupElement );
				}
			}		
		}

		#endregion PositionChildElementsExplorerBar

		#region PositionChildElementsListbar

		private void PositionChildElementsListbar( UIElementsCollection oldElements )
		{
			UltraExplorerBar explorerBar = this.ExplorerBar;

			Rectangle explorerBarRectangle = this.RectInsideBorders;
			int verticalOffset = 0;
            
			// Since the Toolbox with Offset 2000 style has non-rounded borders, an offset of 3
			// is not neccesary.  Instead, an offset of 1 is needed to show that top border of 
			// the group.
			//
			if ( explorerBar.IsViewStyleOffice2000 &&
				explorerBar.Style == UltraExplorerBarStyle.Toolbox )
				verticalOffset = 1;

			// Add child elements for the items positioned above or in the group.
			//
			foreach ( UltraExplorerBarGroup group in explorerBar.VisibleGroupsManager.VisibleGroups )
			{
				// If the group's virtual rect is empty then the group isn't visible
				// and therefore there is no need to add a child element for it.
				//
				if ( group.VirtualRect == Rectangle.Empty )
					break;

				// Any recycled group element will do because InitializeElement rebinds it to this
				// group.
				GroupUIElement groupElement = 
					ExtractExistingElement( oldElements, typeof( GroupUIElement ), true ) as GroupUIElement;

				if ( null != groupElement )
					groupElement.InitializeElement( group );
				else
					groupElement = new GroupUIElement( this, group );
					
				Rectangle groupRect = group.VirtualRect;
				groupRect.Offset( explorerBarRectangle.Left + explorerBar.MarginsResolved.Left, explorerBarRectangle.Top + 
					verticalOffset + explorerBar.MarginsResolved.Top );
				groupElement.Rect = groupRect;
										
				// Groups are added from the top until the selected group, which is added as well
				// and ends this loop.
				this.ChildElements.Add( groupElement );

				// If the group was expanded then the area above the selected group is the
				// only area we need to add elements for so break out of the loop. We will
				// add elements for the groups in the lower area a bit later.
				//
				if ( group.Selected )
					break;
			}

			// Add child elements for the items that are in the lower region
			// below the selected group.
			//				
			for ( int i = explorerBar.VisibleGroupsManager.VisibleGroups.Count - 1; i > -1 ; i-- )
			{
				// Walks upward from the last visible group to add the groups stacked below the
				// selected one.
				UltraExplorerBarGroup group = explorerBar.VisibleGroupsManager.VisibleGroups[i] as UltraExplorerBarGroup;

				// If the group's virtual rect is empty then the group isn't visible
				// and therefore there is no need to add a child element for it.
				//
				if ( group.VirtualRect == Rectangle.Empty )
					return;

				// If this is the selected group, then there are no more elements to
				// add in this loop because we have done all the groups in the upper
				// area in the previous loop and in this one we are doing the bottom
				// area so for the selected groups element there is no need to do it.
				//
				if ( group.Selected )
					return;

				// The selected group was already added by the first loop and returned on above, so
				// it is never added twice.
				GroupUIElement groupElement = ExtractExistingElement( oldElements, typeof( GroupUIElement ), true ) as GroupUIElement;

				if ( null != groupElement )
					groupElement.InitializeElement( group );
				else
					groupElement = new GroupUIElement( this, group );

				Rectangle groupRect = group.VirtualRect;
				groupRect.Offset( explorerBarRectangle.Left + explorerBar.MarginsResolved.Left, explorerBarRectangle.Top + verticalOffset +
					explorerBar.MarginsResolved.Top );
				groupElement.Rect = groupRect;

				this.ChildElements.Add( groupElement );

				// If this is the selected group, then there are no more elements to
				// add in this loop because we have done all the lower groups.  We will
				// do the selected group's element in the code above.
				//
				if ( group.Selected )
					return;
			} // end of - for loop
		}

		#endregion PositionChildElementsListbar

		#region PositionChildElementsOutlookNavigationPane

		/// <summary>
		/// Layout is stacked vertically: selected group contents, then splitter, then the
		/// navigation header and overflow area.
		/// </summary>
		private void PositionChildElementsOutlookNavigationPane( UIElementsCollection oldElements )
		{
			Rectangle explorerBarRectangle = RectInsideBorders;
			UltraExplorerBar explorerBar = ExplorerBar;
			Rectangle r = Rectangle.Empty;

			// Adding the selected group first.
			if ( null != explorerBar.SelectedGroup && explorerBar.SelectedGroup.VisibleResolved )
			{
				// Recycle existing element
				//
				GroupUIElement groupElement = 
					ExtractExistingElement( oldElements, typeof( GroupUIElement ), true ) as GroupUIElement;

				if ( null != groupElement )
					groupElement.InitializeElement( explorerBar.SelectedGroup );
				else
					groupElement = new GroupUIElement( this, explorerBar.SelectedGroup );

				r = explorerBar.SelectedGroup.VirtualRect;
				// Only the selected group gets an element; the other groups are drawn by the
				// navigation area below.
				r.Offset( explorerBarRectangle.Left + explorerBar.MarginsResolved.Left, 
							explorerBarRectangle.Top + explorerBar.MarginsResolved.Top
						);
				groupElement.Rect = r;
				ChildElements.Add( groupElement );
			}

			// Add NavigationSplitterUIElement

			// Recycle existing element
			//
			NavigationSplitterBarUIElement navigationSplitterElement = 
				ExtractExistingElement( oldElements, typeof( NavigationSplitterBarUIElement ), true ) 
				as NavigationSplitterBarUIElement;

			if ( null == navigationSplitterElement )
				navigationSplitterElement = new NavigationSplitterBarUIElement( this );

			r = explorerBarRectangle;
			r.X += explorerBar.MarginsResolved.Left;
			// The splitter sits directly below the current group area and spans the width inside
			// the margins.
			r.Y += ( explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight + 
					explorerBar.MarginsResolved.Top
					);
			r.Height = explorerBar.Metrics.NavigationPane.SplitterHeight;

			r.Width -= ( explorerBar.MarginsResolved.Left + 
						explorerBar.MarginsResolved.Right
						);

			navigationSplitterElement.Rect = r;
			ChildElements.Add( navigationSplitterElement );


			// Add NavigationUIElement

			// Recycle existing element
			//
			NavigationAreaUIElement navigationElement = 
				 ExtractExistingElement( oldElements, typeof( NavigationAreaUIElement ), true ) as NavigationAreaUIElement;

			if ( null == navigationElement )
				navigationElement = new NavigationAreaUIElement( this );

			r = explorerBarRectangle;
			r.X += explorerBar.MarginsResolved.Left; 
			// The navigation area starts below both the group area and the splitter.
			r.Y += ( explorerBar.MarginsResolved.Top + 
					explorerBar.Metrics.NavigationPane.CurrentGroupAreaHeight + 
					explorerBar.Metrics.NavigationPane.SplitterHeight
					);

			// Height  = group header area height + overflow button height
			r.Height = explorerBar.Metrics.NavigationPane.NavigationGroupHeaderAreaHeight + 
						explorerBar.Metrics.NavigationPane.NavigationOverflowButtonAreaHeight;

			r.Width -= ( explorerBar.MarginsResolved.Left + 
						explorerBar.MarginsResolved.Right
						);
			
			navigationElement.Rect = r;
			ChildElements.Add( navigationElement );
		}

		#endregion PositionChildElementsOutlookNavigationPane

		#region GetScrollButtonUIElement

		/// <summary>
		/// Retrieves a listbar scroll button UIElement.
		/// </summary>
		/// <param name="up">If true the returned element is an upper scroll button.</param>
		/// <param name="group">This parameter no longer does anything, but has been left in the
		/// method signature for backwards compatibility.</param>
		/// <param name="oldElements">Used to look for an already created scroll button.</param>
		private ListbarScrollButtonUIElement GetScrollButtonUIElement( UIElementsCollection oldElements,
			bool up,
			UltraExplorerBarGroup group )
		{
			// Any recycled scroll button is accepted because its direction is overwritten below.
			ListbarScrollButtonUIElement button = 
				ExtractExistingElement( oldElements, typeof( ListbarScrollButtonUIElement ), true ) 
				as ListbarScrollButtonUIElement;
				
			if ( null == button )
			{
				button = new ListbarScrollButtonUIElement( this,  up ? ScrollButton.Up : ScrollButton.Down ); 
			}
			else 
				button.ScrollButtonType = up ? ScrollButton.Up : ScrollButton.Down;
				
			// Enabled state depends on the current scroll position, so it is rechecked whenever
			// the button is reused.
			button.VerifyEnabledState( );

			return button;
		}

		#endregion GetScrollButtonUIElement

		#region GetGroupUIElement

		internal GroupUIElement GetGroupUIElement( UIElementsCollection oldElements, UltraExplorerBarGroup group )
		{
			// Leave the old elements in place when the child elements collection is preserved.
			bool removeFromOldElements = true;

			// While preserving, matching elements are not removed from the old collection, because
			// that collection is the live child collection.
			if ( this.preserveChildElementsCollection )
				removeFromOldElements = false;

			// This lookup also matches on the group, so a recycled element keeps its own group
			// across layouts.
			GroupUIElement groupElement = ExtractExistingElement( oldElements,
				typeof( GroupUIElement ), removeFromOldElements, group ) as GroupUIElement;

			if ( null != groupElement )
			{
				groupElement.InitializeElement( group );
			}
			else
				groupElement = new GroupUIElement( this, group );
				
			// Update the group's enabled state
			groupElement.Enabled = group.EnabledResolved;

			return groupElement;
		}

		#endregion GetGroupUIElement

		#region GetGroupUIElementAtPoint

		internal GroupUIElement GetGroupUIElementAtPoint( Point point )
		{
			// Points outside the control are rejected before the child elements are searched.
			Rectangle r = this.ControlElement.Rect;

			if ( !r.Contains( point ) )
				return null;

			GroupUIElement groupElem = null;

			for ( int i = 0; i < this.ChildElements.Count; i++ )
			{
				// Non-group children such as the drop highlight or splitter are skipped.
				groupElem = this.ChildElements[i] as GroupUIElement;
				if ( null == groupElem )
					continue;

				r = groupElem.Rect;

				// The first match in child order wins if rects overlap.
				if ( r.Contains( point ) )
					return groupElem;
			}

			return null;
		}
		#endregion GetGroupUIElementAtPoint

		#endregion

	} // end of class GroupAreaUIElement
}
