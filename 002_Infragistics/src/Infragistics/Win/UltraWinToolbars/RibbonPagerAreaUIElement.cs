/*
 * Lays out one ribbon group's pager: up to two scroll buttons at the ends and a content area
 * between them that shows a slice of the wider content element, offset by Position. Position is
 * changed only through SetPosition. Once content exists, SetPosition clamps the value to the range
 * 0..MaxScrollPosition, and it reports every change to ScrollHandler. A button click goes to
 * ProcessScrollButtonClick, which pages by the visible extent minus two button extents and then
 * dirties the child elements so PositionChildElements rebuilds the layout. The button getters
 * create the buttons lazily. A change to Orientation re-initializes the direction of any button
 * that already exists.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.AppStyling.Runtime;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// <see cref="UIElement"/> representing the pager area of a single ribbon group.
	/// </summary>
	public class RibbonPagerAreaUIElement : UIElement
	{
		/// <summary>
		/// Passed with RepeatScrollDelay to every scroll button, both in the button constructor and
		/// in InitializeScrollButtonElements, so both paths give the same timing.
		/// </summary>
		internal const int InitialScrollDelay = 500;

		internal const int RepeatScrollDelay = 150;

		private UIElement contentElement;
		private RibbonPagerButtonUIElement leftTopScrollElement, rightBottomScrollElement;
		private RibbonPagerContentAreaUIElement contentAreaElement;
		private UIElementBorderStyle borderStyleRegion;
		/// <summary>
		/// Scroll offset along Orientation; 0 shows the start of the content.
		/// </summary>
		private int position = 0;
		private Orientation orientation = Orientation.Horizontal;
		/// <summary>
		/// Invoked by SetPosition after each change with the clamped position; may be null.
		/// </summary>
		private ScrollPositionCallback scrollHandler;
		private Ribbon ribbon;

		#region Constructor

		internal RibbonPagerAreaUIElement( UIElement parent, Ribbon ribbon ) : base( parent )
		{
			this.ribbon = ribbon;
		}

		#endregion // Constructor

			#region Properties

				#region BorderStyleRegion

		internal UIElementBorderStyle BorderStyleRegion
		{
			get { return this.borderStyleRegion; }
			set { this.borderStyleRegion = value; }
		}
				#endregion // BorderStyleRegion

		/// <summary>
		/// Created on first access and reused; PositionChildElements always adds it last, after any
		/// visible buttons.
		/// </summary>
		internal RibbonPagerContentAreaUIElement ContentAreaElement
		{
			get
			{
				if ( this.contentAreaElement == null )
					this.contentAreaElement = new RibbonPagerContentAreaUIElement( this );
				return this.contentAreaElement;
			}
		}

				#region ContentElement

		internal UIElement ContentElement
		{
			get { return this.contentElement; }
			set
			{
				this.contentElement = value;
				// Re-clamps the current position against the new content's extent. For example,
				// position 300 with a new maximum of 120 becomes 120. Null content makes the
				// maximum 0, so the position resets to 0.
				this.SetPosition( Math.Max( 0, Math.Min( this.position, this.MaxScrollPosition ) ) );
			}
		}
				#endregion // ContentElement

				#region ContentExtent

		internal int ContentExtent
		{
			get
			{
				// No content means nothing to scroll, so callers see an extent of 0.
				if (this.contentElement == null)
					return 0;

				return this.orientation == Orientation.Horizontal
					? this.contentElement.Rect.Width
					: this.contentElement.Rect.Height;
			}
		}
				#endregion // ContentExtent

				#region LeftTopScrollElement

		internal RibbonPagerButtonUIElement LeftTopScrollElement
		{
			get
			{
				if (this.leftTopScrollElement == null)
				{
					this.leftTopScrollElement = new RibbonPagerButtonUIElement( this );
					// Gives the new button its direction; the other button may still be null and
					// is then skipped.
					this.InitializeScrollButtonElements();
				}

				return this.leftTopScrollElement;
			}
		}
				#endregion // LeftTopScrollElement

				#region MaxScrollPosition

		private Int32 MaxScrollPosition
		{
			get
			{
				if (this.contentElement == null)
					return 0;


				int pagerAreaExtent = this.orientation == Orientation.Horizontal
					? this.Rect.Width : this.Rect.Height;

				int contentExtent = this.ContentExtent;

				if (pagerAreaExtent < contentExtent)
				{
					// Only one button extent is subtracted because at the maximum position only
					// the left/top button is shown. Example: width 200, content 500 and button
					// extent 15 give 200-15=185 visible pixels, so the maximum is 500-185=315.
					pagerAreaExtent -= this.ribbon.Metrics.PagerButtonExtentResolved;
					return contentExtent - pagerAreaExtent;
				}

				// Content that fits in the pager needs no scrolling.
				return 0;
			}
		}
				#endregion // MaxScrollPosition

				#region Orientation

		internal Orientation Orientation
		{
			get { return this.orientation; }
			set
			{
				// Buttons that already exist switch between the Left/Right and Up/Down directions.
				this.orientation = value;
				this.InitializeScrollButtonElements();
			}
		}
				#endregion // Orientation

				#region Position

		internal Int32 Position
		{
			get { return this.position; }
			set { this.SetPosition( value ); }
		}
				#endregion // Position

				#region RightBottomScrollElement

		internal RibbonPagerButtonUIElement RightBottomScrollElement
		{
			get
			{
				if (this.rightBottomScrollElement == null)
				{
					this.rightBottomScrollElement = new RibbonPagerButtonUIElement( this );
					this.InitializeScrollButtonElements();
				}

				return this.rightBottomScrollElement;
			}
		}
				#endregion // RightBottomScrollElement

				#region ScrollHandler

		internal ScrollPositionCallback ScrollHandler
		{
			get { return this.scrollHandler; }
			set { this.scrollHandler = value; }
		}
				#endregion // ScrollHandler

			#endregion // Properties

				#region Methods

					#region GetButtonCorners

		internal Corners GetButtonCorners( RibbonPagerButtonUIElement button )
		{
			// Square border styles get no rounded corners on either button.
			if ( false == DrawUtility.IsRoundedBorderStyle( this.borderStyleRegion ) )
				return Corners.None;

			// Any button other than the left/top one gets the corners at the far end.
			if ( button == this.leftTopScrollElement )
				return this.orientation == Orientation.Horizontal ? Corners.Left : Corners.Top;
			else
				return this.orientation == Orientation.Horizontal ? Corners.Right : Corners.Bottom;
		}
					#endregion // GetButtonCorners

					#region GetArrowOrientation

		internal ArrowUIElement.ArrowOrientation GetArrowOrientation( RibbonPagerButtonUIElement button )
		{
			if ( button == this.leftTopScrollElement )
				return this.orientation == Orientation.Horizontal 
					? ArrowUIElement.ArrowOrientation.Left
					: ArrowUIElement.ArrowOrientation.Up;
			else
				return this.orientation == Orientation.Horizontal 
					? ArrowUIElement.ArrowOrientation.Right
					: ArrowUIElement.ArrowOrientation.Down;
		}
					#endregion // GetArrowOrientation

					#region InitializeScrollButtonElements
		/// <summary>
		/// Called whenever a button is created and whenever Orientation changes; each existing
		/// button gets a direction that matches the current orientation.
		/// </summary>
		private void InitializeScrollButtonElements()
		{
			if (this.leftTopScrollElement != null)
			{
				this.leftTopScrollElement.Initialize( 
					this.orientation == Orientation.Horizontal
					? ScrollButton.Left
					: ScrollButton.Up,
					RibbonPagerAreaUIElement.RepeatScrollDelay,
					RibbonPagerAreaUIElement.InitialScrollDelay );
			}

			if (this.rightBottomScrollElement != null)
			{
				this.rightBottomScrollElement.Initialize(
					this.orientation == Orientation.Horizontal
					? ScrollButton.Right
					: ScrollButton.Down,
					RibbonPagerAreaUIElement.RepeatScrollDelay,
					RibbonPagerAreaUIElement.InitialScrollDelay );
			}
		}
					#endregion // InitializeScrollButtonElements

			#region IsScrollButtonVisible
	
		/// <summary>
		/// Visibility is judged against the size supplied by the caller rather than this element's
		/// Rect.
		/// </summary>
		internal bool IsScrollButtonVisible(
			bool leftTop,
			Size sizeAvailable,
			bool isFlatMode )
		{
			if ( this.ContentElement == null )
				return false;

			// The left/top button shows whenever the content has been scrolled away from its
			// start.
			if ( leftTop )
				return this.Position > 0;

			int contentExtent = this.ContentExtent;

			// If the left/top button also shows, its extent is taken out of the available space
			// before comparing.
			if ( this.IsScrollButtonVisible( true, sizeAvailable, isFlatMode ) )
			{
				if ( this.Orientation == Orientation.Vertical )
					sizeAvailable.Height -= this.ribbon.Metrics.PagerButtonExtentResolved;
				else
					sizeAvailable.Width -= this.ribbon.Metrics.PagerButtonExtentResolved;
			}
			
			int pagerAreaExtent = this.Orientation == Orientation.Vertical
				? sizeAvailable.Height
				: sizeAvailable.Width;

			// The button is hidden when the rest of the content from Position on fits. Example:
			// width 185 at position 315 with content 500 gives 185 >= 185.
			if (pagerAreaExtent >= contentExtent - Position)
				return false;

			// After scrolling, the right/bottom button is also hidden when the hidden remainder is
			// one button extent or less.
			if (Position > 0 && (contentExtent - (pagerAreaExtent + this.Position)) <= this.ribbon.Metrics.PagerButtonExtentResolved)
				return false;

			return true;
		}
			#endregion // IsScrollButtonVisible

			#region ProcessScrollButtonClick

		/// <summary>
		/// Pages by the pager's extent minus room for two buttons. Example: width 200 and extent 15
		/// give 170 per click. From position 0 the right button jumps to 15+170=185. From position
		/// 100 the left button gives -70, which then snaps to 0.
		/// </summary>
		internal void ProcessScrollButtonClick( RibbonPagerButtonUIElement scrollButton )
		{
			if (scrollButton == null)
				return;

			int oldPosition = this.Position;
			int newPosition = oldPosition;
			bool scrolledPastBounds = false;
			bool leftTopButton = ( scrollButton == this.leftTopScrollElement );
			int buttonExtent = ribbon.Metrics.PagerButtonExtentResolved;

			int pixelsToScroll = ( this.Orientation == Orientation.Horizontal ? this.Rect.Width : this.Rect.Height );
			pixelsToScroll -= buttonExtent * 2;

			if ( leftTopButton )
				newPosition -= pixelsToScroll;
			else
			{
				scrolledPastBounds = true;

				if ( this.Position < buttonExtent )
					newPosition = buttonExtent + pixelsToScroll;
				else
					newPosition += pixelsToScroll;
			}

			// A backward scroll that ends within one button extent of the start snaps to 0, which
			// hides the left/top button because that button shows only for Position > 0.
			if ( false == scrolledPastBounds && newPosition <= buttonExtent )
				newPosition = 0;

			this.SetPosition( newPosition );

			// Layout is redone only when clamping still left a real change; for example, clicking
			// right while already at the maximum does nothing.
			if ( this.Position != oldPosition )
			{
				this.DirtyChildElements( true );
                Ribbon contextRibbon = (Ribbon)GetContext( typeof( Ribbon ) );
					// When contextual tab groups are serialized, the ribbon caption element is
					// also dirtied after a scroll.
					if ( null != contextRibbon && contextRibbon.ShouldSerializeContextualTabGroups() )
						contextRibbon.DirtyRibbonCaptionElement();
			}
		}
					#endregion // ProcessScrollButtonClick

					#region SetPosition
					
		private void SetPosition(Int32 newPosition)
		{
			// Unchanged values return early, so ScrollHandler is not called.
			if (this.position == newPosition)
				return;

			// Without content there is no maximum to clamp against, so the value is stored as
			// given; the ContentElement setter clamps it later.
			if (this.ContentElement == null)
				this.position = newPosition;
			else
			{
				// Clamped into the range 0..MaxScrollPosition.
				newPosition = Math.Min(this.MaxScrollPosition, newPosition);
				newPosition = Math.Max(0, newPosition);
				this.position = newPosition;
			}

            if ( scrollHandler != null )
                scrollHandler( this.position );
		}
					#endregion // SetPosition

				#endregion // Methods

					#region Base Class Overrides

						#region DrawBackColor
		/// <summary>
		/// Left empty, so this element paints no background of its own.
		/// </summary>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
		}
						#endregion // DrawBackColor

						#region PositionChildElements

		/// <summary>
		/// Positions child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The children are rebuilt from scratch on each layout, in the order left/top button,
			// right/bottom button, content area.
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;

			ControlUIElementBase ctlUIElement = this.ControlElement;

			// Without a control element nothing can be laid out, so the content area's children
			// are cleared as well.
			if (ctlUIElement == null)
			{
				this.ContentAreaElement.ChildElements.Clear();
				return;
			}

			bool vertical = this.Orientation == Orientation.Vertical;
			int buttonExtent = ribbon.Metrics.PagerButtonExtentResolved;
			bool isFlatMode = ctlUIElement.UltraControl.IsFlatMode;

			// The left/top button takes its extent off the start of the rect, and the right/bottom
			// check is then given the reduced size.
			if (this.IsScrollButtonVisible(true, rect.Size, isFlatMode))
			{
				if (vertical)
				{
					this.LeftTopScrollElement.Rect = new Rectangle(
						rect.X, rect.Y, rect.Width, buttonExtent);
					rect.Height -= buttonExtent;
					rect.Y += buttonExtent;
				}
				else
				{
					this.LeftTopScrollElement.Rect = new Rectangle(
						rect.X, rect.Y, buttonExtent, rect.Height );
					rect.Width -= buttonExtent;
					rect.X += buttonExtent;
				}
				// When a button is not shown but still holds mouse capture, the else branch below
				// ends that capture.
				this.ChildElements.Add( this.LeftTopScrollElement );
			}
			else if (ctlUIElement.ElementWithMouseCapture == this.LeftTopScrollElement)
				ctlUIElement.TerminateCapture();

			if (this.IsScrollButtonVisible(false, rect.Size, isFlatMode))
			{
				if (vertical)
				{
					this.RightBottomScrollElement.Rect = new Rectangle(
						rect.X, rect.Bottom - buttonExtent, rect.Width, buttonExtent);
					rect.Height -= buttonExtent;
				}
				else
				{
					this.RightBottomScrollElement.Rect = new Rectangle(
						rect.Right - buttonExtent, rect.Y, buttonExtent, rect.Height);
					rect.Width -= buttonExtent;
				}
				this.ChildElements.Add( this.RightBottomScrollElement );
			}
			else if (ctlUIElement.ElementWithMouseCapture == this.RightBottomScrollElement)
				ctlUIElement.TerminateCapture();




			// The content area gets whatever space remains between the buttons.
			this.ContentAreaElement.Rect = rect;
			this.ChildElements.Add( this.ContentAreaElement );
		}

						#endregion // PositionChildElements
		
					#endregion // Base Class Overrides

			#region Delegates

			/// <summary>
			/// Delegate that can be used to receive notification that the scroll position has been changed.
			/// </summary>
			/// <param name="newScrollPosition">New scroll position.</param> 
		internal delegate void ScrollPositionCallback( Int32 newScrollPosition );

			#endregion // Delegates
	}
}
