using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinStatusBar
{
    /// <summary>
    /// An element that represents the outer border part of the <see cref="UltraStatusBar"/> control.
    /// </summary>
    public class UltraStatusBarUIElement : ControlUIElementBase
    {
        #region Private Vars

        /// <summary>
        /// Child elements are created on demand and reused across layouts until they are disposed.
        /// </summary>
        private ImageAndTextUIElement				imageAndtextElement;
        private SizeGripUIElement					sizeGripElement;

		// When the rounded form display style is selected for resizable form, we're drawing the borders of the form
		// in this elements colors. Since we are drawing the border using the element, this element is responsible for
		// resizing the form. So we need to add UIElement for each border.
		//
		private UltraStatusBarBorderAreaResizeUIElement[] borderResizeElements;

        #endregion //Private Vars

		#region CTor

		/// <summary>
		/// Initializes a new UltraStatusBarUIElement
		/// </summary>
		/// <param name="owner">The control that owns this element</param>
        public UltraStatusBarUIElement( UltraStatusBar owner ) : base( owner, owner )
        {
		}
		#endregion
		
		#region Properties

			#region StatusBar
		/// <summary>
		/// The Status Bar owner control
		/// </summary>
		public UltraStatusBar UltraStatusBar{ get { return this.Control as UltraStatusBar; } }

			#endregion //StatusBar
			#region BorderSides
        /// <summary>
		/// Gets or sets the sides of the element's rect on which borders will be drawn
		///
		/// <seealso cref="System.Windows.Forms.Border3DSide"/>
		/// </summary>
        public override Border3DSide BorderSides
        {
            get
            {
                Border3DSide sides = base.BorderSides;

                // on a rounded form docked at the bottom only the top border is kept
				if ( this.StatusBar.IsFormRounded && this.StatusBar.Dock == DockStyle.Bottom )
                    sides &= Border3DSide.Top;
                    
                return sides;
            }
            set
            {
                base.BorderSides = value;
            }
        }
			#endregion //BorderSides
			#region BorderStyle
        /// <summary>
		/// Gets or sets the border style to use for the element's borders
		///
		/// <seealso cref="UIElementBorderStyle"/>
		/// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.UltraStatusBar.BorderStyleResolved;
            }
        }

			#endregion //BorderStyle
			#region SizeGripElement

		/// <summary>
		/// Returns the element that represents the 'grip' control. Created on demand
		/// </summary>
        private SizeGripUIElement SizeGripElement
        {
            get
            {
				// A disposed grip is replaced, because a disposed element can't be put back into
				// the tree.
				if (this.sizeGripElement == null || this.sizeGripElement.Disposed )
					this.sizeGripElement = new SizeGripUIElement( this );

                return this.sizeGripElement;
            }
        }
        #endregion //SizeGripElement
        #region ImageAndTextElement

        /// <summary>
        /// Returns the element that represents image and text section of the control. Created on demand.
        /// </summary>
        private ImageAndTextUIElement ImageAndTextElement
        {
            get
            {
                if (this.imageAndtextElement == null || this.imageAndtextElement.Disposed)
                    this.imageAndtextElement = new ImageAndTextUIElement(this.UltraStatusBar, this);
                else
                    this.imageAndtextElement.InitProvider(this.UltraStatusBar);

                return this.imageAndtextElement;
            }
        }

        #endregion  // ImageAndTextElement

		#region StatusBar

		/// <summary>
		/// Gets the related <see cref="UltraStatusBar"/> control.
		/// </summary>
		internal UltraStatusBar StatusBar
		{
			get { return this.Control as UltraStatusBar; }
		}

		#endregion // StatusBar Property
		
		#region UIRole

		/// <summary>
		/// Returns the role for this element.
		/// </summary>
		public override UIRole UIRole
		{
			get	{ return StyleUtils.GetRole( this.UltraStatusBar, StyleUtils.Role.StatusBar ); }
		}

		#endregion //UIRole
		#endregion
		
		#region Methods

		#region GetNonClientHitTestCode

		/// <summary>
		/// Returns the non-client hit test code.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetNonClientHitTestCode( Point point )
		{
			// The grip answers as the bottom right sizing border, so Windows resizes the form from
			// it.
			if ( this.SizeGripElement.Contains( point ) )
				return NativeWindowMethods.HTBOTTOMRIGHT;

			return NativeWindowMethods.HTCLIENT;
		}
		
		#endregion //GetNonClientHitTestCode
		
		#region InitAppearance

		/// <summary>
		/// Initializes appearance for the element
		/// </summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			UltraStatusBar statusBar = this.UltraStatusBar;

			// Appearance is not resolved while the control is disposing.
			if ( null != statusBar && !statusBar.Disposing )
				statusBar.ResolveAppearance( ref appearance, ref requestedProps );
          
            base.InitAppearance( ref appearance, ref requestedProps );
		}
		
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Causes all the child elements to position themselves appropriately within the element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// forces a regeneration of the childelements on the next 
			// access to ChildElements cause we can't modify the
			// collection.
			//
            UIElementsCollection oldElements = this.ChildElements;
            // Clearing the collection makes ChildElements build a new one; oldElements keeps the
            // previous children so panels and splitters can be reused.
            childElementsCollection = null;


			// get the rect inside borders
			Rectangle rect = this.RectInsideBorders;

			UltraStatusBar statusBar = this.UltraStatusBar;

			// We have to adjust the rect to account for the form rounded borders.
			// 
			int formBorderWidth = 4;
			if ( null != statusBar.ToolbarsManager )
				formBorderWidth = statusBar.ToolbarsManager.RoundedFormBorderWidth;
			
			if ( statusBar.IsFormRounded )
			{
				rect.X += formBorderWidth;
				// Left and right borders are both removed, but only the bottom one, since the bar
				// sits at the form's bottom edge.
				rect.Width -= 2 * formBorderWidth;
				rect.Height -= formBorderWidth;
			}

			// Check whether the grip is visible
			if ( statusBar.SizeGripVisibleResolved == DefaultableBoolean.True )
			{
				int gripWidth = 16;
				// The grip is 16 pixels square, shrunk to fit the smaller side of the rect. For a
				// 10 pixel tall bar it becomes 10x10.
				gripWidth = System.Math.Min(gripWidth, System.Math.Min(rect.Height, rect.Width));
				
				// The +2 pushes the grip 2 pixels past the inner rect toward the corner.
				Rectangle gripRect = new Rectangle( rect.Right - gripWidth + 2, rect.Bottom - gripWidth + 2, gripWidth, gripWidth );

                this.SizeGripElement.Rect = gripRect;

				// Need to add the size grip element to the child element collection.
				//
                this.ChildElements.Add( this.SizeGripElement );

				// adjust our source rect
				rect.Width = this.SizeGripElement.Rect.Left - rect.X;

				// Just to be safe, if the width is 0 then get out
				//
				if ( rect.Width <= 0 )
					return;
			}

			// Further restrict the width to take into account the border on the right which is outside the client area.
			// 
			if ( statusBar.IsFormRounded ) 
				rect.Width -= 2;

			// When the rounded form display style is selected, the form is resized through additional
			// UIElements placed on the borders and in the corners.
			// 
			if ( statusBar.IsFormRounded  && ! NativeWindowMethods.IsDWMCompositionEnabled )
			{
				Rectangle statBarRect = this.Rect;
				Rectangle borderRect = new Rectangle( );

				// Bottom area
				borderRect.X = statBarRect.Left;
                
				// Uses Height rather than Bottom, which assumes the element's Top is 0.
				borderRect.Y = statBarRect.Height - formBorderWidth;
				borderRect.Height = formBorderWidth;
				borderRect.Width = statBarRect.Right - borderRect.Left;

				// Edges too small to be useful are skipped; the corners are always set.
				if ( borderRect.Width > 1 )
					this.InitBorderElement( 0, NativeWindowMethods.HTBOTTOM, borderRect );

				// Left area
				borderRect.X = statBarRect.Left;
				borderRect.Y = statBarRect.Top;
				borderRect.Height = statBarRect.Height - formBorderWidth;
				borderRect.Width = formBorderWidth;

				if ( borderRect.Height > 1 )
					this.InitBorderElement( 1, NativeWindowMethods.HTLEFT, borderRect );

				// Right area
				borderRect.X = statBarRect.Right - formBorderWidth;
				borderRect.Y = statBarRect.Top;
				borderRect.Width = formBorderWidth;
				borderRect.Height = statBarRect.Height - formBorderWidth;

				if ( borderRect.Height > 1 )
					this.InitBorderElement( 2, NativeWindowMethods.HTRIGHT, borderRect );

				// Bottom right corner
				borderRect.X = statBarRect.Right - formBorderWidth;
				borderRect.Y = statBarRect.Bottom - formBorderWidth;
				borderRect.Height = formBorderWidth;
				borderRect.Width = formBorderWidth;

                this.InitBorderElement( 3, NativeWindowMethods.HTBOTTOMRIGHT, borderRect );

				// Bottom left corner
				borderRect.X = statBarRect.Left;
				borderRect.Y = statBarRect.Bottom - formBorderWidth;
				borderRect.Height = formBorderWidth;
				borderRect.Width = formBorderWidth;

                this.InitBorderElement( 4, NativeWindowMethods.HTBOTTOMLEFT, borderRect );
			}

			// just to provide a little buffer between the borders and the 
			// panel 
			rect -= this.UltraStatusBar.Padding;

			// For Office2003 style, decrement the height and move in from left edge by 1 pixel. This is 
			// to support the top border.
			//
			if ( this.UltraStatusBar.ViewStyleResolved == ViewStyle.Office2003 )
			{
				rect.Height -= 1;
				rect.X += 1;
			}

			// If panels are not visible display the text.
			if ( ! statusBar.PanelsVisibleResolved ) 
			{
				// If the panels are not visible, hide all of them 
				// (otherwise we will have panel with custom controls 
				// around that don't hide).
				foreach (UltraStatusPanel statuspanel in statusBar.Panels)
					statuspanel.SetCustomControlVisibility(false);

                // Set it here to avoid unnecessary creation of a color map.
                this.ImageAndTextElement.ImageElement.ColorMaps = this.UltraStatusBar.GetTransparentColorMap(null);
                
                // Create the element
                this.ImageAndTextElement.Rect = rect;

                // Set it up
                this.ChildElements.Add( this.ImageAndTextElement );
			} 
			else
			{
				// At this point we know the panels are visible, if thre are 
				// no panels then get out
				//
				UltraStatusBar ultraStatusBar = statusBar;

				UltraStatusPanelsCollection ultraStatusPanelCollection = ultraStatusBar.Panels;
				// A missing, disposed or empty panel collection leaves only the grip and text-free
				// bar.
				if ( null == ultraStatusPanelCollection || ultraStatusPanelCollection.Disposed || ultraStatusPanelCollection.Count == 0 )
					return;

				// Create place holders for variables we'll need in the
				// loops below
				//
				UltraStatusPanel ultraStatusPanel = null;			

				// Calculate the remaining width and the total remaining after
				// all panels. We'll start off by assuming that the remaining
				// area is all we have to work with. We'll subtract panel sizes from
				// these in several cases
				//
				int remainingWidthAfterSpringPanels = rect.Width;
				// Both totals subtract each panel's minimum need plus one spacing per visible
				// panel. Spring panels count at MinWidth, so the result is the space left over for
				// springs to grow.
				int remainingWidth = rect.Width;

				// Keep track of size needs for all spring panels - we'll use this
				// to determine scale sizes later on
				//
				int totalMinSpringPanelWidth = 0;

				// Keep track of how many total spring panel there are so that
				// we can divide the remaining up between them later
				//
				int totalSpringPanels = 0;

				// While we are iterating over the panels we'll need knowledge of
				// all panels so that we can determine interpanel spacing, etc so
				// we will also need to keep track of which iteration of the for loop
				// we are on
				//
				int ultraStatusPanelIndex			= -1;

				// Interpanel spacing specified by user
				//
				int interPanelSpacing				= ultraStatusBar.InterPanelSpacing;

				// Iterate thru the panels to find out how can be sized and to total
				// up all available space in the rect area and distract from this
				// available space the space needed for fixed or automatically sized panels
				//
				for ( int i = 0; i < ultraStatusPanelCollection.Count; i++ )
				{
					ultraStatusPanel = ultraStatusBar.Panels[i];
					ultraStatusPanelIndex = i;
            
					if ( ultraStatusPanel.Visible && !ultraStatusPanel.Disposed )
					{
						// Does this panel have a flexible size?
						//
						switch ( ultraStatusPanel.SizingMode )
						{
							case PanelSizingMode.Automatic:								
							{
								remainingWidthAfterSpringPanels   -= ultraStatusPanel.AutoSizeWidth;
								remainingWidth -= ultraStatusPanel.AutoSizeWidth;
					
								break;
							}						
							case PanelSizingMode.Spring:
							{
								remainingWidthAfterSpringPanels	  -= ultraStatusPanel.MinWidth;
								remainingWidth -= ultraStatusPanel.MinWidth;
					
								totalSpringPanels++;
								totalMinSpringPanelWidth += ultraStatusPanel.MinWidth;

								break;
							}						
							case PanelSizingMode.Fixed:									
							case PanelSizingMode.Adjustable:							
							{
								remainingWidthAfterSpringPanels   -= ultraStatusPanel.Width;
								remainingWidth -= ultraStatusPanel.Width;
								break;
							}						
						}

						remainingWidthAfterSpringPanels -= interPanelSpacing;
						remainingWidth -= interPanelSpacing;

						// If we drop below 0 we don't ahve to keep track anymore
						//
						if ( remainingWidthAfterSpringPanels <= 0 )
							break;
				
					}

				}

				// If the index is at the end then don't add the interpanel
				// spacing
				//
				if ( ultraStatusPanelIndex == ultraStatusPanelCollection.Count - 1 )
				{
					remainingWidthAfterSpringPanels += interPanelSpacing;
					remainingWidth += interPanelSpacing;
				}

				// See if we drop below zero
				//
				if ( remainingWidthAfterSpringPanels <= 0 )
				{
					// Start all over, but don't allot extra space
					//
					for ( int i = 0; i < ultraStatusPanelCollection.Count; i++ )
					{
						ultraStatusPanel = ultraStatusBar.Panels[i];

						// Panels are added only while width remains; the rest keep their custom
						// controls hidden.
						if ( rect.Width > 0 && ultraStatusPanel.Visible && !ultraStatusPanel.Disposed )
						{
							int panelWidth = 0;
						
							switch ( ultraStatusPanel.SizingMode )
							{
								case PanelSizingMode.Automatic:								
								{
									panelWidth = ultraStatusPanel.AutoSizeWidth;
									break;
								}						
								case PanelSizingMode.Spring:
								{
									panelWidth = ultraStatusPanel.MinWidth;
									break;
								}						
								case PanelSizingMode.Fixed:									
								case PanelSizingMode.Adjustable:							
								{
									panelWidth = ultraStatusPanel.Width;
									break;
								}						
							}

							// Get all the pieces on now... the panel, and splitter
							// (if needed)
							//
							this.AddPanelHelper( ultraStatusPanel, oldElements, ref rect, panelWidth );
							this.AddPanelSplitterHelper( ultraStatusPanel, oldElements, ref rect, interPanelSpacing );

							ultraStatusPanel.SetCustomControlVisibility(true);
						}
						else
						{
							// Dont' show the custom control
							//
							ultraStatusPanel.SetCustomControlVisibility(false);
						}
					}
				}
				// See if there is any room left over
				//
				else if ( remainingWidth > 0 )
				{
					// Determine what size to make spring panels based on what
					// room is available and how many ther eare. Available
					// space is equal to remainingWidth - remainingWidthAfterSpringPanels
					// + totalMinSpringPanelWidth
					//
					int availableWidthForSpringPanels = totalMinSpringPanelWidth + remainingWidth;
				
					// The standard spring panel size is simply the available width divided
					// by the number of spring panels
					//
					int springPanelWidth = totalSpringPanels == 0 ? 0 : availableWidthForSpringPanels / totalSpringPanels;
                
					// Start a fresh and grow controls as needed
					//
					int remainingAvailableWidthForSpringPanels = availableWidthForSpringPanels;
					int finalStandardWidthForSpringPanel = springPanelWidth;

					// We should factor out any panels whose minWidth is larger than their
					// fair share of space, across all the springs, or we are going to
					// exhaust the space before we get to that panel.  The remaining spring
					// panels share what is left.
					//
					if ( totalSpringPanels > 0 )
					{
						// A spring whose MinWidth is above the even share keeps its minimum and
						// leaves the pool. The others split what remains: 150 - 90 = 60 for one
						// spring when mins are 90 and 20.
						for ( int i = 0; i < ultraStatusPanelCollection.Count; i++ )
						{
							ultraStatusPanel = ultraStatusBar.Panels[i];

							if ( ( ultraStatusPanel.Visible && !ultraStatusPanel.Disposed )
								&& ultraStatusPanel.SizingMode == PanelSizingMode.Spring
								&& ultraStatusPanel.MinWidth > springPanelWidth )
							{							
								// Account for this larger panel in the calc's moving forward, so that
								// we can get an accurate springPanelWidth when we calculate both standard 
								// and final widths.
								//
								remainingAvailableWidthForSpringPanels -= ultraStatusPanel.MinWidth;
								totalSpringPanels--;
							}						
						}

						if ( totalSpringPanels > 0 )
							finalStandardWidthForSpringPanel  = remainingAvailableWidthForSpringPanels / totalSpringPanels; 
					}

					for ( int i = 0; i < ultraStatusPanelCollection.Count; i++ )
					{
						ultraStatusPanel = ultraStatusBar.Panels[i];

						// If remaining width is less than 0 make the panel not visible.
						//
						if ( rect.Width > 0 && ultraStatusPanel.Visible && !ultraStatusPanel.Disposed )
						{
							int panelWidth = 0;
						
							switch ( ultraStatusPanel.SizingMode )
							{
								case PanelSizingMode.Automatic:								
								{
									panelWidth = ultraStatusPanel.AutoSizeWidth;
									break;
								}						
								case PanelSizingMode.Spring:
								{
									// A panel whose minimum width is larger than the standard
									// spring width just gets its minimum width.
									//
									if ( ultraStatusPanel.MinWidth > springPanelWidth )
									{
										// This width is already taken out of the pool above, so it
										// is not subtracted again here.
										panelWidth = ultraStatusPanel.MinWidth;											
									}
									else
									{
										// if this is the last panel to be expanding, than just use the entire 
										// width remaining, otherwise display will be off.
										//
										if ( totalSpringPanels == 1 )
											panelWidth = remainingAvailableWidthForSpringPanels;
										else
											panelWidth = finalStandardWidthForSpringPanel;

										remainingAvailableWidthForSpringPanels -= panelWidth;
										totalSpringPanels--;									
									}

									break;
								}						
								case PanelSizingMode.Fixed:									
								case PanelSizingMode.Adjustable:							
								{
									panelWidth = ultraStatusPanel.Width;
									break;
								}						
							}

							// Get all the pieces on now... the panel, and splitter
							// (if needed)
							//
							this.AddPanelHelper(ultraStatusPanel, oldElements, ref rect, panelWidth);
							this.AddPanelSplitterHelper(ultraStatusPanel, oldElements, ref rect, interPanelSpacing);

							ultraStatusPanel.SetCustomControlVisibility(true);
						}
						else
						{
							// Dont' show the custom control
							//
							ultraStatusPanel.SetCustomControlVisibility(false);
						}
					}

				}
				// Notice that if there is no room left over we don't have to do anything
				// since we've already given all the panels their needed space
			}

			// Added the border resize elements when form display style is rounded
			// and the container is resizable.
			//
			if ( null != this.borderResizeElements && statusBar.IsFormRounded )
			{
				for ( int i = 0; i < this.borderResizeElements.Length; i++ )
				{
					if ( null != this.borderResizeElements[i] && null != this.childElementsCollection )
						this.childElementsCollection.Add( this.borderResizeElements[i] );
				}
			}
		}

		/// <summary>
		/// Splitters are only added for Adjustable panels with resizing enabled, but the spacing is
		/// used up either way.
		/// </summary>
		private void AddPanelSplitterHelper( UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width )
		{
			// Restrcit the width by the amount of width remaining
			//
			width = Math.Min( width, workRect.Width );

			// Zero or negative width adds nothing and leaves the work rect alone.
			if ( width <= 0 )
				return;

			// Add splitters if the sizing mode allows for it
			//
			if ( ResizeStyle.Disabled != this.UltraStatusBar.ResizeStyle && null != panel && panel.SizingMode == PanelSizingMode.Adjustable )
			{
				// See if we cna reuse an existing splitter element
				//
				PanelSplitterUIElement statuSplitterUIElement = this.ExtractExistingElementWithContext( oldElements, typeof( PanelSplitterUIElement ), panel ) as PanelSplitterUIElement;
				if ( null == statuSplitterUIElement )
					statuSplitterUIElement = new PanelSplitterUIElement( this, panel );
				else
					statuSplitterUIElement.Initialize(panel);
		
				// Position the splitter
				//
				statuSplitterUIElement.Rect = new Rectangle( workRect.X, workRect.Y, width, workRect.Height );

				// Add the splitter to the list of elements
				//
				this.ChildElements.Add( statuSplitterUIElement );
			}
			
			// Adjust the origional rectangle to account for the space used by
			// the splitter
			//
			workRect.Width -= width;
			workRect.X += width;
		}

		/// <summary>
		/// Finds an old element of the exact type for this context object and nulls its slot, so it
		/// can't be matched twice.
		/// </summary>
		private UIElement ExtractExistingElementWithContext( UIElementsCollection oldElements, System.Type elementType, object context )
		{
			if ( null == context )
				return null;

			System.Type contextType = context.GetType();

			for ( int i = 0; i < oldElements.Count; i ++ )
			{
				UIElement element = oldElements[i];

				if ( null != element && element.GetType() == elementType && element.GetContext( contextType ) == context )
				{
					// Remove the element
					//
					oldElements[i] = null;

					return element;
				}
			}

			return null;
		}

		private void AddPanelHelper(UltraStatusPanel panel, UIElementsCollection oldElements, ref Rectangle workRect, int width)
		{
			PanelUIElement statusBarPanelUIElement = this.ExtractExistingElementWithContext( oldElements, typeof( PanelUIElement ), panel ) as PanelUIElement;
			if ( null == statusBarPanelUIElement )
				statusBarPanelUIElement = new PanelUIElement( this, panel );
			else
				// Re-initialize
				statusBarPanelUIElement.Initialize( panel );

			// Restrcit the width by the amount of width remaining
			//
			width = Math.Min( width, workRect.Width );

			// A marquee panel has its text marked dirty when its width changes.
			if ( panel.Style == PanelStyle.Marquee )
			{
				Rectangle oldRect = statusBarPanelUIElement.Rect;
				if ( oldRect.Width != width )
					panel.DirtyText( );
			}

			statusBarPanelUIElement.Rect = new Rectangle( workRect.X, workRect.Y, width, workRect.Height );

			// Show the control
			//
			this.ChildElements.Add( statusBarPanelUIElement );

			workRect.Width -= width;
			workRect.X += width;
		}
		#endregion //PositionChildElements

        #region Overridden Draw Methods

            #region DrawTheme
        
        /// <summary>
        /// Draws the theme for this element.
        /// </summary>
        /// <remarks>
        /// <seealso cref="UIElement.HasThemeRepresentation"/>
        /// <seealso cref="UIElement.DrawThemeBackground"/>
        /// <seealso cref="UIElement.GetTheme"/></remarks>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {

            // Skip this if it's not the standard style.
            //
            if ( null != this.UltraStatusBar && this.UltraStatusBar.ViewStyleResolved != ViewStyle.Standard )
                return false;

            // A transparent back color shows the themed background; otherwise the set color is
            // painted under the gripper pane part.
            if ( drawParams.AppearanceData.GetBackColor( this.Enabled ) == Color.Transparent )
            {
                // status bar's don't tile their backgrounds...
                return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.Background, ref drawParams, this.Rect, drawParams.InvalidRect );
            }

            this.DrawBackColor( ref drawParams );

            return XPThemes.StatusBar.DrawStatusBarItem( ThemedStatusBar.StatusBarItem.GripperPane, ref drawParams, this.Rect, drawParams.InvalidRect );
        }

            #endregion  // DrawTheme

            #region DrawBackColor

        /// <summary>
        /// Draws the BackColor for the element.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // The VisualStudio2005 style uses its own gradient blend.
            //
            if ( null != this.UltraStatusBar && this.UltraStatusBar.ViewStyleResolved == ViewStyle.VisualStudio2005 )
            {
                Blend blend = new Blend();
                // Factor and position arrays must be the same length; here the blend stays flat
                // over the top half, then rises toward the bottom.
                blend.Factors = new float[] { 0f, 0.1f, 0.35f, 1f, 1f };
                blend.Positions = new float[] { 0f, 0.5f, 0.6f, 0.95f, 1f };

                drawParams.DrawBackColor( ref drawParams.AppearanceData, this.RectInsideBorders, drawParams.InvalidRect, this.Enabled, blend );
                return;
            }

            base.DrawBackColor( ref drawParams );
        }
        #endregion  // DrawBackColor

        #endregion  // Overridden Draw Methods

		// Helper intialization method for the border resizing elements.
		// 
		private void InitBorderElement( int index, int hitTestCode, Rectangle rect )
		{
			if ( null == this.borderResizeElements )
				this.borderResizeElements = new UltraStatusBarBorderAreaResizeUIElement[5];

			if ( null == this.borderResizeElements[index] )
				this.borderResizeElements[index] = new UltraStatusBarBorderAreaResizeUIElement( this, this.StatusBar, hitTestCode );

			// Elements are kept across layouts; only the rect changes each pass.
			this.borderResizeElements[index].Rect = rect;
		}

		#endregion //Methods
    }
}
