using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinListView
{
    /// <summary>
    /// This class is used to manage the UltraListView element tree.
    /// </summary>
    public class UltraListViewUIElement : ControlUIElementBase
    {
        #region Member Variables

        /// <summary>
        /// The owning control. Layout metrics, appearance resolution, scrolling, key actions and
        /// focus are all delegated to it.
        /// </summary>
        private UltraListView listView;

        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// The list view is passed as both the control and the owner of the base element.
        /// </summary>
        internal UltraListViewUIElement( UltraListView listView )
            : base( listView, listView )
        {
            this.listView = listView;
        }

        #endregion // Constructors

        #region Base Class Overrides

        /// <summary>
        /// Returns the resolved border style based upon if the control's theme has active borders or not.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get 
            { 
                // When the border is themed, every style other than None reports Solid. In every
                // other case, None included, the control's resolved style is returned.
                UIElementBorderStyle border = this.listView.BorderStyleResolved;

                if ( this.IsBorderThemed && UIElementBorderStyle.None != border )
					return UIElementBorderStyle.Solid;
                else
					return this.listView.BorderStyleResolved;
            }
        }

		private bool IsBorderThemed
		{
			get 
			{ 
				UltraListView grid = this.listView;

				// The border is themed only when the control resolves to using OS themes and a
				// theme is active.
				if ( !grid.UseOsThemesResolved || !XPThemes.IsThemeActive )
					return false;

				// Only ThemedElementAlpha is requested. A flag value of 0 means it was resolved. A
				// resolved value of Transparent turns theming off for the border.
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags requestedProps = AppearancePropFlags.ThemedElementAlpha;
				grid.ResolveClientAreaAppearance( ref appData, ref requestedProps );

				if ( requestedProps == 0 && appData.ThemedElementAlpha == Alpha.Transparent )
					return false;

				return true;
			}
		}


		/// <summary>
        /// Used to draw the UIElement using a visual style renderer.
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            // With no border there is nothing themed to draw, so false is returned before any
            // painting.
            if ( this.BorderStyle == UIElementBorderStyle.None )
				return false;
            
            // The back color and the image background are painted first, so the theme background
            // drawn last goes over them. The theme call's result becomes the return value.
            this.DrawBackColor( ref drawParams );			

            // Draw the ImageBackground appearance.
            this.DrawImageBackground( ref drawParams );

            // The TreeView theme is used since it is similar to the ListView theme.
            return XPThemes.TreeView.DrawBackground( true, ref drawParams, this.Rect, drawParams.InvalidRect );
        }

		/// <summary>
        /// Returns a long that represents the current state of the object.
        /// </summary>
        protected override long CurrentState 
        { 
            get { return (long)this.listView.CurrentState; }
        }

		/// <summary>
		/// Returns a boolean indicating whether the area of our item is completely filled with its child elements.
		/// </summary>
		protected override bool ClipChildren 
		{
			get { return true; }
		}

        #endregion // Base Class Overrides
        #region UIRoles
        /// <summary>
        /// Gets the <see cref="UIRole"/> object that has been explicitly set for this element.
        /// </summary>
        /// <remarks>
        /// <p class="body">Returns <b>null</b> if no UIRole has been explicitly set.</p>
        /// </remarks>
        public override UIRole UIRole
        {
            get
            {
                // Gives null when the control is not an UltraListView or its component role is not
                // an UltraListViewRole.
                UltraListView ctl = this.Control as UltraListView;
                UltraListViewRole role = ctl != null ? ctl.ComponentRole as UltraListViewRole : null;
                return role != null
                            ? role.GetRole(UltraListViewRoleInfo.ToInteger(UltraListViewApplicationStylingRole.ListViewControlArea))
                            : null;
            }
        }

        /// <summary>
        /// Gets a glyph based on the element provided.
        /// </summary>
        protected internal override bool GetGlyphInfo(GlyphType glyphType, out GlyphInfoBase glyphInfo)
        {
            ComponentRole role = this.ComponentRole;
            // Role glyphs are used only when the role resolves style before or after. Glyph types
            // other than CheckBox and RadioButton fall through to the base lookup, and so does a
            // role that supplies no glyph.
            if (role != null &&
                (role.GetResolutionOrderInfo().UseStyleAfter || role.GetResolutionOrderInfo().UseStyleBefore))
            {
                switch (glyphType)
                {
                    case GlyphType.CheckBox:
                        glyphInfo = role.CheckBoxGlyphInfo;
                        break;
                    case GlyphType.RadioButton:
                        glyphInfo = role.RadioButtonGlyphInfo;
                        break;
                    default:
                        glyphInfo = null;
                        break;
                }
                if (null != glyphInfo)
                    return true;
            }
            return base.GetGlyphInfo(glyphType, out glyphInfo);
        }

        #endregion UIRoles
        #region Control Areas
        #region Action Areas

        #region InitAppearance
        /// <summary>
        /// Returns the appearance data for this element.
        /// </summary>
        protected override void InitAppearance( ref AppearanceData appearance,
                                            ref AppearancePropFlags requestedProps )
        {
            // The same client-area resolution that IsBorderThemed uses for the theme alpha.
            this.listView.ResolveClientAreaAppearance( ref appearance, ref requestedProps );
        }
        #endregion InitAppearance

        #region PositionChildElements
        /// <summary>
        /// Performs layout of child elements of this element.
        /// </summary>
        protected override void PositionChildElements()
        {
            // We need to reuse scrollbar elements because otherwise we lose information 
            // about objects that are being hot-tracked (and we have to be displaying the 
            // hottracking). Also if the thumb of the scrollbar is currently being dragged 
            // then we need to hold on to the element.
            //
            UIElementsCollection oldChildElements = this.ChildElements;
            // Only elements pulled out of oldChildElements below are carried into the new layout;
            // the rest are not re-added.
            this.childElementsCollection = null;

			Rectangle insideBorders = this.RectInsideBorders;
			bool showGroups = this.listView.ShowGroupsResolved;
			ControlMetrics metrics = this.listView.Metrics;
			
			// These two flags decide each other's scrollbar length. Each bar shortens by the
			// other's thickness to leave the corner free.
			bool needsHorizScroll = metrics.NeedsScrollbarHorizontal;
			
			bool needsVertScroll = metrics.NeedsScrollbarVertical;

			// Check to see if we are in iconic mode
			//
			bool isViewIconic = this.listView.IsViewIconic;

			// 
			// Create a column header element when in details view
			// 
			int columnHeaderAreaHeight = this.listView.View == UltraListViewStyle.Details ? metrics.ColumnHeaderAreaHeight : 0;
			// A header area exists only in Details view. Its height pushes the item container and
			// the horizontal scrollbar down.
			if (columnHeaderAreaHeight > 0)
			{
                Rectangle columnHeaderAreaRect = insideBorders;
			    columnHeaderAreaRect.Height = columnHeaderAreaHeight;
			    // The width comes from the metrics, not from insideBorders, so the header can be
			    // wider than the visible area and scroll with it.
			    columnHeaderAreaRect.Width = metrics.ColumnHeaderAreaWidth;

                UltraListViewColumnHeaderAreaUIElement columnHeaderAreaElem = null;

                columnHeaderAreaElem = UltraListViewColumnHeaderAreaUIElement.ExtractExistingElement(
                    oldChildElements, typeof( UltraListViewColumnHeaderAreaUIElement ), true ) as UltraListViewColumnHeaderAreaUIElement;

			    if ( null == columnHeaderAreaElem )
                    columnHeaderAreaElem = new UltraListViewColumnHeaderAreaUIElement( this );

				Point scrollPos = this.listView.ScrollManager.ScrollPosition;

				// Example: insideBorders.X 2 and ScrollPosition.X 40 put the header at X -38. The
				// columns then stay aligned with the horizontally scrolled items.
				columnHeaderAreaRect.X -= scrollPos.X;

				// subtract the number of pixels hidden by horizontal scrolling
				// and store the resulting location
				columnHeaderAreaElem.Rect = columnHeaderAreaRect;


				// Add the column header element to the child elements collection
                this.ChildElements.Add( columnHeaderAreaElem );
			}

			int containerWidth;
			Size itemsViewableAreaSize = metrics.ItemViewableAreaSize;				
				
			// Set the item container element's width to the metrics.ItemContainerSize.Width rather
			// than the metrics.ItemViewableAreaSize.Width if the view is neither iconic nor list.
			//
			if ( !isViewIconic && this.listView.View != UltraListViewStyle.List )
			{
				// In views that are neither iconic nor List, the container takes the full content
				// width. That width may exceed the viewable width.
				Size itemContainerSz = metrics.ItemContainerSize;
				containerWidth = itemContainerSz.Width; 
			}
			else
				containerWidth = itemsViewableAreaSize.Width; 

			
			// The height is always the viewable height. With FullRowSelect, a 300-wide container
			// in a 500-wide viewable area grows to 500.
			Size itemContainerSize = new Size( containerWidth, itemsViewableAreaSize.Height );

			// When FullRowSelect is enabled then make the minimum width of the
			// container the viewable area width.
			//
			if ( this.listView.ItemSettingsResolved.FullRowSelect )
				itemContainerSize.Width = Math.Max( itemContainerSize.Width, itemsViewableAreaSize.Width );

			// Make the element for the item container
			//
            if ( showGroups )
			{
				UltraListViewGroupContainerUIElement groupContainerElement = null;

				// Try reusing an element
				//
				groupContainerElement = UltraListViewItemContainerUIElement.ExtractExistingElement(
					oldChildElements, typeof( UltraListViewGroupContainerUIElement ), true )
					as UltraListViewGroupContainerUIElement;

				// Create a new element if it wasn't extracted
				//
				if ( null == groupContainerElement )
					groupContainerElement = new UltraListViewGroupContainerUIElement( this );
				
				// Starts at the inner-border origin. The Y offset below keeps it under any column
				// header.
				Rectangle groupContainerRect = new Rectangle( insideBorders.Location,
					itemContainerSize );

				// Set the minimum width of the item container rect the same as scrollable 
				// area so that when de-emphasized the back color fills the entire area.
				//
				groupContainerRect.Width = Math.Max( itemContainerSize.Width, itemsViewableAreaSize.Width );
                
				// Move it down by column header area height
				//
				groupContainerRect.Y += columnHeaderAreaHeight;

				groupContainerElement.Rect = groupContainerRect;

				//
				// Add the item container element to the collection
				//
                this.ChildElements.Add( groupContainerElement );
			}
            else
			{
				// Finally create the item container element which every other element is parented to
				//
				UltraListViewItemContainerUIElement itemContainerElement = null;

				// Try reusing an element
				//
				itemContainerElement = UltraListViewItemContainerUIElement.ExtractExistingElement(
					oldChildElements, typeof( UltraListViewItemContainerUIElement ), true )
					as UltraListViewItemContainerUIElement;

				// Create a new element if it wasn't extracted
				//
				if ( null == itemContainerElement )
					itemContainerElement = new UltraListViewItemContainerUIElement( this );
				
				// Same placement as the group container, without the minimum-width widening.
				Rectangle itemContainerRect = new Rectangle( insideBorders.Location,
					itemContainerSize );

				// Move it down by column header area height
				//
				itemContainerRect.Y += columnHeaderAreaHeight;

				itemContainerElement.Rect = itemContainerRect;

				//
				// Add the item container element to the collection
                this.ChildElements.Add(itemContainerElement);
			}

            //
            // Create the horizontal scrollbar
            //
            if (needsHorizScroll)
            {
                ScrollBarInfo horzScrollInfo = this.listView.ScrollManager.HScrollBarInfo;
                
				// An extracted scrollbar is reused only if its Orientation matches. Otherwise a
				// new element is built on this bar's ScrollBarInfo.
				ScrollBarUIElement horzScrollElement =
					(ScrollBarUIElement) UltraListViewItemContainerUIElement.ExtractExistingElement(
						oldChildElements, typeof( ScrollBarUIElement ), true );
                        
				// If we didn't extract one, create a new one				
				//
				if ( null == horzScrollElement || horzScrollElement.Orientation != Orientation.Horizontal )
					horzScrollElement = new ScrollBarUIElement( this, horzScrollInfo );

                Rectangle scrollTrackRect = insideBorders;
				// The system metric keeps the bar the same thickness as native scrollbars.
				scrollTrackRect.Height	= SystemInformation.HorizontalScrollBarHeight;

				// Sits directly below the items area. Example: insideBorders.Y 1, header 20 and
				// viewable height 200 give Y 221.
				scrollTrackRect.Y += itemsViewableAreaSize.Height + columnHeaderAreaHeight;

				// Shortened so the horizontal bar does not run under the vertical bar's corner.
				if ( needsVertScroll )
					scrollTrackRect.Width -= SystemInformation.VerticalScrollBarWidth;
	
				horzScrollElement.Rect = scrollTrackRect;

				// Add it to the child elements array
				//
                this.ChildElements.Add( horzScrollElement );
            }
			

            //
            // Create the vertical scrollbar
            //
            if (needsVertScroll)
            {
				ScrollBarInfo vertScrollInfo = this.listView.ScrollManager.VScrollBarInfo;
                
				ScrollBarUIElement vertScrollElement =
					(ScrollBarUIElement) UltraListViewItemContainerUIElement.ExtractExistingElement(
						oldChildElements, typeof( ScrollBarUIElement ), true );
                
				// If we didn't extract one, create a new one
                //
				if ( null == vertScrollElement || vertScrollElement.Orientation != Orientation.Vertical )
					vertScrollElement = new ScrollBarUIElement( this, vertScrollInfo );

                Rectangle scrollTrackRect = insideBorders;
				scrollTrackRect.Width	= SystemInformation.VerticalScrollBarWidth; 
				// Sits right of the items area. Example: insideBorders.X 1 and viewable width 400
				// give X 401.
				scrollTrackRect.X		+= itemsViewableAreaSize.Width;

				// Shortened so the vertical bar stops above the horizontal bar.
				if ( needsHorizScroll )
					scrollTrackRect.Height -= SystemInformation.HorizontalScrollBarHeight;

				vertScrollElement.Rect	= scrollTrackRect;

				// Add it to the child elements array
				//
				this.ChildElements.Add( vertScrollElement );
			}
		}

		#endregion // PositionChildElements
        #endregion // Action Areas

		#region Touch Scroll Handling
		
		#region MouseWheel Touch Scrolling

		/// <summary>
		/// Indicates whether conditions are conducive to enabling support for horiztonal mouse panning.
		/// </summary>
		protected override bool SupportsHorizontalMousePanning { get { return this.listView.Metrics.NeedsScrollbarHorizontal; } }

		/// <summary>
		/// Invoked when the user uses the mouse wheel integrated in a sideways wheel to pan the 
		/// content of the control.
		/// </summary>
		/// <param name="delta">Value equal to the unit or multiple of Mouse.MouseWheelPanDelta by which the content of the control should be shifted.</param>
		protected override void OnMousePanHorizontal(int delta)
		{
			if ( delta != 0 )
			{
                // A delta of 0 does nothing. When |delta| is above 50 the scroll is by a large
                // change, otherwise by a small one; the sign gives the direction. For example, 30
                // gives SmallIncrement and -120 gives LargeDecrement.
                bool bigShift = Math.Abs(delta) > 50;

                ScrollEventType scroll;
                if (!bigShift)
                {
                    // SmallDecrement if delta <=0, else SmallIncrement
                    scroll = delta <= 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
                }
                else
                {
                    // LargeDecrement if delta <=0, else LargeIncrement
                    scroll = delta <= 0 ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement;
                }

                this.listView.ScrollManager.Scroll(
                    Orientation.Horizontal,
                    scroll,
                    UltraListViewScrollManager.ScrollSource.MousePan);
			}
		}

		/// <summary>
		/// Indicates whether conditions are conducive to enabling support for vertical mouse panning.
		/// </summary>
		protected override bool SupportsVerticalMousePanning { get { return this.listView.Metrics.NeedsScrollbarVertical; } }

		/// <summary>
		/// Invoked when the user uses the mouse wheel to pan the content of the control up or down.
		/// </summary>
		/// <param name="delta">Value equal to the unit or multiple of Mouse.MouseWheelPanDelta by which the content of the control should be shifted.</param>
		protected override void OnMousePanVertical(int delta)
		{
			if ( delta != 0 )
			{
                // Same threshold and sign rules as horizontal panning.
                bool bigShift = Math.Abs(delta) > 50;

                ScrollEventType scroll;
                if (!bigShift)
                {
                    // SmallDecrement if delta <=0, else SmallIncrement
                    scroll = delta <= 0 ? ScrollEventType.SmallDecrement : ScrollEventType.SmallIncrement;
                }
                else
                {
                    // LargeDecrement if delta <=0, else LargeIncrement
                    scroll = delta <= 0 ? ScrollEventType.LargeDecrement : ScrollEventType.LargeIncrement;
                }

                this.listView.ScrollManager.Scroll(
                    Orientation.Vertical,
                    scroll,
                    UltraListViewScrollManager.ScrollSource.MousePan);
			}
		}
		#endregion // MouseWheel Touch Scrolling

		#endregion // Touch Scroll Handling

        /// <summary>
		/// Invokes an action by sending a key to a mapping table.
		/// </summary>
		protected override bool PerformKeyAction( System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
            return this.listView.PerformKeyAction(actionCode, shiftKeyDown, ctlKeyDown);
		}

		/// <summary>
		/// Returns the mapping table that is to be used for this object.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get { return this.listView.KeyActionMappings; }
		}

        /// <summary>
        /// Invoked before the associated control receives a mouse down notification so the control can focus 
        /// </summary>
        protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
        {
            UltraListView listView = this.listView;

            // Focus is taken only when the control is enabled and focus is not already inside it.
            if (listView.Enabled && !listView.ContainsFocus)
            {
                // For an assembly with the same public key, FocusControl is used, which can fall
                // back to the native SetFocus. Any other type gets a plain Focus call.
                try
                {
                    // check if the control's assembly has the same public key
                    if (DisposableObject.HasSamePublicKey(listView.GetType()))
                        ListViewUtilities.FocusControl(listView);
                    else
                        listView.Focus();
                }
                catch
                {
                }
            }

            return false;
        }

		/// <summary>
		/// Returns false for null or empty input or with no list view. Otherwise returns true if
		/// any item container reported a change.
		/// </summary>
		internal bool DirtyAssociatedItemElements( UltraListViewItem[] items, bool invalidate )
		{
			if ( null == items || 0 == items.Length || null == this.listView )
				return false;

			bool showGroups = this.listView.ShowGroupsResolved;

			UltraListViewItemContainerUIElement[] itemContainers = null;
			
			if ( showGroups )
			{
				// With groups, each item's group is collected once. Items that are null or have no
				// group are skipped, and each distinct group maps to one container.
				System.Collections.ArrayList groupsList = new System.Collections.ArrayList( this.listView.VisibleGroups.Count );

				for ( int i = 0; i < items.Length; i++ )
				{
					UltraListViewItem item = items[i];
					UltraListViewGroup group = item != null ? item.Group : null;

					if ( group != null && !groupsList.Contains( group ) )
						groupsList.Add( group );
				}

				itemContainers = new UltraListViewItemContainerUIElement[ groupsList.Count ];

				for ( int i = 0; i < groupsList.Count; i++ )
				{
					UltraListViewGroup group = groupsList[i] as UltraListViewGroup;
					// Gives null for a group with no container element in the tree. The loop below
					// skips those.
					itemContainers[i] = this.GetDescendant( typeof( UltraListViewItemContainerUIElement ), group ) as UltraListViewItemContainerUIElement;
				}
			}
			else
			{
				itemContainers = new UltraListViewItemContainerUIElement[ 1 ];
				itemContainers[0] = this.GetDescendant( typeof( UltraListViewItemContainerUIElement ) ) as UltraListViewItemContainerUIElement;
			}

			bool changed = false;

			if ( null != itemContainers )
			{
				for ( int i = 0; i < itemContainers.Length; i++ )
				{
					UltraListViewItemContainerUIElement itemContainerElem = itemContainers[i];

					if ( null != itemContainerElem )
					{
						bool regenContainer = itemContainerElem.DirtyAssociatedItemElements( items, invalidate );
						// DirtyAssociatedItemElements runs before the ||, so every container is
						// still dirtied after an earlier one reports a change.
						changed = changed || regenContainer;
					}
				}
			}

			return changed;		
		}

		/// <summary>
		/// Called to see if an element's drag item should be selected when a button is pressed.
		/// </summary>
		protected override bool SupportsSelection( UIElement element, MouseEventArgs mouseDownEventArgs )
		{
		    // A mouse down on the lasso selection manager's element selects only for buttons the
		    // resolved item settings allow. Everything else goes to the base rule.
		    if (this.listView.LassoSelectEnabled)
		    {
		        ISelectableItem selectableItem = element != null ? element.SelectableItem : null;
		        if (selectableItem != null && selectableItem == this.listView.LassoSelectionManager)
		            return this.listView.ItemSettingsResolved.IsLassoSelectSupported(mouseDownEventArgs.Button);
		    }
			return base.SupportsSelection( element, mouseDownEventArgs );
		}

        #endregion // Control Areas
    }


	#region ListViewUtilities class

	/// <summary>
	/// Focus helpers for the list view.
	/// </summary>
	internal class ListViewUtilities
	{
		internal static bool FocusControl( Control control )
		{
			try
			{
				// Tries Focus first. A SecurityException falls through to the native SetFocus on
				// the handle, but only when CanFocus. A false result from Focus returns at once,
				// with no fallback.
				return control.Focus();
			}
			catch ( System.Security.SecurityException )
			{
			}
			try
			{
				if ( control.CanFocus )
					NativeWindowMethods.SetFocusApi( control.Handle );
			}
			catch ( System.Security.SecurityException )
			{
			}

			// Reports the actual focus state after whichever path ran.
			return control.Focused;
		}
	}

	#endregion // ListViewUtilities class
}
