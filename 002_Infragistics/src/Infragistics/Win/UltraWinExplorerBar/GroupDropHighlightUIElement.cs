using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement class for the UIElement that designates the location of a group being dragged/drag-n-dropped.
	/// </summary>
	public class GroupDropHighlightUIElement : UIElement
	{
		#region Class Variables

		// The position of the element relative to the groups
		private ItemPosition GroupPosition = ItemPosition.Next;

		#endregion Class Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="GroupDropHighlightUIElement"/>
		/// </summary>
		/// <param name="parent">The parent group area element.</param>
		/// <param name="groupElement">The group element the highlight relates to.</param>
		public GroupDropHighlightUIElement( GroupAreaUIElement parent, GroupUIElement groupElement ) : base( parent )
		{
			// Position and size come from the explorer bar's current drag-and-drop info, not from
			// the caller.
			this.Initialize( groupElement );
		}

		#endregion Constructor

		#region Base Class Overrides

		#region DrawBackColor

		/// <summary>
		/// Does not draw a back color.
		/// </summary>
		/// <param name="drawParams">The draw params used for drawing the element.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}

		#endregion DrawBackColor

		#region DrawForeground

		/// <summary>
		/// Draws the drop highlight location as a triangle based on the position.
		/// </summary>
		/// <param name="drawParams">The draw params used for drawing the element.</param>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			// Create a brush and pen that will be used to draw the elements
			Brush brush = new SolidBrush( Color.Red );
			// Both are disposed at the end of the method; an exception while drawing would skip
			// disposal.
			Pen pen = new Pen( Color.Red );
			
			// Create a new array for polygon points
			Point[] points = new Point[ 3 ];

			// Size of the triangle markers; the first and last positions use larger ones.
            int overlayWidth = 4;
			
			// Previous and Next draw the 4-pixel markers at the top and bottom edges; First and
			// Last draw larger 7-pixel corner markers at one edge only.
			switch ( this.GroupPosition )
			{
				case ItemPosition.First:
                    overlayWidth = 7;

                    // Left corner triangle hanging down from the top edge; its third point is 8
                    // pixels in for overlayWidth 7.
                    points[0] = new Point(this.Rect.Left,                  this.Rect.Top);
                    points[1] = new Point(this.Rect.Left,                  this.Rect.Top + overlayWidth);
                    points[2] = new Point(this.Rect.Left + overlayWidth + 1, this.Rect.Top);

				    drawParams.Graphics.FillPolygon( brush, points );
					
                    // Mirrored right corner triangle; Right - 1 keeps it inside the rect, since
                    // Right is exclusive.
                    points[0] = new Point(this.Rect.Right - 1,           this.Rect.Top);
                    points[1] = new Point(this.Rect.Right - 1,           this.Rect.Top + overlayWidth);
                    points[2] = new Point(this.Rect.Right - overlayWidth - 1, this.Rect.Top);

				    drawParams.Graphics.FillPolygon( brush, points );
					
                    drawParams.Graphics.DrawLine( pen, this.Rect.Right - 1, this.Rect.Top,
                                                        this.Rect.Right - 1, this.Rect.Top + overlayWidth - 1 );
                    drawParams.Graphics.DrawLine( pen, this.Rect.Left,  this.Rect.Top,
                                                        this.Rect.Right - 1, this.Rect.Top );
					break;
                case ItemPosition.Last:
                    overlayWidth = 7;

                    // Same shape as the First case but pointing up from the bottom edge.
                    points[0] = new Point(this.Rect.Left,                        this.Rect.Bottom - 1);
                    points[1] = new Point(this.Rect.Left,                        this.Rect.Bottom - overlayWidth - 1);
                    points[2] = new Point(this.Rect.Left + overlayWidth + 1, this.Rect.Bottom - 1);

				    drawParams.Graphics.FillPolygon( brush, points );
					
                    points[0] = new Point(this.Rect.Right - 1,                 this.Rect.Bottom - 1);
                    points[1] = new Point(this.Rect.Right - 1,                 this.Rect.Bottom - overlayWidth - 1);
                    points[2] = new Point(this.Rect.Right - overlayWidth - 1, this.Rect.Bottom - 1);

				    drawParams.Graphics.FillPolygon( brush, points );
					
                    drawParams.Graphics.DrawLine( pen, this.Rect.Right - 1,
                                                            this.Rect.Bottom - 1,
                                                            this.Rect.Right - 1,
                                                            this.Rect.Bottom - overlayWidth );
                    drawParams.Graphics.DrawLine( pen, this.Rect.Left,  this.Rect.Bottom - 1,
                                                        this.Rect.Right - 1,
                                                        this.Rect.Bottom - 1 );
					break;
				case ItemPosition.Previous:
                case ItemPosition.Next:
                    // Bottom pair of triangles slope inward, 8 pixels wide and 5 high for
                    // overlayWidth 4.
                    points[0] = new Point(this.Rect.Left,                      this.Rect.Bottom);
                    points[1] = new Point(this.Rect.Left,                      this.Rect.Bottom - overlayWidth);
                    points[2] = new Point(this.Rect.Left + overlayWidth * 2, this.Rect.Bottom - overlayWidth - 1);

					drawParams.Graphics.FillPolygon( brush, points );
					
                    points[0] = new Point(this.Rect.Right,                      this.Rect.Bottom);
                    points[1] = new Point(this.Rect.Right,                      this.Rect.Bottom - overlayWidth);
                    points[2] = new Point(this.Rect.Right - overlayWidth * 2, this.Rect.Bottom - overlayWidth - 1);

					drawParams.Graphics.FillPolygon( brush, points );
					
                    // Horizontal bar at Top + overlayWidth, joining the top and bottom triangle
                    // pairs.
                    drawParams.Graphics.DrawLine( pen, this.Rect.Left,
                                                        this.Rect.Top + overlayWidth,
                                                        this.Rect.Right - 1,
                                                        this.Rect.Top + overlayWidth );
					
                    points[0] = new Point(this.Rect.Left,                 this.Rect.Top);
                    points[1] = new Point(this.Rect.Left,                 this.Rect.Top + overlayWidth);
                    points[2] = new Point(this.Rect.Left + overlayWidth*2, this.Rect.Top + overlayWidth);

					drawParams.Graphics.FillPolygon( brush, points );
					
                    points[0] = new Point(this.Rect.Right,                 this.Rect.Top);
                    points[1] = new Point(this.Rect.Right,                 this.Rect.Top + overlayWidth);
                    points[2] = new Point(this.Rect.Right - overlayWidth*2, this.Rect.Top + overlayWidth);

					drawParams.Graphics.FillPolygon( brush, points );
					
                    drawParams.Graphics.DrawLine( pen, this.Rect.Left,
                                                         this.Rect.Top + overlayWidth,
                                                         this.Rect.Right - 1,
                                                         this.Rect.Top + overlayWidth );

					break;
			}

			brush.Dispose( );
			pen.Dispose( );
		}

		#endregion DrawForeground

		#endregion Base Class Overrides

		#region Methods

		/// <summary>
		/// Initializes the UIElement based on the drag and drop info set of the ExplorerBar instance.
		/// </summary>
		/// <param name="groupElement">The element that the information is related to.</param>
		internal void Initialize( GroupUIElement groupElement )
		{
			// A missing element or no current drop target leaves the previous position and rect
			// untouched.
			if ( null == groupElement )
				return;

			if ( null == groupElement.Group.ExplorerBar.GroupDragDropInfo.DropGroup )
				return;

			// The position is stored so DrawForeground draws the marker shape matching this rect.
			this.GroupPosition = groupElement.Group.ExplorerBar.GroupDragDropInfo.DropPosition;

			switch ( this.GroupPosition )
			{
				case ItemPosition.First:
				{
					// First hugs the top edge of the target group inside its bounds.
					this.Rect = new Rectangle( groupElement.Rect.Left, groupElement.Rect.Top, 
												groupElement.Rect.Width, ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				}
				case ItemPosition.Last:
				{
					// Last hugs the bottom edge; the extra -1 keeps it within the group's last
					// pixel row.
					this.Rect = new Rectangle( groupElement.Rect.Left, 
												groupElement.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT,
												groupElement.Rect.Width,
												ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );
					break;
				}
				case ItemPosition.Previous:
				{
					// Centered on the group's top edge, half above and half below it.
					this.Rect = new Rectangle( groupElement.Rect.Left,
												groupElement.Rect.Top - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2,
												groupElement.Rect.Width,
												ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );

					// Since in explorer bar the groups are apart from each other, position the top marker
					// between the two groups by shifting it up by half of the spacing.
					//
					if ( groupElement.ExplorerBar.IsExplorerBarStyle &&
						 groupElement.ExplorerBar.GroupSpacingResolved > 0 )
					{
						// Example: spacing 10 moves the marker up 5, into the middle of the gap.
						this.Rect = new Rectangle( this.Rect.Left, this.Rect.Top - groupElement.ExplorerBar.GroupSpacingResolved / 2,
													this.Rect.Width, this.Rect.Height );
					}

					break;
				}
                case ItemPosition.Next:
				{
                    // Centered on the group's bottom edge, measured from Bottom - 1 since Bottom
                    // is exclusive.
                    this.Rect = new Rectangle( groupElement.Rect.Left,
                                                groupElement.Rect.Bottom - 1 - ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT / 2,
                                                groupElement.Rect.Width,
                                                ItemAreaInnerUIElement.DROP_HIGHLIGHT_HEIGHT );

					// Since in explorer bar the groups are apart from each other, position the bottom marker
					// between the two groups by shifting it down by half of the spacing.
					//
					if ( groupElement.ExplorerBar.IsExplorerBarStyle &&
						 groupElement.ExplorerBar.GroupSpacingResolved > 0 )
					{
						this.Rect = new Rectangle( this.Rect.Left, this.Rect.Top + groupElement.ExplorerBar.GroupSpacingResolved / 2,
													this.Rect.Width, this.Rect.Height );
					}

					break;
				}
			}
		}

		#endregion Methods
	}
}
