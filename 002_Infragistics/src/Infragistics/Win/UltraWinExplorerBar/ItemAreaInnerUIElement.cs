using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region ItemAreaInnerUIElement Class
	/// <summary>
	/// <para>Displays the Items.</para>
	/// </summary>
	public class ItemAreaInnerUIElement : UIElement
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ItemAreaInnerUIElement( UIElement parent ) : base( parent )
		{
		}

		#endregion Constructor
		
		#region ClipChildren

		/// <summary>
		/// Returning true clips each item, separator and scroll button to this element, so the
		/// width-clipped item rects and any rows scrolled past the top never paint outside the item
		/// area.
		/// </summary>
		protected override bool ClipChildren
		{
			get
			{
				return true;
			}
		}

		#endregion ClipChildren

		#region DrawBackColor
		
		/// <summary>
		/// Does not draw the back color.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor

		#region DrawImageBackground

		/// <summary>
		/// Left empty like DrawBackColor; the middle element behind this one paints the background,
		/// so this element stays transparent over it.
		/// </summary>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawImageBackground
		
		#region OnMouseUp
		/// <summary>
		/// A right-button release outside design mode shows the group item area context menu and
		/// reports the event as handled; any other button, or design mode, falls through to the
		/// base handling.
		/// </summary>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if ( ( e.Button & MouseButtons.Right ) == MouseButtons.Right &&
				this.ExplorerBar != null &&
				!this.ExplorerBar.IsDesignMode)
			{
				this.ExplorerBar.ShowGroupItemAreaContextMenu(this.Group);
				return true;
			}
			
			return base.OnMouseUp (e);
		}
		#endregion OnMouseUp
		
		#region ExplorerBar
		/// <summary>
		/// Null when the element has no group or the group has no explorer bar; otherwise the
		/// control that owns this element's control element.
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				if (this.Group == null || this.Group.ExplorerBar == null)
					return null;

				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion ExplorerBar
		
		#region Group
		internal UltraExplorerBarGroup Group
		{
			get
			{
				return (UltraExplorerBarGroup)this.GetContext( typeof( UltraExplorerBarGroup ), true );
			}
		}
		#endregion Group

		#region ItemVScrollOffset
		/// <summary>
		/// Pixel height of the rows scrolled above the first visible row plus one row of icon
		/// spacing. With rows of 20 and 24 and ItemScrollPosition 2, the result is 44 plus the
		/// spacing. If the scroll position runs past the row list, the partial sum is returned
		/// without the spacing.
		/// </summary>
		internal int ItemVScrollOffset
		{
			get
			{
				UltraExplorerBar explBar = this.ExplorerBar;

				// Holds whether the navigation pane is collapsed; the getter computes it but does
				// not use it, and it dereferences the explorer bar without a null check.
				bool outlookNavPane = explBar.IsNavigationPaneCollapsed;

				int verticalOffset = 0;

				int firstVisibleRow = this.Group.ItemScrollPosition;
				ArrayList rowHeights = this.Group.VisibleItemsManager.RowHeights;
				for ( int i = 0; i < firstVisibleRow; i++)
				{
					if (i >= rowHeights.Count)
						return verticalOffset;

					int height = (int)rowHeights[i];
					verticalOffset += height;
				}

				verticalOffset += UltraExplorerBarGroup.VERTICAL_SPACING_BETWEEN_ITEM_ICONS;

				return verticalOffset;
			}
		}
		#endregion ItemVScrollOffset

		#region PositionChildElements
		/// <summary>
		/// Rebuilds the child list on every layout pass and reuses elements from the previous pass
		/// where possible. A control-container group only places its hosted control. Otherwise
		/// visible items and separators are laid out, then list-bar scroll buttons, then the drop
		/// highlight last so it is added after the items it overlaps.
		/// </summary>
		protected override void PositionChildElements()
		{
			// save the current list of elements, we will clear it and recreate each time
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the field makes ChildElements start a new collection while oldElements
			// still holds the previous children for ExtractExistingElement to reuse.
			childElementsCollection = null;

			// Get the content area for this item
			Rectangle viewRect = this.RectInsideBorders;

			UltraExplorerBar explBar = this.ExplorerBar;
			UltraExplorerBarGroup group = this.Group;

			bool outlookNavPane = explBar != null && explBar.IsNavigationPaneCollapsed;

			if (group.IsControlContainer)
			{
				// If the size of the group is 0 x 0 there is no need to continue, since nothing is visible
				if (viewRect.Height == 0 || viewRect.Width == 0)
				{
					// With an empty rectangle the hosted control is hidden and no layout is
					// attempted.
					group.SetContainerControlVisibleStatus(false);
					return;
				}

				// Hide the container while animating, except in ExplorerBarStyle.
				if (!explBar.IsExplorerBarStyle && (explBar.IsAnimationActive || explBar.IsAnimationPending))
				{
					group.SetContainerControlVisibleStatus( false );
					return;
				}

				group.SetContainerControlVisibleStatus( true );

				// Suppresses the group's reaction to the container resize that this method itself
				// causes; the finally clears the flag even if setting Location or Size throws.
				group.IgnoreContainerControlResize = true;
				try
				{
					// A control-container group may have no Container assigned yet.
					if (null != group.Container && (!explBar.IsAnimationPending || !explBar.IsExplorerBarStyle))
					{
						if (group.Container.Location != viewRect.Location)
							group.Container.Location = viewRect.Location;

						if (group.Container.Size != viewRect.Size)
						{
							// The animating group's container keeps its current size so the
							// animation controls it.
							if (! (explBar.IsAnimationActive && group == explBar.AnimationGroup))
								group.Container.Size = viewRect.Size;
						}
					}
				}
				finally
				{
					group.IgnoreContainerControlResize = false;
				}
				return;
			}
            
			// Reached only by groups that are not control containers.
			group.VerifyContainerControl();

			// Return quickly when animating.
			if ( explBar.AnimationGroup == group && !explBar.IsAnimationPending )
			{
				if ( explBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarCollapse
					|| explBar.AnimationType == UltraExplorerBar.AnimationTypes.ExplorerBarExpand )
					return;
			}

			// Styles with scrollable groups keep VirtualRect in scrolled coordinates, so no row
			// offset is subtracted.
			int itemVScrollOffset = 
				explBar.CurrentStyleSupportsScrollableGroups 
				? 0
				: this.ItemVScrollOffset;

			ItemUIElement dropHighlightItemElement = null;

			// for each item determine whether it is visible or not, based on scrolled position
			// if it should be visible, create a new ItemUIElement for it and position it appropriately
			foreach( UltraExplorerBarItem item in group.VisibleItemsManager.VisibleItems )
			{
                //skip items that are not visible
				if (explBar.IsExplorerBarStyle || explBar.IsVisualStudio2005ToolboxStyle)
				{
					// Explorer bar and toolbox styles cull by pixel position. Items above the top
					// are skipped; the first item below the bar height ends the loop, which relies
					// on VisibleItems being ordered top to bottom.
					if (viewRect.Top + item.VirtualRect.Bottom < 0)
					{
						continue;
					}
					else if ( viewRect.Top + item.VirtualRect.Top > explBar.Height )
					{
						break;
					}
				}
				else
				{
					// Other styles cull by row. The loop sums the heights of the rows between the
					// scroll position and the item's row and stops once they exceed the view
					// height.
					if (item.VirtualRow < group.ItemScrollPosition )
					{
						continue;
					}
					else
					{
						int vertOffset = 0;
						// The bound stops at VirtualRow - 1, so the item's own row and the row
						// before it are not counted.
						for( int i = group.ItemScrollPosition; i < item.VirtualRow - 1; i++ )
							vertOffset += (int)group.VisibleItemsManager.RowHeights[i];
						if ( vertOffset > viewRect.Height )
						{
							break;
						}
					}
				}

				SeparatorUIElement newSeparator = null;
				ItemUIElement newItem = null;

				if (item.SettingsResolved.Style == ItemStyle.Separator)
				{
					// Reuses a separator element from the previous pass if one exists, so elements
					// are not reallocated on every layout.
					newSeparator = UIElement.ExtractExistingElement( 
						oldElements, typeof(SeparatorUIElement), true ) as SeparatorUIElement;
					if (newSeparator == null)
					{
						newSeparator = new SeparatorUIElement(this, item);
					}
					else
					{
						newSeparator.InitializeElement(item);
					}
				}
				else
				{
					newItem = UIElement.ExtractExistingElement( 
						oldElements, typeof(ItemUIElement), true ) as ItemUIElement;
				
					if ( newItem == null )
						newItem = new ItemUIElement( this, item );
					else 
						newItem.InitializeElement( item );

					newItem.Enabled = item.SettingsResolved.Enabled;

					// check to see if this is the item under the drop position
					if(item.IsDropHighlightItem)
						dropHighlightItemElement = newItem;
				
				}
				
				UIElement newElement = null;

				if (newItem != null)
					newElement = newItem;
				else
					newElement = newSeparator;

				Rectangle itemRect = item.VirtualRect;
				// Offset it by the left portion of the view port rectangle
				int offset = viewRect.Top - itemVScrollOffset;
				itemRect.Offset( viewRect.Left, offset );
				// Clip the width
				if ( itemRect.Right > viewRect.Right )
					itemRect.Width -= ( itemRect.Right - viewRect.Right );

				newElement.Rect =  itemRect;

				this.ChildElements.Add( newElement );
				
			}

			// Each scroll button is a square with the system vertical scroll bar width. The up
			// button appears only when scrolled past the first row, and the down button only while
			// the last item is cut off.
			if ( explBar.IsListbarStyle || explBar.IsOutlookNavigationPaneStyle )
			{
				// Use SystemInformation.VerticalScrollBarWidth for the size of the scroll buttons
				if ( group.ItemScrollPosition > 0 )
				{
					ListbarScrollButtonUIElement scrollUpElement = this.GetScrollButtonUIElement(
						oldElements, true, group );
					scrollUpElement.Rect = new Rectangle(
						viewRect.Right - SystemInformation.VerticalScrollBarWidth,
						viewRect.Top,
						SystemInformation.VerticalScrollBarWidth,
						SystemInformation.VerticalScrollBarWidth);
					this.ChildElements.Add( scrollUpElement );
				}
				if ( group.VisibleItems.Count > 0 && ! group.IsLastItemFullyVisible )
				{
					ListbarScrollButtonUIElement scrollDownElement = this.GetScrollButtonUIElement(
						oldElements, false, group );
					scrollDownElement.Rect = new Rectangle(
						viewRect.Right - SystemInformation.VerticalScrollBarWidth,
						viewRect.Bottom - SystemInformation.VerticalScrollBarWidth,
						SystemInformation.VerticalScrollBarWidth,
						SystemInformation.VerticalScrollBarWidth);
					this.ChildElements.Add( scrollDownElement );
				}
			}

			// add the drop highlight element if we found an item under the mouse as a drop position
			if(dropHighlightItemElement != null)
			{
				ItemDropHighlightUIElement dropHighlightElement = UIElement.ExtractExistingElement( 
					oldElements, typeof(ItemDropHighlightUIElement), true ) as ItemDropHighlightUIElement;

				if ( dropHighlightElement == null )
					dropHighlightElement = new ItemDropHighlightUIElement( this, dropHighlightItemElement );
				else 
					dropHighlightElement.Initialize( dropHighlightItemElement );


				this.ChildElements.Add( dropHighlightElement );
			}

		}

		/// <summary>
		/// Takes the old scroll button of the requested direction out of oldElements so the other
		/// direction's button is not reused for it. A new button is created only when none is
		/// found.
		/// </summary>
		private ListbarScrollButtonUIElement GetScrollButtonUIElement(
			UIElementsCollection oldElements,
			bool up,
			UltraExplorerBarGroup group )
		{
			ScrollButton forThisButton = up ? ScrollButton.Up : ScrollButton.Down;
			ListbarScrollButtonUIElement el = null;
			
			for ( int i = 0; i < oldElements.Count; i++ )
			{
				el = oldElements[i] as ListbarScrollButtonUIElement;
				if ( el != null && el.ScrollButtonType == forThisButton )
				{
					oldElements.Remove( el );
					break;
				}
				else
					el = null;
			}


			if ( el == null )
				el = new ListbarScrollButtonUIElement( this, forThisButton );
			else
				el.ScrollButtonType = forThisButton;

			el.Initialize(
					forThisButton,
					el.AutoRepeatDelay,
					el.InitialAutoRepeatDelay );

			if ( this.ExplorerBar.IsToolboxStyle )
				el.VerifyEnabledState();

			return el;
		}

		/// <summary>
		/// Checks whether a screen point lies within DRAG_SCROLL_AREA_HEIGHT of the top or bottom
		/// edge and within this element's horizontal span. For the top edge, distance is how far
		/// the point is inside that band.
		/// </summary>
		internal bool IsPointInDragScrollArea( bool top, Point point, out int distance )
		{
			distance = 0;
			Point cPoint = this.Control.PointToClient( point );
			if ( cPoint.X < this.Rect.Left || cPoint.X > this.Rect.Right )
				return false;
			if ( top )
			{
				if ( cPoint.Y < this.Rect.Top + UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT )
				{
					distance = this.Rect.Top + UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT - cPoint.Y;
					return true;
				}

			}
			else
			{
				if ( cPoint.Y > this.Rect.Bottom - UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT )
				{
					// For the bottom edge, distance is how far the point is inside that band,
					// mirroring the top case.
					distance = cPoint.Y - ( this.Rect.Bottom - UltraExplorerBar.DRAG_SCROLL_AREA_HEIGHT );
					return true;
				}
			}
			return false;
		}
		#endregion PositionChildElements
		
		#region GetItemUIElementAtPoint
		/// <summary>
		/// Returns the first item or separator whose clip rect contains the point, or null when the
		/// point is outside the control element; the point is in control coordinates.
		/// </summary>
		internal ItemUIElementBase GetItemUIElementAtPoint(Point point)
		{
			Rectangle r = this.ControlElement.Rect;

			if (!r.Contains(point))
				return null;

			// loop thru all child elements looking for the one that contains the point
			ItemUIElementBase elem = null;
			for ( int x = 0; x < this.ChildElements.Count; x++ )
			{
				UIElement uiElem = this.ChildElements[x];

				elem = uiElem as ItemUIElementBase;
				
				if ( elem != null )
				{
					// ClipRect is tested rather than Rect, so an item partly scrolled out of view
					// is hit only on its visible part.
					Rectangle itemRect = elem.ClipRect;

					if ( itemRect.Contains( point ) )
						return elem;
				}
			}

			return null;
		}
		#endregion GetItemUIElementAtPoint

		#region Constants
		/// <summary>
		/// The drop highlight is 9 pixels tall. The arrows in the Previous and Next cases use half
		/// of it, so arrowHeight is 4, and the arrows in the First and Last cases use 7.
		/// </summary>
		internal static readonly int DROP_HIGHLIGHT_HEIGHT = 9;
		#endregion Constants
	}
	#endregion ItemAreaInnerUIElement Class

	#region ItemDropHighlightUIElement Class
	/// <summary>
	/// <para>Displays the highlight for a drop position.</para>
	/// </summary>
	public class ItemDropHighlightUIElement : UIElement
	{
		#region Member Variables
		private ItemPosition itemPosition = ItemPosition.Next;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public ItemDropHighlightUIElement( ItemAreaInnerUIElement parent, ItemUIElement itemElement)
			: base( parent )
		{
			this.Initialize( itemElement );
		}

		#endregion Constructor

		#region DrawForeground

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// create a brush for drawing
			Brush brush = Utilities.CreateSolidBrush( SystemColors.ControlText );

			// create a pen for drawing
			Pen pen = Utilities.CreatePen( SystemColors.ControlText );

			// create a point to hold the drawing points
			Point [] points = new Point[3];

			// set the initial arrow height
			int arrowHeight = ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2;

			// First and Last draw the marker along the item's top or bottom edge. Previous and
			// Next draw a horizontal line through the middle of the band with arrows at both ends.
			switch ( itemPosition )
			{
				case ItemPosition.First:
				{
					// set the arrow height
					arrowHeight = ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT - 2;

					// Top Left Arrow

					// set the top left point
					points[0] = new Point(this.Rect.Left, this.Rect.Top);		

					// set the middle left point	
					points[1] = new Point( this.Rect.Left, this.Rect.Top + arrowHeight);

					// set the middle point
					points[2] = new Point( this.Rect.Left + arrowHeight + 1, this.Rect.Top);		
				
					drawParams.Graphics.FillPolygon( brush, points );

					// Top Right Arrow

					// set the top right point
					points[0] = new Point(this.Rect.Right - 1, this.Rect.Top);		

					// set the middle right point	
					points[1] = new Point( this.Rect.Right - 1, this.Rect.Top + arrowHeight);

					// set the middle point
					points[2] = new Point( this.Rect.Right - arrowHeight - 1, this.Rect.Top);							

					drawParams.Graphics.FillPolygon( brush, points );

					// Line going accross

					// Draw the top right corner
					drawParams.Graphics.DrawLine( pen, this.Rect.Right - 1, this.Rect.Top, this.Rect.Right - 1, this.Rect.Top + ( arrowHeight - 1 ) );

					// Draw the line accross
					drawParams.Graphics.DrawLine( pen, this.Rect.Left, this.Rect.Top, this.Rect.Right - 1, this.Rect.Top );

					break;
				}
				case ItemPosition.Last:
				{
					// set the arrow height
					arrowHeight = ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT - 2;
			
					// Bottom Left Arrow

					// set the bottom left point
					points[0] = new Point(this.Rect.Left, this.Rect.Bottom - 1);		

					// set the middle left point	
					points[1] = new Point( this.Rect.Left, this.Rect.Bottom - arrowHeight - 1);

					// set the middle point
					points[2] = new Point( this.Rect.Left + arrowHeight + 1, this.Rect.Bottom - 1);		
				
					drawParams.Graphics.FillPolygon( brush, points );

					// Bottom Right Arrow

					// set the bottom right point
					points[0] = new Point(this.Rect.Right - 1, this.Rect.Bottom - 1);		

					// set the middle right point	
					points[1] = new Point( this.Rect.Right - 1, this.Rect.Bottom - arrowHeight - 1);

					// set the middle point
					points[2] = new Point( this.Rect.Right - arrowHeight - 1, this.Rect.Bottom - 1);							

					drawParams.Graphics.FillPolygon( brush, points );

					// Line going accross

					// Draw the bottom right corner
					drawParams.Graphics.DrawLine( pen, this.Rect.Right - 1, this.Rect.Bottom - 1, this.Rect.Right - 1, this.Rect.Bottom - arrowHeight );

					// Draw the line accross
					drawParams.Graphics.DrawLine( pen, this.Rect.Left, this.Rect.Bottom - 1, this.Rect.Right - 1, this.Rect.Bottom - 1 );

					break;
				}

				case ItemPosition.Previous:
				case ItemPosition.Next:
				{
					// draw an arrow pointing
					points[0] = new Point(this.Rect.Left, this.Rect.Bottom);		
					points[1] = new Point( this.Rect.Left, this.Rect.Bottom - arrowHeight);
					points[2] = new Point( this.Rect.Left + arrowHeight * 2, this.Rect.Bottom - arrowHeight - 1);		
				
					drawParams.Graphics.FillPolygon( brush, points );

					// draw another arrow pointing
					points[0] = new Point(this.Rect.Right, this.Rect.Bottom);	
					points[1] = new Point( this.Rect.Right, this.Rect.Bottom - arrowHeight);
					points[2] = new Point( this.Rect.Right - arrowHeight * 2, this.Rect.Bottom - arrowHeight - 1);		
				
					drawParams.Graphics.FillPolygon( brush, points );


					drawParams.Graphics.DrawLine( pen, 
						this.Rect.Left, 
						this.Rect.Top + arrowHeight, 
						this.Rect.Right -1, 
						this.Rect.Top + arrowHeight );

					// draw an arrow pointing
					points[0] = new Point(this.Rect.Left, this.Rect.Top);		
					points[1] = new Point( this.Rect.Left, this.Rect.Top + arrowHeight);
					points[2] = new Point( this.Rect.Left + arrowHeight * 2, this.Rect.Top + arrowHeight);		
				
					drawParams.Graphics.FillPolygon( brush, points );

					// draw another arrow pointing
					points[0] = new Point(this.Rect.Right, this.Rect.Top);	
					points[1] = new Point( this.Rect.Right, this.Rect.Top + arrowHeight);
					points[2] = new Point( this.Rect.Right - arrowHeight * 2, this.Rect.Top + arrowHeight);		
				
					drawParams.Graphics.FillPolygon( brush, points );

					drawParams.Graphics.DrawLine( pen, 
						this.Rect.Left, 
						this.Rect.Top + arrowHeight, 
						this.Rect.Right - 1, 
						this.Rect.Top + arrowHeight );

					break;
				}
			}


			// dispose of the brush and pen
			brush.Dispose();
			pen.Dispose();
		}

		#endregion DrawForeground
		
		#region Initialize
		/// <summary>
		/// Places the highlight relative to the drop target's element. It leaves the position
		/// unchanged when there is no parent or no drop item.
		/// </summary>
		internal void Initialize( ItemUIElement parent )
		{
			if ( parent == null )
				return;

			if ( parent.Item.ExplorerBar.ItemDragDropInfo.DropItem == null )
				return; 

			itemPosition = parent.Item.ExplorerBar.ItemDragDropInfo.DropPosition;

			switch ( itemPosition )
			{
				case ItemPosition.First:
				{
					this.Rect = new Rectangle( 
						parent.Rect.Left,
						parent.Rect.Top,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				}
				case ItemPosition.Last:
				{
					this.Rect = new Rectangle( 
						parent.Rect.Left,
						parent.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				}

				case ItemPosition.Previous:
				{
					// Previous centres the 9-pixel band on the item's top edge: with Top at 100
					// the band spans y 95 to 103.
					this.Rect = new Rectangle( 
						parent.Rect.Left,
						parent.Rect.Top - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2 - 1,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				}
				case ItemPosition.Next:
				{
					// Next centres the band on the bottom edge: with Bottom at 100 it starts at y
					// 96.
					this.Rect = new Rectangle( 
						parent.Rect.Left,
						parent.Rect.Bottom - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2,
						parent.Rect.Width,
						ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT);
					break;
				}

			}

		}
		#endregion Initialize

		#region DrawBackColor
		
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
		#endregion DrawBackColor
	}
	#endregion ItemDropHighlightUIElement Class


}
