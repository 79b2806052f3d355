namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinTree;
    using Infragistics.Shared;
    using Infragistics.Win.Layout;
    using System.Windows.Forms;
    
    
    /// <summary>
    /// A non visible selectable element that represents the selectable area of a node
    /// </summary>
	public class NodeSelectableAreaUIElement : UIElement
    {
        /// <summary>
        /// Set by the owner when this element is hosted in a node tooltip; while true the element
        /// draws as if hovered and lays out its text even outside the parent's rectangle.
        /// </summary>
        private bool isToolTipElement;
        
        /// <summary>
		/// Constructor for UIElement.
		/// </summary>
		/// <param name="parent">Returns the intance of Infragistics.Win.UIElement.</param>
		public NodeSelectableAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>
		/// The node is held only as the element's primary context, so the Node property and
		/// GetContext both read it back from there.
		/// </summary>
		internal void InitializeNode( UltraTreeNode node )
		{
			this.PrimaryContext = node;
		}

        /// <summary>
        /// Nodes the Node that the Nodeselectablearea element represents 
        /// </summary>
		public UltraTreeNode Node
		{
			get
			{
				return this.PrimaryContext as UltraTreeNode;
			}
		}

        /// <summary>
        /// Allows access to Infragistics.Win.AppearanceData structure for this element.
        /// </summary>
        /// <param name="appearance">Infragistics.Win.AppearanceData structure for this element.</param>
        /// <param name="requestedProps">Properties to resolve</param>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            // A tooltip copy resolves the node's appearance as if hot tracked, passing the node's
            // own expanded state, so the tip looks like the hovered node.
            if (this.IsToolTipElement)
                this.Node.ResolveAppearance(ref appearance, ref requestedProps, true, false, false, this.Node.Expanded);
            else
			    this.Node.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Allows drawing of the back color of the element.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure defining how the drawing should occur.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
            // The back color is painted only in the Vista display style; other styles leave the
            // background to the text or cell elements.
            UltraTree tree = this.Control as UltraTree;
            if (tree != null && tree.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista)
                base.DrawBackColor(ref drawParams);
        }

		/// <summary>
		/// Allows drawing the image background.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure defining how the drawing should occur.</param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
			if ( this.Node != null && 
				this.Node.DrawImageBackgroundResolved == DefaultableBoolean.True )
                base.DrawImageBackground(ref drawParams);
		}

		/// <summary>
		/// Determines the border style to draw.
		/// </summary>
		public override UIElementBorderStyle BorderStyle 
        {
            get
            {
                UIElementBorderStyle borderStyle = Node.BorderStyleNodeResolved;

                // Default means the node sets no border, so the style follows hover: rounded while
                // hovered or shown as a tooltip when the node asks for rounded borders, otherwise
                // none.
                if (UIElementBorderStyle.Default == borderStyle)
                {
                    bool hovering = this.IsToolTipElement || this.Node.IsHotTracking;

                    if (this.Node.ShouldDrawRoundedBorders(hovering))
                        return UIElementBorderStyle.Rounded1;

                    return UIElementBorderStyle.None;
                }

                return borderStyle;
            }
		}

		/// <summary>
		/// Allows positioning of child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// With element regeneration optimized the existing child elements are kept as they are
			// and nothing is laid out again; an element with no children yet still gets them.
			if (this.Control is UltraTree &&
				((UltraTree)(this.Control)).OptimizeElementRegeneration &&
				this.ChildElements.Count > 0 )
				return;


            UltraTreeNode node = this.Node;
            System.Drawing.Rectangle	rectInsideBorders = this.RectInsideBorders;
			// The old children are kept aside so image, text and editor elements can be pulled out
			// and reused instead of being recreated on every layout.
			UIElementsCollection		oldElements = this.ChildElements;

            // null this out since we can't get at the set up the child element changes
            // will be automatically reflected when we call ensureChildElements
            childElementsCollection = null;

			// If the node is displaying the columnset, delegate the task of positioning the
			// child elements to column set GridBagLayoutManager.
			//
			if ( node.ShowColumnsResolved )
			{
				// Column-set nodes are laid out entirely by the grid bag manager, so none of the
				// image and text layout below runs for them.
				this.PositionLayoutElements( oldElements );
				return;
			}
			
			ImageUIElement			imageElem = null;

			Rectangle rectTextArea = rectInsideBorders;

            Size     imageSize      = node.ImageSizeResolved;

            // The text starts past the resolved image slot plus a 3 pixel gap even when the node
            // has no image, so text lines up across nodes; a 16 wide image puts text 19 pixels in.
            if (imageSize.Width > 0)
                rectTextArea.X += (imageSize.Width + 3);

			if ( node.HasImage )
			{
				Image	 image			= node.Image;

				imageElem = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true );

				if ( imageElem == null )
					imageElem = new ImageUIElement( this, image );
				else
					imageElem.Image = image;

				// Get the transparent color info
				if ( node.Control != null )
				{
					Color imageTransparentColor = node.Control.ImageTransparentColorResolved;

					UltraTree.ApplyTransparentColor( imageElem, imageTransparentColor );
				}

				imageElem.Scaled = true;
				

				// Get the rect for the image and set its size
				//
				Rectangle rectImage		= rectInsideBorders;
				
				rectImage.Width			= imageSize.Width;
				rectImage.Height		= imageSize.Height;

				rectInsideBorders.X		+= ( rectImage.Width + 3 );

				// position image element vertically
				//
				// get alignemnt from appearance
				//
				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

                this.InitAppearance(ref appearance, ref requestedProps);

				VAlign imageVAlign = appearance.ImageVAlign;

				if ( imageVAlign == VAlign.Default 
					|| imageVAlign == VAlign.Middle )
				{
					// Middle or default alignment centers the image; a 20 high area and a 16 high
					// image give a 2 pixel offset.
					rectImage.Y += (rectInsideBorders.Height - rectImage.Height) / 2;
				}
				else if ( imageVAlign == VAlign.Bottom )
				{
					rectImage.Y = rectInsideBorders.Bottom - rectImage.Height;
				}
				
				imageElem.Rect = rectImage;
				this.ChildElements.Add( imageElem );
			}

			// Add elements for each custom image - these go to the LEFT of the
			// main Image
			int	imageCount = node.HasLeftImages ? node.LeftImages.Count : 0;

            
            // Left images go after the main image; the text start is then moved past all of them,
            // for example 2 images 16 wide with padding 2 shift it by 36.
            if ( node.Control != null && imageCount > 0 )
			{
				int			imagePadding	= node.Control.ImagePadding;
				Rectangle	rect			= rectInsideBorders;

				rect.Width					= node.Control.LeftImagesSize.Width;
				rect.Height					= node.Control.LeftImagesSize.Height;

				VAlign		alignment	= node.LeftImagesAlignment;

				// position image element vertically
				//
				if ( alignment == VAlign.Default 
					|| alignment == VAlign.Middle )
				{
					rect.Y += ( rectInsideBorders.Height - rect.Height ) / 2;
				}
				else if ( alignment == VAlign.Bottom )
				{
					rect.Y = ( rectInsideBorders.Bottom - rect.Height );
				}

				foreach ( object imageObj in node.LeftImages )
				{
					Image image = this.GetImage( imageObj );

					// Each image takes any leftover image element from the old children, so reuse
					// does not depend on image order.
					imageElem = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true );

					if ( imageElem == null )
						imageElem = new ImageUIElement( this, image );
					else
						imageElem.Image = image;

					// Get the transparent color info
					if ( node.Control != null )
					{
						Color imageTransparentColor = node.Control.ImageTransparentColorResolved;

						UltraTree.ApplyTransparentColor( imageElem, imageTransparentColor );
					}

					imageElem.Scaled		= true;
					imageElem.Rect			= rect;

					rect.X += rect.Width + imagePadding;

					this.ChildElements.Add( imageElem ); 
				}

				rectInsideBorders.X = rectInsideBorders.X + ( rect.Width + imagePadding ) * imageCount;
				rectTextArea.X = rectInsideBorders.X;
			}

			// Text and editor are only built when the area is at least partly inside the parent,
			// which skips work for nodes scrolled out of view; tooltip elements are always built.
			if ( rectInsideBorders.IntersectsWith(this.Parent.Rect) || this.IsToolTipElement )
			{
				bool multiline = node.MultilineResolved;
				UIElement clientAreaElement = this.GetAncestor( typeof(NodeClientAreaUIElement) );

				if ( clientAreaElement != null && ! multiline )
				{
					// Single-line text is clipped to the client area's right edge, while multiline
					// text keeps its full measured width.
					int availableWidth = clientAreaElement.RectInsideBorders.Right - rectTextArea.Left;
					rectTextArea.Width = Math.Min( node.TextWidth, availableWidth );
				}
				else
				{
					rectTextArea.Width = node.TextWidth;
				}

				rectInsideBorders.X += ( rectTextArea.Width + 3 );

				// check to see if we have an editor mountedz
				EmbeddableEditorBase editor = node.EditorResolved;

				if (null == editor)
				{
					NodeTextUIElement elem = (NodeTextUIElement)UIElement.ExtractExistingElement( oldElements, typeof(NodeTextUIElement), true );
					
					if ( null == elem )
						elem = new NodeTextUIElement( this, node.Text );

					elem.Rect = rectTextArea;
					node.TextRectangle = rectTextArea;

                    NodeTextUIElement textElem = elem;
					// While editing, the text element shows nothing so the old text does not show
					// through the edit.
					textElem.Text = ( ! node.IsEditing ) ? node.Text : string.Empty;

					// just do left alignment for now
					//
                    elem.TextHAlign = HAlign.Left;
					elem.TextVAlign = VAlign.Middle;

					elem.MultiLine = multiline;
					elem.WrapText = multiline;

					this.ChildElements.Add( elem );
				}
				else // we need to create the editor if it's not yet created or just fetch it if already created
				{
					bool isEditing = node.IsEditing;
					bool showEditorButtons = node.ShowEditorButtonsNow;

					EmbeddableUIElementBase elem = (EmbeddableUIElementBase)UIElement.ExtractExistingElement( oldElements, editor.GetEmbeddableElementType(), true );

					elem = editor.GetEmbeddableElement( this, (EmbeddableEditorOwnerBase)node.Control.EditorOwner, node, showEditorButtons, showEditorButtons, isEditing, elem );

					// An editor being used is kept inside the client area; clientAreaElement is
					// expected to be found at this point.
					if ( isEditing )
						rectTextArea.Intersect( clientAreaElement.RectInsideBorders );

					if ( isEditing && ! multiline )
					{
						// adjust rect for non multiline nodes
						//
                        Size editorSize = editor.GetSize(elem.Owner,
                            elem.OwnerContext, false, true, true);
						
						int height = editorSize.Height;
						int top = rectTextArea.Top;

						// A single-line editor is centered vertically in the text area and given
						// the editor's own height; an area 30 high with a 20 high editor starts 5
						// pixels lower.
						if ( rectTextArea.Height > height )
							top += rectTextArea.Height / 2 - height / 2;

						rectTextArea = new Rectangle( new Point( rectTextArea.Left, top ), new Size( rectTextArea.Width, editorSize.Height ) );
					}

					// set rect
					//
					elem.Rect = rectTextArea;

					this.ChildElements.Add( (UIElement)elem );
				}
			}

			// Add elements for each custom image - these go to the RIGHT of the
			// main Image
			if ( node.Control != null && ! node.IsEditing && node.HasRightImages )
			{
				int imagePadding = node.Control.ImagePadding;

				Rectangle rect	= rectInsideBorders;

				rect.X			= rectTextArea.X + rectTextArea.Width + imagePadding;

				rect.Width		= node.Control.RightImagesSize.Width;
				rect.Height		= node.Control.RightImagesSize.Height;

				VAlign alignment = node.RightImagesAlignment;

				// position image element vertically
				//
				if ( alignment == VAlign.Default 
					|| alignment == VAlign.Middle )
				{
					rect.Y += (rectInsideBorders.Height - rect.Height) / 2;
				}
				else if ( alignment == VAlign.Bottom )
				{
					rect.Y = rectInsideBorders.Bottom - rect.Height;
				}

				
				foreach ( object imageObj in node.RightImages )
				{
					Image image = this.GetImage( imageObj );

					imageElem = (ImageUIElement)UIElement.ExtractExistingElement( oldElements, typeof(ImageUIElement), true );

					if ( imageElem == null )
						imageElem = new ImageUIElement( this, image );
					else
						imageElem.Image = image;


					// Get the transparent color info
					if ( node.Control != null )
					{
						Color imageTransparentColor = node.Control.ImageTransparentColorResolved;

						UltraTree.ApplyTransparentColor( imageElem, imageTransparentColor );
					}

					imageElem.Scaled = true;

					imageElem.Rect			= rect;

					rect.X += rect.Width + imagePadding;
					
					this.ChildElements.Add( imageElem ); 			
				}
			}
		}

        private void PositionLayoutElements(UIElementsCollection oldElements)
        {
            ColumnSetLayoutManager layoutManager = this.Node.DisplayColumnSetResolved.LayoutManager;
            GridBagLayoutManager gbLayoutManager = layoutManager.NodeLayoutManager;

            Rectangle rectInsideBorders = this.RectInsideBorders;

            Rectangle containerRect = new Rectangle(
                new Point(rectInsideBorders.Left, rectInsideBorders.Top),
                layoutManager.PreferredNodeSize);

            // The container is given the old children so the layout manager can reuse cell
            // elements.
            NodeLayoutContainer container = new NodeLayoutContainer(this, containerRect, oldElements);

            gbLayoutManager.LayoutContainer(container, null);
        }

		/// <summary>
		/// Retrieves an image from the treeview's imagelist.
		/// </summary>
		/// <param name="image">Either an image, ImageIndex or Key.</param>
		public Image GetImage( object image )
		{
			if ( null == image )
				return null;

			Image img = image as Image;

			if ( null != img )
				return img;

			ImageList il = ((UltraTree)this.Control).ImageList;

			if ( null != il )
			{
				// A string is used as an image list key; anything else is tried as an index, and a
				// failed cast or bad index is swallowed and yields null.
				if ( image is string && il.Images.ContainsKey( (string)image ) )
					return il.Images[(string)image];

				try
				{
					img = il.Images[ (int)image ];
				}
				catch {}
			}

			return img;
		}

		/// <summary>
		/// Makes the node the hot tracking node when the mouse enters the element.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			base.OnMouseEnter();

			if ( this.Node.HotTrackingResolved && this.Node.Control != null )
			{
				UltraTree tree = this.Control as UltraTree;

				// Hot tracking is not changed during a drag so the hover highlight does not move
				// with the drag.
				if ( tree != null && ! tree.dragInProgress )
					this.Node.Control.HotTrackingNode = this.Node;
			}
		}

		/// <summary>
		/// Clears the hot tracking node when the mouse leaves the element.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			base.OnMouseLeave();

			if ( this.Node.HotTrackingResolved && this.Node.Control != null )
				this.Node.Control.HotTrackingNode = null;
		}

		internal static object InternalExtractExistingElement( UIElementsCollection oldElements, System.Type type, bool remove )
		{
			return UIElement.ExtractExistingElement( oldElements, type, remove );
		}

        /// <summary>
        /// Returns true if the focus rectangle should be drawn for the element
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                UltraTree tree = this.Control as UltraTree;
                
                if (!tree.DrawsFocusRectResolved)
                    return false;

                // While a cell is active the cell draws the focus, so the node does not draw it as
                // well.
                if ( tree.HasActiveCell )
                    return false;

                if( tree != null && !tree.IsViewStyleStandard )
                {
                    return this.Node.IsActive;
                }
                else
                {
                    return false;
                }
            }
        }
		/// <summary>
		/// DrawFocus function: calls DrawFocusRectangle to draw inside the element's rectangle
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure.</param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
            if (!this.DrawsFocusRect)
                return;

            UltraTree tree = this.Control as UltraTree;
            
			// In the Multi-column layout, drawing the focus rect in these areas is wrong. We
			// don't want to draw things twice.
			//
            ViewStyle viewStyle = tree.ViewStyleResolved;
            // In column layouts the focus rectangle is fitted to the first cell element so it
            // lines up with the cell borders instead of being drawn twice.
            switch ( viewStyle )
            {
                case ViewStyle.Grid:
                case ViewStyle.OutlookExpress:
                case ViewStyle.FreeForm:
            
                    UltraTreeNode node = this.Node;
                    if (null != node && node.ShowColumnsResolved)
                    {
                        // For the grid mode we will call the inner element's focus rect to avoid
                        // drawing twice and wrongly...
                        //
                        UltraTreeNodeCellUIElement elem = this.GetDescendant(typeof(UltraTreeNodeCellUIElement)) as UltraTreeNodeCellUIElement;

                        if (null != elem)
                        {
                            UIElementBorderStyle borderStyle = elem.BorderStyle;
                            Border3DSide borderSides = elem.BorderSides;
                            Rectangle r = this.Rect;

                            // if our border style is none then we need to shrink a little bit
							if (UIElementBorderStyle.None == borderStyle)
								r.Height -= 1;
							else
								r.Inflate(-1,-1);

                            // there is a slight mismatch between the node and cell element because
                            // of the extra border pixel we add for the border style - adjust it so
                            // the focus rect is a little different
                            //
							if (UIElementBorderStyle.None != borderStyle &&	(Border3DSide.Top & borderSides) == 0)
							{
								// A cell bordered but without a top side sits one pixel lower, so
								// the rectangle is extended up one pixel to match.
								r.Y -= 1;
								r.Height += 1;
							}
                        
                            drawParams.DrawFocusRectangle( r );

                            return;
                        }
                    }
                    break;
            }

            // Most UltraTreeViewStyle modes use the base implimentation of this call.
            base.DrawFocus(ref drawParams);
		}

		/// <summary>
		/// Override of GetContext to support the retrieval of UltraTreeNode contexts.
		/// </summary>
		public override object GetContext( System.Type type, bool checkParentElementContexts )
		{
			if ( type != null && ( type == typeof( UltraTreeNode ) || type.IsSubclassOf( typeof( UltraTreeNode ) ) ) )
				return this.Node;

			if ( type != null && ( type == typeof( UltraTreeColumnSet ) || type.IsSubclassOf( typeof( UltraTreeColumnSet ) ) ) )
			{
				UltraTreeNode	node	= this.Node;
				UltraTree		tree	= this.Control as UltraTree;

				// The column set is given as context only in non-standard view styles; standard
				// view falls through to the base lookup.
				if ( ! tree.IsViewStyleStandard )
					return node.DisplayColumnSetResolved;
			}

			return base.GetContext( type, checkParentElementContexts );
		}

        /// <summary>
        /// Overridden. Indicates whether the element should clips its drawing to its current size
        /// </summary>
        protected override bool ClipSelf 
        { 
            get 
            {
                bool isEntered = this.IsToolTipElement ? true : this.Node.IsHotTracking;

                // Rounded borders need clipping to their rounded region so corners outside the
                // curve are not painted.
                if (this.Node.ShouldDrawRoundedBorders(isEntered))
                    return true;

                return base.ClipSelf; 
            } 
        }

        ///<summary>
        ///Overriden. Allows you to customize the clip region for the element.
        ///</summary> 
        public override Region Region 
        { 
            get 
            {
                bool isEntered = this.IsToolTipElement ? true : this.Node.IsHotTracking;

                if (this.Node.ShouldDrawRoundedBorders(isEntered))
                    return Infragistics.Win.DrawUtility.CreateBorderRegion(this.Rect,this.BorderStyle); 

                return base.Region;
            } 
        }

        internal bool IsToolTipElement
        {
            get
            {
                return this.isToolTipElement;
            }
            set
            {
                this.isToolTipElement = value;
            }
        }
    }
}
