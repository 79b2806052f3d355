namespace Infragistics.Win.UltraWinExplorerBar
{

	/// <summary>
	/// The UIElement that represents an item in an UltraExplorerBar.
	/// </summary>
	public class ItemUIElement : ItemUIElementBase
	{


		#region class members

		#region lastButtonDown

		/// <summary>
		/// The last MouseButtons value for OnMouseDown
		/// </summary>
		private System.Windows.Forms.MouseButtons lastButtonDown;

		#endregion

		#endregion // class members



		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this element</param>
		/// <param name="item">The item to which this belongs</param>
		public ItemUIElement(ItemAreaInnerUIElement parent, UltraExplorerBarItem item) : base(parent, item)
		{
		}

		#endregion

		#region DrawForeground

		/// <summary>
		/// Draws the foreground of the element.
		/// </summary>
		/// <param name="drawParams">Parameters to draw it with</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			#region Office 2003 Label Style
			// Draw the top border using the backcolor2. Use a simple 
			// line drawing since it will be 1 pixel in length.
			//
			if (this.ExplorerBar.IsViewStyleOffice2003 && this.Item.IsLabelStyle)
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BackColor2;

				// Initialize the appearance to get the BackColor2
				this.InitAppearance(ref appData, ref flags);

				// For Office 2003 labels the top edge is drawn as a single line in BackColor2 and
				// the base foreground is skipped entirely; this pairs with BorderSides, which
				// leaves out the top border.
				using (System.Drawing.Pen pen = Utilities.CreatePen(appData.BackColor2))
				{
					System.Drawing.Rectangle r = this.Rect;
					System.Drawing.Point start = new System.Drawing.Point(r.Left, r.Top);
					// Right - 1 keeps the line inside the element, since Rectangle.Right is one
					// past the last pixel.
					System.Drawing.Point end = new System.Drawing.Point(r.Right - 1, r.Top);

					drawParams.Graphics.DrawLine(pen, start, end);
				}

				return;
			}
			#endregion //Office 2003 Label Style

			base.DrawForeground (ref drawParams);
		}

		#endregion DrawForeground 

		#region BorderStyle
		/// <summary>
		/// Returns a UIElementBorderStyle indicating the type of border pattern to apply to this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Use the ItemArea border style property instead of the constituents's BorderStyle.
				//
				return this.Item.BorderStyleItemArea;
			}
		}
		#endregion //BorderStyle

		#region BorderSides

		/// <summary>
		/// Gets the sides that should be drawn for the border
		/// </summary>
		public override System.Windows.Forms.Border3DSide BorderSides
		{
			get
			{
				// The label style has a top border that is drawn using the 
				// backcolor2 so updated this to a flat look and excluded the top 
				// border.
				if (this.ExplorerBar.IsViewStyleOffice2003 && this.Item.IsLabelStyle)
					return System.Windows.Forms.Border3DSide.Bottom;

				return base.BorderSides;
			}
		}
    #endregion //BorderSides

		#region InitAppearance

		/// <summary>
		/// Calculates the final appearance of the UI element.
		/// </summary>
		/// <param name="appearance">Appearance data structure.</param>
		/// <param name="requestedProps">Indicates which properties the caller wants set</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.Item == null || this.ExplorerBar == null)
				return;

			this.Item.ResolveAppearanceHelper(ref appearance, ref requestedProps, false, this.Item.IsHotTracking, this.Item.Active, this.Item.CheckedResolved, this.Item.IsDisplayingLargeImages, this.ShouldResolveBackgroundAsHotTracking);
		}


		#endregion // InitAppearance

		#region OnMouseDown

		/// <summary>
		/// Called when a left, right, or middle, mouse 
		/// button is down.
		/// </summary>
		/// <param name="e">The MouseEventArgs that contains 
		/// the event data</param>
		/// <param name="adjustableArea">Set to true if this UI element is in an adjustable area</param>
		/// <param name="captureMouseForElement">Passed on to the base implementation</param>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			this.lastButtonDown = e.Button;
			// The button is stored before the base call so it is already recorded while the base
			// runs; the item's own mouse-down handling runs after the base has decided whether to
			// capture.
			bool requestCapture = base.OnMouseDown (e, adjustableArea, ref captureMouseForElement);

			// notify the item to also do stuff... like expand/collapse
			this.Item.DoMouseDown(e);
			return requestCapture;
		}
		#endregion // OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Called when the mouse button is released.
		/// </summary>
		/// <param name="e">The MouseEventArgs that contains 
		/// the event data</param>
		/// <returns>Return true to stop further processing and 
		/// return control to the control's message queue. 
		/// Return false to continue other message processing.</returns>
		protected internal override bool OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			// A right press is tested as a flag, so a chord that includes the right button still
			// counts; a left release must be the left button alone.
			if ((e.Button & System.Windows.Forms.MouseButtons.Right) == System.Windows.Forms.MouseButtons.Right)
			{
				// The context menu is not shown in design mode, and when it is shown the event is
				// consumed and the base handler is skipped.
				if (this.ExplorerBar != null && false == this.ExplorerBar.IsDesignMode)
				{
					this.ExplorerBar.ShowItemContextMenu(this.Item);
					return true;
				}
			}
			else if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				// A left release forces the children to be positioned again so the pressed offset
				// and shadow state are recalculated.
				this.DirtyChildElements(true);
			}

			return base.OnMouseUp(e);
		} //OnMouseUp
		#endregion // OnMouseUp

		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			// if we are entering and the ExplorerBar's
			// Lasthottrack item is not null it means the previous item
			// should have received the mouseleave
			if (this.ExplorerBar != null)
			{
				// Only HighlightEntireItem makes the whole item the hot-track target; the other
				// styles are tracked by the image area element.
				if (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
				{
					this.ExplorerBar.LastHotTrackItem = this.Item;
				}
			}

			base.OnMouseEnter();
			this.RefreshItemAreaDisplay();
		} //OnMouseEnter
		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Method that is called when the mouse leaves an item
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			if (this.ExplorerBar != null)
			{
				if (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
				{
					this.ExplorerBar.LastHotTrackItem = null;
				}
			}

			UltraExplorerBarGroup group = this.Group;

			// Without an owning group or bar the base leave handling and repaint are skipped,
			// although LastHotTrackItem may already have been cleared above.
			if (group == null || group.ExplorerBar == null)
				return;

			base.OnMouseLeave(); 
			this.RefreshItemAreaDisplay();
		}
		#endregion // OnMouseLeave

		#region Properties

		#region Group

		/// <summary>
		/// Returns the owning group.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				if (null != this.Item)
					return this.Item.Group;
				else
					return null;
			}
		}
		#endregion // Group

		#region IsMouseOver
		/// <summary>
		/// Gets a value indicating whether the mouse is 
		/// currently over this item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is a convenient way to determine if 
		/// the mouse is currently over this 
		/// item. Since the person using this control can 
		/// be a very fast mouse user, the idea is that the mouse 
		/// can be on a different item by the time this 
		/// method is called. This allows for polling the 
		/// current status of the mouse.
		/// </p>
		/// </remarks>
		internal bool IsMouseOver
		{
			get
			{
				System.Drawing.Point clientMousepos = this.Control.PointToClient(System.Windows.Forms.Cursor.Position);
				return this.Rect.Contains(clientMousepos);
			}
		}
		#endregion //IsMouseOver

		#region IsLeftMouseButtonDown
		/// <summary>
		/// Determines if the left mouse button is down or not.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is a convenient way to determine if the left 
		/// mouse button is pressed. Since the person using this control 
		/// can be a very fast mouse user, the idea is that the mouse can 
		/// be on a different item by the time this method is called. This 
		/// allows for polling the current status of the left mouse button.
		/// </p>
		/// </remarks>
		internal bool IsLeftMouseButtonDown
		{
			get
			{
				return (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left;
			}
		}
		#endregion //IsLeftMouseButtonDown

		#region IsMouseDownAndOver
		/// <summary>
		/// Indicates whether the left mouse button is pressed and over the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is a convenient way to determine if the left mouse button is pressed 
		/// and the mouse is currently over this item. Since the person using this control 
		/// can be a very fast mouse user, the idea is that the mouse can be on a different 
		/// item by the time this method is called. This allows for polling the current status 
		/// of the the left mouse button and mouse position.
		/// </p>
		/// </remarks>
		internal bool IsMouseDownAndOver
		{
			get
			{
				if (this.IsLeftMouseButtonDown)
					return this.IsMouseOver;
				return false;
			}
		}
		#endregion //IsMouseDownAndOver

		#region ShouldHighlight

		internal bool ShouldHighlight
		{
			get
			{
                // Don't show as hot tracking during edit mode/in drag operations.
                //
                if (this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation)
                    return false;

                // For Items, the item-specific hottracking properties
                // always override the bar hottracking properties.
                //
                if (this.Item.SettingsResolved.HotTracking && this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem)
				{
					return this.IsMouseOver;
				}

				return false;
			}
		}
		#endregion //ShouldHighlight

		#region IsStateButton

		/// <summary>
		/// Gets a value indicating whether the underlying item is a state button.
		/// </summary>
		internal bool IsStateButton
		{
			get
			{
				return this.Item.IsStateButtonStyle;
			}
		}
		#endregion //IsStateButton
		
		#region ShouldResolveBackgroundAsHotTracking

		/// <summary>
		/// Gets a value indicating if the background should be resolved using the hottracking appearance.
		/// </summary>
		internal bool ShouldResolveBackgroundAsHotTracking
		{
			get
			{
				// Any style other than HighlightEntireItem uses the hot-track background only
				// while the item is both checked and hot; HighlightEntireItem always resolves it
				// as hot tracking.
				if (this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
				{
					// if we're checked and tracking then we should use the hottracking appearance
					if (this.Item.CheckedResolved)
						return this.Item.IsHotTracking;

					return false;
				}

				return true;
			}
		}
		#endregion //ShouldResolveBackgroundAsHotTracking

		#region ShouldDrawPressed

		internal bool ShouldDrawPressed
		{
			get
            {
                // a normal item should never draw pressed. that is usually handled by
                // the routine below as we can't tell the difference between a "normal"
                // state button and one that is checked for the ShouldDrawPressed. to resolve
                // this we'll exit immediately if its a normal item because those items should 
                // never draw pressed.
                //
                if (this.ExplorerBar.IsViewStyleExplorerBar || this.Item.IsLabelStyle)
                    return false;

                // we specify a click area so this will take that into account.
                //
                if ( false == this.Item.IsPointInClickArea( ) )
                    return false;

				// Don't draw it pressed during a drag operation.
				//
                if (this.ExplorerBar.IsDragging)
                    return false;
                
                // For button items, only pressed them if we're
                // either in a mousedown situation or checked.
                //
                if (!this.Item.CheckedResolved)
                    return this.IsMouseDownAndOver;
                
                return true;
            }
        }
        #endregion //ShouldDrawPressed	

		#region ShouldTextAreaUseAllAvailableSpace

		private bool ShouldTextAreaUseAllAvailableSpace
		{
			get
			{
				EmbeddableEditorBase editor = this.Item.SettingsResolved.Editor;
				Infragistics.Win.UltraWinEditors.EmbeddableEditorButtonBase buttonEditor = editor as Infragistics.Win.UltraWinEditors.EmbeddableEditorButtonBase;
				bool hasEmbeddedButton = buttonEditor != null && (buttonEditor.HasButtonsLeft || buttonEditor.HasButtonsRight);

				if (this.Item.IsInEditMode ||
					this.Item.HasCustomEditor ||
					this.Item.IsDisplayingInkButton ||
					hasEmbeddedButton)
					return true;

				return false;
			}
		}
		#endregion //ShouldTextAreaUseAllAvailableSpace	
		#endregion // Properties

		#region Internal Properties

		internal ItemAreaInnerUIElement ItemAreaUIElement
		{
			get	{ return this.GetAncestor(typeof(ItemAreaInnerUIElement)) as ItemAreaInnerUIElement; }
		}

		#endregion // Internal Properties

		#region Methods

		#region RefreshItemAreaDisplay

		internal void RefreshItemAreaDisplay()
		{
			ItemAreaInnerUIElement itemElem = this.ItemAreaUIElement;
			if (null != itemElem)
			{
				itemElem.DirtyChildElements(false);
				itemElem.Invalidate(true);
			}
		}

		#endregion // RefreshItemAreaDisplay

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are kept so their elements can be pulled out and reused; clearing
			// the collection makes the code below rebuild it from scratch.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontName				|
																					 AppearancePropFlags.TextHAlign         |
																					 AppearancePropFlags.TextVAlign         |
																					 AppearancePropFlags.ImageHAlign        |
																					 AppearancePropFlags.ImageVAlign        |
																					 AppearancePropFlags.Image              |
																					 AppearancePropFlags.FontBold			|
																					 AppearancePropFlags.FontItalic			|
																					 AppearancePropFlags.FontUnderline		|
																					 AppearancePropFlags.FontStrikeout		|
																					 AppearancePropFlags.FontSize;
			this.InitAppearance(ref appData, ref requestedProps );

			// Image-only groups of non-label items get just the image area and no text element.
			bool groupHasImages = this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImages || 
				                    this.Item.Group.SettingsResolved.Style == GroupStyle.SmallImages;

			bool itemIsNotALabel = this.Item.SettingsResolved.Style != ItemStyle.Label;

			// If our group is only displaying images, IE its in LargeImage view or SmallImage view,
			// and the item is not a label, only the image area is positioned.
			// Otherwise the image and text areas are positioned according to their alignments.
			if (groupHasImages && itemIsNotALabel)
			{
				PositionChildElements_ImagesOnly(oldElements, ref appData);
			}
			else
			{
				this.PositionChildElements_ImagesWithText(oldElements, ref appData);

				// check if we should display an image
				if (this.Item.IsDisplayingImage)
				{
					// get the between uielement
					BetweenTextAndImageUIElement element = this.GetBetweenTextAndImageUIElement(oldElements);

					// size it accordingly
					element.SetRect();

					// add it back
					this.ChildElements.Add(element);
				}
			}


		}

		private void PositionChildElements_ImagesOnly(UIElementsCollection oldElements, ref AppearanceData appData)
		{
			Padding imagePadding = null;
			if (this.Item.IsDisplayingLargeImages)
				imagePadding = this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			// get the image area UIElement
			ItemImageAreaUIElement imageAreaElement = this.GetItemImageAreaUIElement(oldElements);
			if (null == imageAreaElement)
				return;

			// determine the size needed for the image area
			System.Drawing.Size imageAreaSize = this.Item.ImageSize;
			imageAreaSize.Width += imagePadding.Left + imagePadding.Right;
			imageAreaSize.Height += imagePadding.Top + imagePadding.Bottom;

			// In image-only mode the image area is placed at the top-left of the item rect, not
			// inside the borders, and alignment is ignored.
			imageAreaElement.Rect = new System.Drawing.Rectangle(this.Rect.Left, this.Rect.Top, imageAreaSize.Width, imageAreaSize.Height);

			this.ChildElements.Add(imageAreaElement);
		}

		private void PositionChildElements_ImagesWithText(UIElementsCollection oldElements, ref AppearanceData appData)
		{
			System.Drawing.Rectangle insideBorders = this.RectInsideBorders;

			ItemImageAreaUIElement imageAreaElement = null;

			// check if our image is not null OR if we reserve image space
			// if either are true, then we are going to have to size our element.
			Padding imagePadding = null;
			if (this.Item.IsDisplayingLargeImages)
				imagePadding = this.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			// retrieve the image
			System.Drawing.Image image = this.GetImage(ref appData);

            bool useImage = image != null || this.Item.SettingsResolved.ReserveImageSpace;

			// Image group styles always reserve the image area even when no image resolves, so
			// text lines up across items.
			if (this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImages || this.Item.Group.SettingsResolved.Style == GroupStyle.SmallImages || this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow)
                useImage = true;

			if (useImage)
			{
				imageAreaElement = this.GetItemImageAreaUIElement(oldElements);
				if (null == imageAreaElement)
					return;

				// determine the size needed for the image area
				System.Drawing.Size imageAreaSize = this.Item.ImageSize;
				imageAreaSize.Width += imagePadding.Left + imagePadding.Right;
				imageAreaSize.Height += imagePadding.Top + imagePadding.Bottom;

				// Size and Position the image area element.
				//
				this.SizeAndPositionImageAreaElement(imageAreaElement, ref appData, imagePadding);

				// Add the image area element first, so that it's underneath the text area element.
				//
				this.ChildElements.Add(imageAreaElement);
			}

			UIElement textAreaElement = this.GetItemTextAreaUIElement(oldElements);

			bool textBelowImage = this.Item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow;

			// Size and position the text area element.
			this.PositionTextAreaElement(textAreaElement, ref appData, ref imageAreaElement, textBelowImage);

			this.ChildElements.Add(textAreaElement);
		}

		private void SizeAndPositionImageAreaElement(ItemImageAreaUIElement imageAreaElement,
			ref AppearanceData appData,
			Padding imagePadding)
		{
			if (null == imageAreaElement)
				return;

			System.Drawing.Rectangle insideBorders = this.RectInsideBorders;

			// Get useful references
			UltraExplorerBarItem item = this.Item;
			UltraExplorerBarItemSettingsResolved itemSettings = item.SettingsResolved;

			System.Drawing.Rectangle imageAreaRect = insideBorders;

			System.Drawing.Size imageAreaSize = item.ImageSize;
			imageAreaSize.Width += imagePadding.Left + imagePadding.Right;
			imageAreaSize.Height += imagePadding.Top + imagePadding.Bottom;

			// Border space is added only when the image itself is what gets hot-tracked, so the
			// size does not change when hovering begins. For example, a 16x16 image with 2 pixels
			// of padding on each side and a 1-pixel border on each side gives a 22x22 area.
			UIElementBorderStyle origBorderStyle = itemSettings.HotTrackStyle == ItemHotTrackStyle.HighlightImage ? itemSettings.HotTrackBorderStyle : UIElementBorderStyle.None;
			System.Drawing.Size borderSize = GetBorderSize(origBorderStyle);

			imageAreaSize.Width += borderSize.Width;
			imageAreaSize.Height += borderSize.Height;

			imageAreaRect.Size = imageAreaSize;

			HAlign hAlign = appData.ImageHAlign;
			VAlign vAlign = appData.ImageVAlign;

			switch (hAlign)
			{
				case HAlign.Center:
					// Uses integer division: an inside width of 101 and an area width of 22 gives
					// an offset of 50 - 11 = 39.
					imageAreaRect.X += (insideBorders.Width / 2) - (imageAreaSize.Width / 2);
					break;
				case HAlign.Right:
					imageAreaRect.X = insideBorders.Right - imageAreaSize.Width;
					break;
			}

			switch (vAlign)
			{
				case VAlign.Top:
					break;
				case VAlign.Bottom:
					imageAreaRect.Y = insideBorders.Bottom - imageAreaSize.Height;
					break;
				case VAlign.Middle:
				// Unrecognised vertical alignments fall back to middle, while unrecognised
				// horizontal ones stay left.
				default:
					imageAreaRect.Y += (insideBorders.Height / 2) - (imageAreaSize.Height / 2);
					break;
			}

			imageAreaElement.Rect = imageAreaRect;
		}

		internal static System.Drawing.Size GetBorderSize(UIElementBorderStyle borderStyle)
		{
			// No border means a zero size without asking the draw utility.
			if (borderStyle == UIElementBorderStyle.None)
				return System.Drawing.Size.Empty;

			UIElementBorderWidths borderWidths = DrawUtility.CalculateBorderWidths(borderStyle, System.Windows.Forms.Border3DSide.All);
			// The sizes are totals across both sides, so with borders of 1 pixel on each side the
			// result is 2x2.
			return new System.Drawing.Size(borderWidths.Left + borderWidths.Right, borderWidths.Top + borderWidths.Bottom);

		}

		/// <summary>
		/// Obtains an existing <see cref="ItemImageAreaUIElement"/> or creates one.
		/// </summary>
		/// <param name="oldElements">Old Elements Collection.</param>
		/// <returns>Returns an existing or new <see cref="ItemImageAreaUIElement"/>.</returns>
		private ItemImageAreaUIElement GetItemImageAreaUIElement(UIElementsCollection oldElements)
		{
			UIElement element = UIElement.ExtractExistingElement(oldElements, typeof(ItemImageAreaUIElement), true);
			ItemImageAreaUIElement imageAreaElement = element as ItemImageAreaUIElement;

			// The existing element is reused when one is found; otherwise a new one is created.
			// Enabled is refreshed in both cases.
			if (null == element)
				imageAreaElement = new ItemImageAreaUIElement(this);
            
			imageAreaElement.Enabled = this.Item.SettingsResolved.Enabled;

			return imageAreaElement;
		}

		/// <summary>
		/// Obtains an existing <see cref="ItemTextAreaUIElement"/> or creates one.
		/// </summary>
		/// <param name="oldElements">Old Elements Collection.</param>
		/// <returns>Returns an existing or new <see cref="ItemTextAreaUIElement"/>.</returns>
		private ItemTextAreaUIElement GetItemTextAreaUIElement(UIElementsCollection oldElements)
		{
			UIElement element = UIElement.ExtractExistingElement(oldElements, typeof(ItemTextAreaUIElement), true);
			ItemTextAreaUIElement textAreaElement = element as ItemTextAreaUIElement;

			if (null == element)
				textAreaElement = new ItemTextAreaUIElement(this);
		
			textAreaElement.Enabled = this.Item.SettingsResolved.Enabled;

			return textAreaElement;
		}

		/// <summary>
		/// Obtains an existing <see cref="BetweenTextAndImageUIElement"/> or creates one.
		/// </summary>
		/// <param name="oldElements">Old Elements Collection</param>
		/// <returns>Returns an existing or new <see cref="BetweenTextAndImageUIElement"/>.</returns>
		private BetweenTextAndImageUIElement GetBetweenTextAndImageUIElement(UIElementsCollection oldElements)
		{
			UIElement element = UIElement.ExtractExistingElement(oldElements, typeof(BetweenTextAndImageUIElement), true);
			BetweenTextAndImageUIElement elem = element as BetweenTextAndImageUIElement;

			if (null == element)
				elem = new BetweenTextAndImageUIElement(this);

			return elem;
		}

		#region PositionTextAreaElement
		private void PositionTextAreaElement(UIElement textAreaElement, 
			ref AppearanceData appData,
			ref ItemImageAreaUIElement imageAreaElement,
			bool textIsBelowImage)
		{
			#region Step 1. Get auxiliary objects and constants

			UltraExplorerBar bar = this.ExplorerBar;
			if (null == bar)
				return;

			UltraExplorerBarItem item = this.Item;
			if (null == item)
				return;

			UltraExplorerBarItemSettingsResolved itemSettings = item.SettingsResolved;

			System.Drawing.Rectangle itemInsideBorders = this.RectInsideBorders;

			ItemMetrics itemMetrics = bar.Metrics.Item;
			Padding textImagePadding = itemMetrics.PaddingBetweenTextAndImage;

			System.Drawing.Rectangle imageAreaRect = (imageAreaElement == null) ? System.Drawing.Rectangle.Empty : imageAreaElement.Rect;

			bool textIsBelowImageArea = textIsBelowImage;
			bool textIsRightOfImage = (appData.ImageHAlign == HAlign.Left);
			bool textIsLeftOfImage = (appData.ImageHAlign == HAlign.Right);

			UIElementBorderStyle origBorderStyle = itemSettings.HotTrackStyle == ItemHotTrackStyle.HighlightText ? itemSettings.HotTrackBorderStyle : UIElementBorderStyle.None;
			System.Drawing.Size borderSize = ItemUIElement.GetBorderSize(origBorderStyle);

			#endregion // Step 1. Get auxiliary objects and constants

			#region Step 2. Adjust InsideBorders based on ImageArea and padding between text and image

			System.Drawing.Rectangle textAreaRect = itemInsideBorders;

			if (textIsBelowImageArea)
			{
				// Text placed below the image starts under the image area plus the top padding and
				// loses that much height.
				textAreaRect.Y = imageAreaRect.Bottom + textImagePadding.Top;
				textAreaRect.Height -= imageAreaRect.Height + textImagePadding.Top;
			}
			else //(textIsLeftOfImageArea || textIsRightOfImageArea)
			{
				// Text is shifted only when it sits right of the image, but it narrows whenever
				// the image is on either side. With a centred image neither change applies.
				textAreaRect.X += (textIsRightOfImage) ? imageAreaRect.Width + textImagePadding.Left : 0;
				textAreaRect.Width -= (textIsRightOfImage || textIsLeftOfImage) ? imageAreaRect.Width + textImagePadding.Right : 0;
			}

			#endregion // Step 2. Adjust InsideBorders based on ImageArea and padding between text and image

			#region Step 3. Calculate TextArea Rect by obtaining editor size, adjusting rect, translating rect and text

			bool expandedTextArea = this.ShouldTextAreaUseAllAvailableSpace;

            System.Drawing.Rectangle rect = textAreaRect;
			// Unless the text must fill all available space, it is sized to what the editor needs
			// for the width that remains after borders.
			if (false == expandedTextArea)
			{
                EmbeddableEditorBase editor = itemSettings.Editor;

				//   subtract the borders to get the result size within the final desired rect.
				int width = textAreaRect.Width - borderSize.Width;

				//   pass the editor metrics to the editor's GetSize method to retrieve the proper size
				System.Drawing.Size elementSize = editor.GetSize(this.ExplorerBar.EditorOwner, item, false, true, false, width);

				//   save off the rectangle with the correct size to position after obtaining the translated rect
				rect.Size = elementSize;
			}

			//	translate rect for borders to get proper client size (thus necessary to position)
			rect.Width += borderSize.Width;
			rect.Height += borderSize.Height;


			//   set the width of the textAreaElement rect to min(borderwidthadjustedtextarea.width, textAreaRect.Width)
			rect.Width = System.Math.Min(rect.Width, textAreaRect.Width);

			//   set the height of the textAreaElement rect to min(borderheightadjustedtextarea.height, textAreaRect.Height)
			rect.Height = System.Math.Min(rect.Height, textAreaRect.Height);

			#endregion // Step 3. Calculate TextArea Rect by obtaining editor size, adjusting rect, translating rect and text

			#region Step 4. Adjust textAreaRect based on our different states
			HAlign textHAlign = appData.TextHAlign;
			VAlign textVAlign = appData.TextVAlign;
			switch (textHAlign)
			{
				case HAlign.Center:
					// Centring uses integer halves: an available width of 100 and a text width of
					// 41 gives an offset of 50 - 20 = 30.
					rect.X += (textAreaRect.Width / 2) - (rect.Width / 2);
					break;
				case HAlign.Right:
					rect.X = textAreaRect.Right - rect.Width;
					break;
			}

			switch (textVAlign)
			{
				case VAlign.Top:
					break;
				case VAlign.Bottom:
					rect.Y = textAreaRect.Bottom - rect.Height;
					break;
				case VAlign.Middle:
				default:
					rect.Y += (textAreaRect.Height / 2) - (rect.Height / 2);
					break;
			}
			#endregion // Step 4. Adjust textAreaRect based on our different states


			// Set the position
			textAreaElement.Rect = rect;

		}
		#endregion // PositionTextAreaElement

		#region AdjustPositionForTextAlignment
		private void AdjustPositionForTextAlignment(System.Drawing.Rectangle textArea, ref UIElement textAreaElement, ref AppearanceData appData, bool textIsBelowImage)
		{
			// Top-left alignment needs no shift.
			if (appData.TextHAlign == HAlign.Left && appData.TextVAlign == VAlign.Top)
				return;

			int dx = textArea.Width - textAreaElement.Rect.Width;
			int dy = textArea.Height - textAreaElement.Rect.Height;

			int x = textAreaElement.Rect.Left;
			int y = textAreaElement.Rect.Top;
			
			if (appData.TextHAlign == HAlign.Right)
				x += dx;
			else if (appData.TextHAlign == HAlign.Center)
				x += (dx / 2);

			// Bottom alignment is ignored when the text sits below the image, so the text stays
			// next to the image.
			if (appData.TextVAlign == VAlign.Bottom && !textIsBelowImage)
				y += dy;
			else if (appData.TextVAlign == VAlign.Middle)
				y += (dy / 2);
		
			textAreaElement.Rect = new System.Drawing.Rectangle(x, y, textAreaElement.Rect.Width, textAreaElement.Rect.Height);
		}

		#endregion // AdjustPositionForTextAlignment

		#region AdjustForMaxLines
		/// <summary>
		/// Adjusts the rectangle of the text area to consider the maximum # of lines
		/// </summary>
		/// <param name="textAreaElement"></param>
		/// <param name="textIsBelowImage"></param>
		private void AdjustForMaxLines(ref UIElement textAreaElement, bool textIsBelowImage)
		{
			int maxLines = this.Item.SettingsResolved.MaxLines;

			// A MaxLines value of 1 leaves the rect as it is; other values cap the height at
			// MaxLines text lines.
			if (maxLines == 1)
				return;

			// get the original text height
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.FontName | AppearancePropFlags.TextVAlign                |
				AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline |
				AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize;  


			this.InitAppearance(ref appData, ref requestedProps );

			System.Drawing.Font font = this.ExplorerBar.Font;

			// check the resolved cell appearance since if it was resolved
			// with a null font the font returned above is the result of a bad font name
			System.Drawing.Font tempFont = null;
			// A font is created only when the appearance carries font data; the bar font is used
			// otherwise, and any created font is disposed after measuring.
			if (appData.HasFontData)
			{
				tempFont = appData.CreateFont(font);
				if ( tempFont != null )
					font = tempFont;
			}

			System.Drawing.Graphics graphics = DrawUtility.GetCachedGraphics( this.ExplorerBar );
			System.Drawing.SizeF textSize = DrawUtility.MeasureString(graphics, this.Item.Text, font, DrawUtility.GetGdiDrawStringFlags(this) );
			System.Drawing.Size textExtent = textSize.ToSize();
			// The cached graphics are released right after measuring; keeping them would hold the
			// shared instance.
			DrawUtility.ReleaseCachedGraphics( graphics );
			
			if (null != tempFont)
				tempFont.Dispose();

			// Text that fits on one line is not adjusted.
			if (textExtent.Width < textAreaElement.Rect.Width)
				return;

			// calculate the max height allowed
			int height = textExtent.Height;

			// For example, a 13-pixel line and MaxLines 3 allow 39 pixels; a rect already that
			// short or shorter is left alone.
			height = height * maxLines;

			if (textAreaElement.Rect.Height <= height)
				return;

			int deltaY = 0;

			if (VAlign.Middle == appData.TextVAlign)
			{
				deltaY = (int)((textAreaElement.Rect.Height - height) / 2);
			}
			else if (VAlign.Bottom == appData.TextVAlign && false == textIsBelowImage)
			{
				deltaY = textAreaElement.Rect.Height - height;
			}
			
			textAreaElement.Rect = new System.Drawing.Rectangle(textAreaElement.Rect.Left, textAreaElement.Rect.Top + deltaY, textAreaElement.Rect.Width, height );
		}
		#endregion // AdjustForMaxLines
		
		internal System.Drawing.Image GetImage(ref AppearanceData appData)
		{
			// An image set in the appearance takes precedence; the bar's default item image is
			// used only when UseDefaultImage is set.
			if (appData.Image != null)
				return appData.GetImage(this.ImageList);
			else if (this.Item.SettingsResolved.UseDefaultImage)
				return this.Item.ExplorerBar.GetDefaultItemImage(this.Item);

			return null;
		}

		#endregion // PositionChildElements

		#region ImageList

		internal System.Windows.Forms.ImageList ImageList
		{
			get
			{
				if (this.Item.IsDisplayingLargeImages)
					return this.Item.ExplorerBar.ImageListLarge;
				else
					return this.Item.ExplorerBar.ImageListSmall;
			}
		}
		#endregion // ImageList

		#endregion // Methods

	} // ItemUIElement

	/// <summary>
	/// Internal constituent UI Element
	/// </summary>
	public abstract class ItemConstituentUIElementBase : UIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemConstituentUIElementBase"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public ItemConstituentUIElementBase(UIElement parent) : base(parent)
		{
		}
		#endregion // Constructor

		#region ExplorerBar

		/// <summary>
		/// Gets the <see cref="UltraExplorerBar"/> instance that this constituent element is a part of 
		/// </summary>
		public UltraExplorerBar ExplorerBar
		{
			get
			{
				return this.ControlElement.UltraControl as UltraExplorerBar;
			}
		}
		#endregion // ExplorerBar

		}

	/// <summary>
	/// UIElement that represents the area of an item that displays the image and or the ink button.
	/// </summary>
	public class ItemImageAreaUIElement : ItemConstituentUIElementBase
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="ItemImageAreaUIElement"/> class.
		/// </summary>
		/// <param name="parent">The parent of this element.</param>
		public ItemImageAreaUIElement(ItemUIElement parent) : base(parent)
		{
		}
		#endregion // Constructor

		#region Item
		/// <summary>
		/// Gets the <see cref="UltraExplorerBarItem"/> instance that this element displays 
		/// information about.
		/// </summary>
		public UltraExplorerBarItem Item
		{
			get
			{
				// Item assumes the parent is an ItemUIElement; any other parent makes this access
				// fail.
				ItemUIElement parentElement = this.parentElement as ItemUIElement;

				return parentElement.Item;
			}
		}
		#endregion // Item

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			System.Drawing.Rectangle insideBorders = this.RectInsideBorders;

			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign        |
				AppearancePropFlags.ImageVAlign        |
				AppearancePropFlags.Image;
			this.InitAppearance(ref appData, ref requestedProps );

			Padding imagePadding;
			if (this.Item.IsDisplayingLargeImages)
				imagePadding = this.Item.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			System.Drawing.Image image = this.ItemUIElement.GetImage(ref appData);
			ImageUIElement imgElement = this.GetImageUIElement(oldElements, image);

			if (null == imgElement)
				return;

			this.InitializeImageUIElement(imgElement, ref appData);

			this.ChildElements.Add(imgElement);
		}
		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// Calculates the final appearance of the UI element.
		/// </summary>
		/// <param name="appearance">Appearance data structure.</param>
		/// <param name="requestedProps">Indicates which properties the caller wants set</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraExplorerBarItem item = this.Item;

			if (item == null || item.ExplorerBar == null)
				return;

			// When the item is checked we cannot be looking at the border and image 
			// area backcolors. This is because the image is drawn normally but with 
			// a grey ditherd effect so by resolving the image area background we'll 
			// actually use that color to overlap with the next UIElement.
			//
			if (item.CheckedResolved)
			{
				// While checked, the image area's borders are forced transparent so that nothing
				// drawn here overlaps the neighbouring text area.
				appearance.BorderColor = System.Drawing.Color.Transparent;
				appearance.BorderColor2 = System.Drawing.Color.Transparent;

				// To match the other surfaces the 3d base color must be transparent
				// also.
				//
				appearance.BorderColor3DBase = System.Drawing.Color.Transparent;

				// Clears three resolve flags from the request so the base resolver does not
				// overwrite the transparent border colours set just above; the mask is kept
				// exactly as written.
				requestedProps &= ~(AppearancePropFlags)0x1040000004L;

			}

			item.ResolveAppearanceHelper(ref appearance, ref requestedProps,
										 false,
									     item.IsHotTracking,
										 item.Active,
										 item.CheckedResolved,
										 item.IsDisplayingLargeImages,
										 this.ShouldResolveBackgroundAsHotTracking);
		}

		#endregion // InitAppearance

		#region BorderStyle
		/// <summary>
		/// Returns a UIElementBorderStyle indicating the type of border pattern to apply to this element.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				// Use the ItemImageArea border style property instead of the constituents's BorderStyle.
				//
				return this.Item.BorderStyleItemImageArea;
			}
		}
		#endregion //BorderStyle

		#region ShouldResolveBackgroundAsHotTracking

		/// <summary>
		/// Gets a value indicating if the background should be resolved using the hottracking appearance.
		/// </summary>
		internal bool ShouldResolveBackgroundAsHotTracking
		{
			get
			{
				if (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage)
				{
					return true;
				}

				return false;
			}
		}
        #endregion //ShouldResolveBackgroundAsHotTracking
		#region OnMouseEnter
		/// <summary>
		/// Called when the mouse enters this element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			UltraExplorerBar bar = this.ExplorerBar;

			// if we are entering and the ExplorerBar's
			// Lasthottrack item is not null it means the previous item
			// should have received the mouseleave
			if (bar != null)
			{
				// This is the complement of the check in ItemUIElement.OnMouseEnter: the image
				// area records the hot item only when the style is not HighlightEntireItem, so the
				// two elements never both set it for one style.
				if (this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
				{
					bar.LastHotTrackItem = this.Item;
				}
			}

			base.OnMouseEnter();
			this.ItemUIElement.RefreshItemAreaDisplay();

		} //OnMouseEnter
		#endregion // OnMouseEnter

		#region OnMouseLeave

		/// <summary>
		/// Method that is called when the mouse leaves an item
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			UltraExplorerBar bar = this.ExplorerBar;

			if (bar != null)
			{
				// Cleared only for styles other than HighlightEntireItem, mirroring OnMouseEnter,
				// so leaving the image does not reset hot tracking that the whole item owns.
				if (this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.HighlightEntireItem)
				{
					bar.LastHotTrackItem = null;
				}
			}

			// Now call the base
			base.OnMouseLeave();
			this.ItemUIElement.RefreshItemAreaDisplay();
		}
		#endregion // OnMouseLeave

		#region DrawBackColor
		/// <summary>
		/// Draws the background of the element.
		/// </summary>
		/// <param name="drawParams">Parameters to draw it with</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			// When the item is checked we cannot be looking at the border and image 
			// area backcolors. This is because the image is drawn normally but with 
			// a grey ditherd effect so by resolving the image area background we'll 
			// actually use that color to overlap with the next UIElement.
			//
			if (this.Item.CheckedResolved)
				return;

			// Without hot tracking nothing is painted at all, so an idle image area shows the item
			// background behind it.
			if (false == this.Item.IsHotTracking)
				return;				

			// HighlightEntireItem draws the highlight in the background.
			// HighlightImage calls the base, which uses the backcolors that
			// were set when the ImageArea appearance was resolved.
            // 
			if (this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage)
                base.DrawBackColor(ref drawParams);
        }
        #endregion //DrawBackColor

		#region DrawImageBackground
		/// <summary>
		/// Does not draw a background image for this element.
		/// </summary>
		/// <param name="drawParams">Parameters to draw it with</param>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}
		#endregion //DrawImageBackground

		#region ShouldShadowImage

		internal bool ShouldShadowImage
		{
			get
			{
				if (this.Enabled &&
					this.Item.ExplorerBar.IsViewStyleXP &&
					this.Item.SettingsResolved.HotTrackStyle != ItemHotTrackStyle.NoHighlight &&
					this.Item.IsHotTracking)
				{
					// The XP shadow is shown only for a hot, enabled item that is not drawn
					// pressed, so pressing removes the shadow.
					return !this.ItemUIElement.ShouldDrawPressed;
				}

				return false;
			}
		}
		#endregion //ShouldShadowImage

		#region ItemUIElement

		internal ItemUIElement ItemUIElement
		{
			get	{ return this.parentElement as ItemUIElement; }
		}

		#endregion // ItemUIElement

		#region ShouldHighlight

		internal bool ShouldHighlight
		{
			get
			{
                // Don't show as hot tracking during edit mode/in drag operations.
                //
                if (this.Item.ExplorerBar.IsInEditMode || this.Item.ExplorerBar.isInDragOperation)
                    return false;

                // For ImageArea's, the item-specific hottracking properties
                // always override the bar hottracking properties.
                //
                if (this.Item.SettingsResolved.HotTracking  && this.Item.SettingsResolved.HotTrackStyle == ItemHotTrackStyle.HighlightImage)
				{
					// The mouse test uses the whole item's rect, not the image area's own rect.
					ItemUIElement itemElem = this.parentElement as ItemUIElement;
					return itemElem.IsMouseOver;
				}

				return false;
			}
		}
		#endregion //ShouldHighlight

		#region IsMouseOver
		/// <summary>
		/// Gets a value indicating whether the mouse is 
		/// currently over this item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// This property is a convenient way to determine if 
		/// the mouse is currently over this 
		/// item. Since the person using this control can 
		/// be a very fast mouse user, the idea is that the mouse 
		/// can be on a different item by the time this 
		/// method is called. This allows for polling the 
		/// current status of the mouse.
		/// </p>
		/// </remarks>
		internal bool IsMouseOver
		{
			get
			{
				System.Drawing.Point clientMousepos = this.Control.PointToClient(System.Windows.Forms.Cursor.Position);
				return this.Rect.Contains(clientMousepos);
			}
		}
		#endregion //IsMouseOver

		#region IsMouseDown

		internal bool IsMouseDown
		{
			get	{ return (System.Windows.Forms.Control.MouseButtons & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left;}
		}
		#endregion // IsMouseDown

		#region InitializeImageUIElement
		private void InitializeImageUIElement(ImageUIElement imageElement, ref AppearanceData appData)
		{
			System.Drawing.Rectangle insideBorders = this.RectInsideBorders;
			
			Padding imagePadding;
			if (this.Item.IsDisplayingLargeImages)
				imagePadding = this.Item.ExplorerBar.Metrics.Item.ImagePaddingLarge;
			else
				imagePadding = this.Item.ImagePaddingSmall;

			// Image will be centered in the ImageArea.
			//
			System.Drawing.Size imageSize = this.Item.ImageSize;
			int imageWidth = imageSize.Width;
			int imageHeight = imageSize.Height;


			
			// Assign absolute transparent color
			//
			System.Drawing.Color color = this.Item.ExplorerBar.ImageTransparentColor;
			UltraExplorerBarUtility.ApplyTransparentColor(imageElement, color);

			// The image is scaled only when its current rect differs from the item's image size.
			if (imageElement.ImageRect.Size == this.Item.ImageSize)
				imageElement.Scaled = false;
			else
				imageElement.Scaled = true;

			imageElement.Enabled = this.Item.SettingsResolved.Enabled;
			imageElement.Shadowed = this.ShouldShadowImage;

			imageElement.ReserveShadowSpace = this.Item.ExplorerBar.IsViewStyleXP;

			// Office 2000 drawing causes a 1 pixel offset when pressed.
			int offset = (this.Item.ExplorerBar.IsViewStyleOffice2000 && this.ItemUIElement.ShouldDrawPressed) ? 1 : 0;

			System.Drawing.Size imageLocation = new System.Drawing.Size(this.Rect.Width / 2 - imageWidth / 2, this.Rect.Height / 2 - imageHeight / 2);

			// XP style adds 2 pixels of width and height for the shadow, so a 16x16 image takes
			// 18x18 with its centred position unchanged.
			int shadowWidth = (imageElement.ReserveShadowSpace) ? 2 : 0;

			imageElement.Rect = new System.Drawing.Rectangle(this.Rect.Left + imageLocation.Width + offset,
											  this.Rect.Top + imageLocation.Height + offset,
											  imageWidth + shadowWidth,
											  imageHeight + shadowWidth);
		}

		#endregion // InitializeImageUIElement

		#region GetImageUIElement
		private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, System.Drawing.Image image)
		{
			// With no image there is no image element, and PositionChildElements leaves the area
			// empty.
			if (null == image)
				return null;

			UIElement element = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true);
			ImageUIElement imgElement = element as ImageUIElement;
			if (null == element)
				imgElement = new ImageUIElement(this, image);
			else
			{
				// A reused element gets the new image and has its enabled state and colour maps
				// reset, so settings from an earlier layout do not carry over.
				imgElement.Image = image;
				imgElement.Enabled = true;
				imgElement.ColorMaps = null;
			}

			return imgElement;
		}

		#endregion //GetImageUIElement
	} // end class ItemImageAreaUIElement
}
