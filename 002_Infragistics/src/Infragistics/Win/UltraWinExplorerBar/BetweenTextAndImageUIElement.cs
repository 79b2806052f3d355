using System.Drawing;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// UIElement that represents the area between the image and text.
	/// </summary>
	public class BetweenTextAndImageUIElement : ItemConstituentUIElementBase
	{
		/// <summary>
		/// Initializes a new <see cref="BetweenTextAndImageUIElement"/> class.
		/// </summary>
		/// <param name="parent">The element's parent</param>        
		public BetweenTextAndImageUIElement(ItemUIElement parent):base(parent)
		{
		}

		#region Mouse enter/leave stuff

		/// <summary>
		/// Called when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{			
			UltraExplorerBar expbar = this.ExplorerBar;

			// The hot item is found through the ancestor search rather than the parent property,
			// and nothing changes when no ItemUIElement ancestor exists.
			ItemUIElement itemUIElement = this.GetAncestor( typeof( ItemUIElement ) ) as ItemUIElement;

			// With HighlightEntireItem the item element does its own hot tracking, so only the
			// other styles record the hot item here.
			if ( null != expbar && null != itemUIElement && ItemHotTrackStyle.HighlightEntireItem != itemUIElement.Item.SettingsResolved.HotTrackStyle )
				expbar.LastHotTrackItem = itemUIElement.Item;

			// The base handler runs after LastHotTrackItem is updated so any redraw it causes sees
			// the new state.
			base.OnMouseEnter ();

			// Instead of redrawing the ExplorerBar, just redraw the item.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraExplorerBar expbar = this.ExplorerBar;

			ItemUIElement itemUIElement = this.GetAncestor( typeof( ItemUIElement ) ) as ItemUIElement;

			// Clearing mirrors OnMouseEnter; the element entered next sets the hot item again if
			// it belongs to the same item.
			if ( null != expbar && null != itemUIElement && ItemHotTrackStyle.HighlightEntireItem != itemUIElement.Item.SettingsResolved.HotTrackStyle )
				expbar.LastHotTrackItem = null;

			base.OnMouseLeave ();

			// Instead of redrawing the ExplorerBar, just redraw the item.
			//
			this.ItemUIElement.RefreshItemAreaDisplay();
		}

		#endregion //Mouse enter/leave stuff

		#region ItemUIElement

		private ItemUIElement ItemUIElement
		{
			get { return parentElement as ItemUIElement; }
		}

		#endregion //ItemUIElement

		#region SetRect
		
		/// <summary>
		/// Fills exactly the gap between image and text so hovering over it keeps the item
		/// hot-tracked.
		/// </summary>
		internal void SetRect()
		{
			// Get a handle to the item and it's group
			//
			UltraExplorerBarItem item      = this.ItemUIElement.Item;
			UltraExplorerBarGroup group    = item.Group;

			// If the item is floating then we should return. Otherwise we will throw a null reference
			// exception. 
			//
			if ( null == group )
				return;

			// Get a handle to the text element and it's rect
			//
			ItemTextAreaUIElement textElem = this.ItemUIElement.GetDescendant(typeof(ItemTextAreaUIElement)) as ItemTextAreaUIElement;
			// When no image element exists, imageElemRect is Rectangle.Empty and the gap is
			// measured from its zero edges.
			ItemImageAreaUIElement imageElem = this.ItemUIElement.GetDescendant(typeof(ItemImageAreaUIElement)) as ItemImageAreaUIElement;

			if ( null == textElem )
				return;

			// Get the rects. The image element may be missing, for example when
			// the last item with an image has been removed.
			//
			Rectangle textElemRect  = textElem.Rect;
            // A missing image element makes the rect empty, so the layout below still runs without
            // a null check.
            Rectangle imageElemRect = null != imageElem ? imageElem.Rect : Rectangle.Empty;

			// The rect stays empty when text and image share the same left edge, and then the
			// element has no area.
			Rectangle rc = Rectangle.Empty;

			// Example: image bottom 40 and text top 46 give a 6 pixel high strip as wide as the
			// text.
			if ( GroupStyle.LargeImagesWithTextBelow == group.SettingsResolved.Style )
			{
				// The image is above the text so we want
				// to match the left and right values of the image
				//
				rc = new Rectangle( textElemRect.Left, imageElemRect.Bottom, textElemRect.Width, textElemRect.Top - imageElemRect.Bottom );
			}
			else
			{
				// We need to figure out whether the image is to the left or right.
				// i.e. The -- should get drawn when mouse is over it in either case in the
				// below ascii art.
				//
				// +-------------+--+----------------------+ 
				// | 
				// |   IMAGE     --  text 
				// | 
				// +-------------+--+----------------------+
				//
				// Basically the text element rect and image element rect will have either same 
				// widths or different widths but same left position if the item is not a label.
				//
				if ( textElemRect.Left > imageElemRect.Left ) // image is on left.
				{
					// Example: image right at 20 and text left at 24 give a 4 pixel wide strip at
					// the text's height.
					rc = new Rectangle( imageElemRect.Right, textElemRect.Top, textElemRect.Left - imageElemRect.Right, textElemRect.Height );
				}
				else if ( textElemRect.Left < imageElemRect.Left )	// text is on left.
				{
					// Mirror case: the gap runs from the text's right edge to the image's left
					// edge.
					rc = new Rectangle( textElemRect.Right, textElemRect.Top, imageElemRect.Left - textElemRect.Right, textElemRect.Height );
				}
			}

			// Set the rect
			//
			this.Rect = rc;
		}

		#endregion //SetRect

		#region DrawBackColor

		/// <summary>
		/// Overridden. Draws the background color of the element.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{			
		}

		#endregion //DrawBackColor

		#region DrawImageBackground

		// We want to avoid drawing the image background for our element.
		//
		/// <summary>
		/// Overridden. Draws the image background of the element.
		/// </summary>
		/// <param name="drawParams">The draw params.</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		#endregion //DrawImageBackground

		#region InitAppearance

		/// <summary>
		/// Overridden. Initializes the appearance for the element.
		/// </summary>
		/// <param name="appearance">An instance of <see cref="AppearanceData"/> to be populated with the resolved appearance properties as determined by this <see cref="UIElement"/>. Note: This AppearanceData contains existing values, therefore this AppearanceData might have to call Reset() as necessary before taking any action.</param>
		/// <param name="requestedProps">An enum that lists the props for which resolution has been requested. This is an out parameter. Implementors should set the appropriate flag to denote the property that they "resolved". In addition, it flags the properties for which the resolution hasn't been requested as indicated by the "passed" in <paramref name="requestedProps"/> value.</param>
		protected override void InitAppearance (ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// This element does not use the item's background color.
			// 
		}

		#endregion //InitAppearance
	}
}
