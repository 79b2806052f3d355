/*
 * Lays out, draws and handles input for one group header in the explorer bar, choosing borders,
 * focus, theme and child layout by the bar's view style. Group is taken from PrimaryContext or
 * else from the parent GroupUIElement, and ExplorerBar is null whenever that group cannot be
 * found. PositionChildElements rebuilds the text or editor element, image, expansion button or
 * indicator, and navigation pane button, reusing old children of each type. Mouse enter and leave
 * recompute the button state and may rebuild the visible groups when the header height depends on
 * hot tracking. GetToolTipInfo shows the group's tooltip when the text is clipped or explicitly
 * set, or always while the navigation pane is collapsed.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


using Infragistics.Win.AppStyling;



#region Infragistics Source Cleanup (Region)

#pragma warning disable 0246, 1591















namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBarGroupHeaderUIElement

	/// <summary>
	/// GroupHeaderUIElement class.
	/// </summary>
	public class UltraExplorerBarGroupHeaderUIElement : ButtonUIElement, IToolTipItem
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of a UltraExplorerBarGroupHeaderUIElement.
		/// </summary>
		/// <param name="parent">The parent of the element.</param>
        public UltraExplorerBarGroupHeaderUIElement(UIElement parent)
            : base(parent)
		{
			// InitializeElement reads this.Group, so at this point the group comes from the parent
			// GroupUIElement unless a primary context is already set; the overload taking a group
			// sets the context first and runs this again.
			this.InitializeElement();
		}

        #endregion Constructor

		#region InitializeElement

        /// <summary>
        /// Makes this element its own tooltip item only while the group's resolved settings allow
        /// tooltips, and clears it otherwise, so each call reapplies the current setting.
        /// </summary>
        internal void InitializeElement()
        {
            if (this.Group.SettingsResolved.ShowToolTips)
                base.ToolTipItem = this;
            else
                base.ToolTipItem = null;
        }

        /// <summary>
        /// Setting the primary context first makes Group return this group instead of one found
        /// through the parent, before the tooltip setting is read.
        /// </summary>
        internal void InitializeElement(UltraExplorerBarGroup group)
        {
            this.PrimaryContext = group;
            this.InitializeElement();
        }

		#endregion InitializeElement

		#region Properties

            #region Public Properties

                #region BorderSides

        /// <summary>
        /// Returns the border sides for the element.
        /// </summary>
        public override Border3DSide BorderSides
        {
            // Chooses borders per view style: All with no bar; a bottom-only or empty border in
            // Office2003 and in Office2007 navigation pane style; All for the active group in
            // VisualStudio2005; the base value for anything that breaks out of the switch.
            get
            {
                UltraExplorerBar expBar = this.ExplorerBar;

                if (expBar == null)
                    return Border3DSide.All;

                UltraExplorerBarGroup group = this.Group;

                UltraExplorerBarViewStyle viewStyle = expBar.ViewStyleResolved;
                bool isOutlookNavigationPaneStyle = expBar.IsOutlookNavigationPaneStyle;

                switch (viewStyle)
                {
                    case UltraExplorerBarViewStyle.Office2003:
                        {
                            // A bottom border separates stacked navigation headers, and the last
                            // one drops it unless the overflow button area follows it. With three
                            // navigation group headers and the overflow area hidden, the header at
                            // VisibleIndex 2 gets no border and indices 0 and 1 get Bottom.
                            if (  expBar.NavigationOverflowButtonAreaVisible || !this.IsLastHeaderInNavigationGroupHeaderArea )
                                return Border3DSide.Bottom;

                            // The cast of zero is the empty set of sides, so no border is drawn.
                            return (Border3DSide)0;
                        }
                    case UltraExplorerBarViewStyle.VisualStudio2005:
                        {
                            // Only the active group gets a full border; an inactive group breaks
                            // out and uses the base value.
                            if (null != group && group.Active)
                                return Border3DSide.All;

                            break;
                        }
                    case UltraExplorerBarViewStyle.Office2007:
                        {
							// Office2007 outside the navigation pane style always gets all four
							// sides; the bottom-only rule below applies only in that pane style.
							if ( !isOutlookNavigationPaneStyle )
								return Border3DSide.All;

							// NavigationOverflowButtonAreaVisible is applicable to OutlookNavigationPaneStyle only.
							//
                            if (  expBar.NavigationOverflowButtonAreaVisible || !this.IsLastHeaderInNavigationGroupHeaderArea )
								return Border3DSide.Bottom;

							return (Border3DSide)0;
						}
                } // switch

                return base.BorderSides;                
            }
        }

                #endregion BorderSides

            #endregion Public Properties

			#region Protected Properties

		#region InitAppearance
		/// <summary>
		/// Initializes the element's appearance.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
		{
            // Leaves the appearance untouched when the header is not attached to a group in a bar.
            if (this.Group == null || this.ExplorerBar == null)
                return;

			// The group resolves the header appearance from its current hot-tracking, active,
			// selected, large-image and navigation-pane state, so the same element changes look as
			// that state changes.
			this.Group.ResolveHeaderAppearance(ref appearance, ref requestedProps, false,
				this.Group.IsHeaderHotTracking, this.Group.Active, this.Group.Selected, this.Group.IsDisplayingLargeHeaderImages, this.IsNavigationPaneHeader );

            // In XP view style, other than explorer bar style, pressing the header swaps the two
            // gradient colors so the gradient appears reversed while the mouse is down over it;
            // with no gradient there is nothing to swap.
            if (!this.Group.ExplorerBar.IsExplorerBarStyle && this.Group.ExplorerBar.IsViewStyleXP)
            {
                if (base.IsMouseDownAndOver && appearance.BackGradientStyle != GradientStyle.None)
                {
                    Color temp = appearance.BackColor2;
                    appearance.BackColor2 = appearance.BackColor;
                    appearance.BackColor = temp;
                }
            }
        }

        #endregion InitAppearance

		#region DrawFocus
		/// <summary>
		/// Draws the focus indication for the UIElement
		/// </summary>
		/// <param name="drawParams">Draw Parameters</param>
		protected override void DrawFocus(ref UIElementDrawParams drawParams)
        {
            // The focus rectangle sits inside the borders, shrunk on each side by the header
            // metrics' FocusRectPadding.
            drawParams.DrawFocusRectangle(UltraExplorerBarUtility.RectMinusPadding(this.RectInsideBorders, this.ExplorerBar.Metrics.Header.FocusRectPadding));
        }

        #endregion DrawFocus

        #region DrawsFocusRect

        /// <summary>
        /// Gets a value indicating whether the element draws the focus rectangle.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            // A focus rectangle is drawn only while the bar has focus and this header belongs to
            // the active group. In Outlook navigation pane style the navigation pane header never
            // draws it, and VisualStudio2005 toolbox style never does.
            get
            {
                UltraExplorerBar expBar = this.ExplorerBar;

                if (expBar == null)
                    return false;

                if (expBar.IsOutlookNavigationPaneStyle)
                {
                    if (expBar.Focused && expBar.ActiveGroup == this.Group)
                        return !this.IsNavigationPaneHeader;
                    else
                        return false;
                }
                else if (expBar.IsVisualStudio2005ToolboxStyle)
                    return false;

                if (expBar.Focused)
                    return expBar.ActiveGroup == this.Group;

                return false;
            }
        }

        #endregion // DrawsFocusRect

        #region DrawTheme

        /// <summary>
        /// Draws the UIElement using XP themes.
        /// </summary>
        /// <param name="drawParams">Parameters for drawing the UIElement.</param>
        /// <returns>True if the UIElement was drawn using the theme.</returns>
        protected override bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            // Theme drawing needs a bar with themes active; every path that does not draw with the
            // theme returns false.
            if (this.ExplorerBar == null)
                return false;

            if (false == this.ExplorerBar.ThemesActive)
                return false;

            // Office2000 and XP view styles never use the theme, even with themes active.
            if (this.ExplorerBar.IsViewStyleOffice2000 || this.ExplorerBar.IsViewStyleXP)
                return false;

            if (this.ExplorerBar.IsViewStyleExplorerBar)
            {
                // Only explorer bar view style draws the themed normal group header background,
                // clipped to the invalid rectangle.
                return XPThemes.Explorer.DrawBackground(
                    ThemedExplorer.BackgroundType.NormalGroupHeader,
                    ref drawParams,
                    this.RectInsideBorders,
                    drawParams.InvalidRect);
            }

            return false;
        }

        #endregion DrawTheme

			#endregion Protected Properties

			#region Protected Methods

				#region OnClick

        /// <summary>
        /// Invoked when the header is clicked.
        /// </summary>
        protected internal override void OnClick()
        {
            // The group handles the click first; base.OnClick sits in finally so it still runs if
            // the group's handler throws.
            try
            {
                this.Group.DoHeaderClick();
            }
            finally
            {
                base.OnClick();
            }
        }

				#endregion OnClick

				#region OnDoubleClick

        /// <summary>
        /// Invoked when the header is double clicked; handled as a click.
        /// </summary>
        protected internal override void OnDoubleClick(bool adjustableArea)
        {
            // A double click takes the same path as a single click, so the group's DoHeaderClick
            // runs again.
            this.OnClick();
        }

				#endregion OnDoubleClick

				#region OnMouseDown

        /// <summary>
        /// Activates the group when the left mouse button is pressed over the header.
        /// </summary>
        protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
        {
            // With no group or bar the event is reported handled and the base is skipped.
            if (this.Group == null || this.Group.ExplorerBar == null)
                return true;

            // A derived element that returns false from ShouldActivateGroupOnMouseDown gets only
            // the base behavior, with no activation and no recording of the button.
            if (!this.ShouldActivateGroupOnMouseDown)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            // Only the left button activates the group, and only if the group is activatable.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left && this.Group.IsActivateable && this.ExplorerBar != null)
                this.ExplorerBar.ActiveGroup = this.Group;

            // The pressed button is stored on the group for every button, including ones that did
            // not activate it.
            this.Group.lastMouseButtonDownOnHeader = e.Button;

            // In Outlook navigation pane style the headers in the navigation group area still get
            // base button handling; every other header returns false here without calling the
            // base.
            if (this.ExplorerBar.IsOutlookNavigationPaneStyle && !this.IsNavigationPaneHeader)
                return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

            return false;
        }

				#endregion OnMouseDown

				#region OnMouseEnter

        /// <summary>
        /// Updates the hot tracking state when the mouse enters the header.
        /// </summary>
        protected internal override void OnMouseEnter()
        {
            // The base runs first and the hot-tracking update sits in finally, so the state is
            // refreshed even if the base throws.
            try
            {
                base.OnMouseEnter();
            }
            finally
            {
                this.UpdateHotTrackingState();
            }
        }

				#endregion OnMouseEnter

				#region OnMouseLeave

        /// <summary>
        /// Updates the hot tracking state when the mouse leaves the header.
        /// </summary>
        protected internal override void OnMouseLeave()
        {
            // A header no longer attached to a group in a bar ignores mouse leave and skips the
            // base call.
            UltraExplorerBarGroup group = this.Group;

            if (group == null || group.ExplorerBar == null)
                return;

            try
            {
                base.OnMouseLeave();
            }
            finally
            {
                this.UpdateHotTrackingState();
            }
        }

				#endregion OnMouseLeave

				#region OnMouseUp

        /// <summary>
        /// Shows the group header context menu on a right click outside of design mode.
        /// </summary>
        protected internal override bool OnMouseUp(MouseEventArgs e)
        {
            // A right click outside design mode shows the group header context menu, telling it
            // whether this is the navigation pane header, and returns true without calling the
            // base. Any other button, or design mode, goes to the base.
            if ((e.Button & MouseButtons.Right) == MouseButtons.Right && this.ExplorerBar != null && !this.ExplorerBar.IsDesignMode)
            {
                this.ExplorerBar.ShowGroupHeaderContextMenu(this.Group, this.IsNavigationPaneHeader);
                return true;
            }

            return base.OnMouseUp(e);
        }

				#endregion OnMouseUp

			#endregion Protected Methods

			#region Private/Internal Properties

                #region ButtonStyle
        /// <summary>
        /// Gets the ButtonStyle of the element. Overridden by the ExpandButtonUIElement.
        /// </summary>
        public override UIElementButtonStyle ButtonStyle
        {
            // The button style comes from the group's resolved settings.
            get { return this.Group.SettingsResolved.HeaderButtonStyle; }
        }

				#endregion ButtonStyle

                #region UIRole

        /// <summary>
        /// Returns the UIRole object associated with this element.
        /// </summary>
        public override UIRole UIRole
        {
            get
            {
                // The app styling role depends on whether this is the navigation pane header, and
                // is looked up for the owning bar.
                StyleUtils.Role style = IsNavigationPaneHeader ? StyleUtils.Role.NavigationPaneHeader : StyleUtils.Role.GroupHeader;
                return StyleUtils.GetRole(this.ExplorerBar, style);
            }
        }

                #endregion UIRole

				#region ExplorerBar

		/// <summary>
		/// Gets a reference to the parent UltraExplorerBar.
		/// </summary>
		public virtual UltraExplorerBar ExplorerBar
		{
			get
			{
                // Returns null when the group cannot be found or has no bar, and also when the
                // control is not an UltraExplorerBar. Many members below test this for null to
                // detect a detached header.
                return this.Group != null && this.Group.ExplorerBar != null ? this.Control as UltraExplorerBar: null;
			}
		}

		#endregion ExplorerBar

				#region Group

		/// <summary>
		/// Gets a reference to the parent UltraExplorerBarGroup.
		/// </summary>
		public UltraExplorerBarGroup Group
		{
			get
			{
				// An UltraExplorerBarGroup primary context wins; otherwise the group of a
				// GroupUIElement parent is used, and null is returned if neither is present.
				if ( this.PrimaryContext is UltraExplorerBarGroup ) 
					return this.PrimaryContext as UltraExplorerBarGroup;

				GroupUIElement groupElement = this.parentElement as GroupUIElement;

				return groupElement != null ? groupElement.Group : null;
			}
		}

				#endregion Group

				#region HeaderState

        internal UIElementButtonState HeaderState
        {
            get
            {
                // With no bar the state is 0, meaning no state flags.
                if (this.ExplorerBar == null)
                    return 0;

                // A disabled group is Inactive whatever the mouse is doing.
                if (!this.Group.Enabled)
					return UIElementButtonState.Inactive;

				// The mouse-down flag is the bar-wide left button state, not one tied to this
				// header. A left press made elsewhere and dragged over the header yields
				// MouseDownAndOver; a press on another element with the mouse away yields
				// MouseDown.
				bool isMouseOver = this.IsMouseOver;
                bool mouseDown = this.ExplorerBar.IsLeftMouseButtonDown;
	
				if (isMouseOver && mouseDown)
					return UIElementButtonState.MouseDownAndOver;

				if (isMouseOver)
					return UIElementButtonState.MouseOver;

				if (mouseDown)
					return UIElementButtonState.MouseDown;

				return 0;
			}
		}
				#endregion HeaderState

				#region ImageList

		internal ImageList ImageList
		{
			get
			{
                // The large image list is used when the bar resolves to large group header images,
                // otherwise the small one.
                if (this.ExplorerBar.UseLargeGroupHeaderImagesResolved)
					return this.ExplorerBar.ImageListLarge;
				else
					return this.ExplorerBar.ImageListSmall;
			}
		}

				#endregion ImageList

                #region IsNavigationPaneHeader

        /// <summary>
        /// Gets a value indicating if the header is currently a navigation pane header. 
        /// </summary>
        protected internal virtual bool IsNavigationPaneHeader
        {
            get
            {
                // In Outlook navigation pane style the header outside any NavigationAreaUIElement
                // ancestor counts as the navigation pane header, and headers inside that area do
                // not. In every other style this is false.
                NavigationAreaUIElement navAreaUIElement = this.GetAncestor(typeof(NavigationAreaUIElement)) as NavigationAreaUIElement;

                if (this.ExplorerBar.IsOutlookNavigationPaneStyle)
                    return navAreaUIElement == null;

                return false;                    
            }
        }

                #endregion IsNavigationPaneHeader

                #region IsTextFullyVisible

        internal bool IsTextFullyVisible
        {
            get
            {
                // A null group text counts as fully visible, so no clipping tooltip is needed for
                // it.
                if (this.Group.Text == null)
                    return true;
                
                // Clipping is judged by the first embeddable editor descendant; if there is none
                // the text is reported as fully visible.
                EmbeddableUIElementBase embeddableElement = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
                
                if (embeddableElement != null)
                    return embeddableElement.IsDataFullyVisible;

                return true;
            }
        }

                #endregion IsTextFullyVisible

                #region ToolTipLocation

        internal Point ToolTipLocation
        {
            get
            {
                // Cursor.Position is in screen coordinates; the tooltip goes 20 pixels below it,
                // so a cursor at (300, 400) gives (300, 420).
                Point point = Cursor.Position;

                point.Offset(0, 20);

                return point;
            }
        }

				#endregion ToolTipLocation

				#region ToolTipMaxWidth

		internal int ToolTipMaxWidth
		{
			get
			{
				// The width starts at 120 and is kept only when neither a text element nor an
				// embeddable element is a descendant.
				int result = 120;
				TextUIElement textElement = this.GetDescendant(typeof(TextUIElement)) as TextUIElement;

				// A TextUIElement's width wins over an embeddable element's width.
				if ( textElement == null )
				{
					// the text element may not be a TextUIElement if its in edit mode
					// so try and find an EmbeddableElement in that case
					EmbeddableUIElementBase embeddableElement = this.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;

					if ( embeddableElement != null )
					{
						Rectangle embeddableRect = embeddableElement.Rect;
						result = embeddableRect.Width;
					}
				}
				else
				{
					Rectangle textRect = textElement.Rect;
					result = textRect.Width;
				}

				return result;
			}
		}

				#endregion ToolTipMaxWidth

				#region IsToolTipTextExplicitlySet

		internal bool IsToolTipTextExplicitlySet
		{
			get
			{
				// Null and empty tooltip text both count as not set.
				return (this.Group.ToolTipText != null) && (this.Group.ToolTipText.Length > 0);
			}
		}

				#endregion IsToolTipTextExplicitlySet

                #region ShouldDrawPressed

        internal bool ShouldDrawPressed
        {
            get
            {
                // Only toolbox style in Office2000 view style draws a pressed look, and only while
                // the mouse is down over the header. Callers then move the text and image one
                // pixel right and one pixel down.
                if (this.ExplorerBar.IsToolboxStyle == false)
                    return false;

                if (this.ExplorerBar.IsViewStyleOffice2000)
                    return base.IsMouseDownAndOver;

                return false;
            }
        }

                #endregion ShouldDrawPressed

                #region TextPaddingResolved

        private Padding TextPaddingResolved
        {
            get
            {
                // The navigation pane header uses its own text padding from the header metrics.
                if ( this.IsNavigationPaneHeader )
                    return this.ExplorerBar.Metrics.Header.TextPaddingNavigationPaneHeader;

                return this.ExplorerBar.Metrics.Header.TextPadding;
            }
        }

                #endregion TextPaddingResolved

                #region IsLastHeaderInNavigationGroupHeaderArea

		private bool IsLastHeaderInNavigationGroupHeaderArea
		{
			get
			{
				// Outside Outlook navigation pane style, and for the navigation pane header, no
				// header is last in that area.
				if ( !this.ExplorerBar.IsOutlookNavigationPaneStyle || this.IsNavigationPaneHeader )
					return false;

				// Compares the visible index with the navigation group header count: with 4
				// headers, only the group at VisibleIndex 3 is last.
				return this.Group.VisibleIndex == this.ExplorerBar.Metrics.NavigationPane.NavigationGroupHeaderCount - 1;
			}
		}

				#endregion IsLastHeaderInNavigationGroupHeaderArea

			#endregion Private/Internal Properties

		#endregion Properties
 
		#region Methods

			#region Private/Internal Methods

				#region UpdateHotTrackingState

        private void UpdateHotTrackingState()
        {
            // The height check runs before the state update, since it may rebuild the visible
            // groups and report that the layout changed.
            bool headerHeightChanged = this.VerifyHeaderHeightForHotTracking();

            // Stores the recomputed hover or press state, or Inactive, as the element's button
            // state.
            this.ButtonState = this.HeaderState;

            UltraExplorerBar expBar = this.ExplorerBar;

            if (expBar == null)
                return;

            // If the header height changed, the whole group area is dirtied because the positions
            // of other headers move; otherwise only this header's children are. Both calls pass
            // the negation of whether animation is active.
            if (headerHeightChanged)
            {
                GroupAreaUIElement groupAreaElement = this.GetAncestor(typeof(GroupAreaUIElement)) as GroupAreaUIElement;

                if (groupAreaElement != null)
                    groupAreaElement.DirtyChildElements(!expBar.IsAnimationActive);
            }
            else
            {
                this.DirtyChildElements(!expBar.IsAnimationActive);
            }
        }

				#endregion UpdateHotTrackingState

				#region GetEmbeddableUIElement

		private EmbeddableUIElementBase GetEmbeddableUIElement( UIElementsCollection oldElements )
		{
			// When the group has an editor, an existing element of that editor's element type is
			// pulled from the old children so it can be reused; otherwise null is passed.
			EmbeddableUIElementBase embeddableElement = null;

            EmbeddableEditorBase curEditor = this.Group.SettingsResolved.Editor;
			if ( null != curEditor )
			{
				Type editorTypeElement = this.Group.SettingsResolved.Editor.GetEmbeddableElementType();
				embeddableElement = UIElement.ExtractExistingElement( oldElements, editorTypeElement, true ) as EmbeddableUIElementBase;
			}

			// The editor returns the element to use, given this header as parent, the bar's editor
			// owner, the group as owner context and any reused element.
			embeddableElement = this.Group.SettingsResolved.Editor.GetEmbeddableElement(
				this, 
				this.Group.ExplorerBar.EditorOwner,
				this.Group,
				true,
				false,
                false,
                false,
				embeddableElement );
			return embeddableElement;
		}

				#endregion GetEmbeddableUIElement

				#region GetImageUIElement

        private ImageUIElement GetImageUIElement(UIElementsCollection oldElements, Image image)
        {
            // Reuses an old ImageUIElement when one exists. A reused element gets the new image
            // and its ColorMaps are cleared, so no color mapping from the previous layout stays;
            // InitializeImageUIElement applies the transparent color afterwards.
            ImageUIElement imageElement = UIElement.ExtractExistingElement(oldElements, typeof(ImageUIElement), true) as ImageUIElement;

            if (imageElement == null)
                imageElement = new ImageUIElement(this, image);
            else
            {
                imageElement.Image = image;
                imageElement.ColorMaps = null;
            }

            // The image's enabled state follows the group's resolved enabled state on both the new
            // and the reused path.
            imageElement.Enabled = this.Group.EnabledResolved;

            return imageElement;
        }

				#endregion GetImageUIElement

				#region GetExpansionButtonUIElement

        private ExpansionButtonUIElement GetExpansionButtonUIElement(UIElementsCollection oldElements)
        {
            // Reuses an old expansion button if present, otherwise creates one with this header as
            // parent.
            ExpansionButtonUIElement buttonElement = UIElement.ExtractExistingElement(oldElements, typeof(ExpansionButtonUIElement), true) as ExpansionButtonUIElement;

            if (buttonElement == null)
                buttonElement = new ExpansionButtonUIElement(this);
            return buttonElement;
        }

				#endregion GetExpansionButtonUIElement

				#region GetGroupExpansionIndicatorUIElement

        private GroupExpansionIndicatorUIElement GetGroupExpansionIndicatorUIElement(UIElementsCollection oldElements)
        {
            // Same reuse pattern for the toolbox-style expansion indicator.
            GroupExpansionIndicatorUIElement buttonElement = UIElement.ExtractExistingElement(oldElements, typeof(GroupExpansionIndicatorUIElement), true) as GroupExpansionIndicatorUIElement;

            if (buttonElement == null)
                buttonElement = new GroupExpansionIndicatorUIElement(this);
            return buttonElement;
        }

				#endregion GetGroupExpansionIndicatorUIElement

				#region PositionTextElement

		private void PositionTextElement( UIElement textElement, ref AppearanceData appData )
		{
            // With themes inactive the text is laid out inside the borders; with themes active, or
            // no bar, it uses the full element rectangle.
            Rectangle rectInside;
            if (null != this.ExplorerBar && !this.ExplorerBar.ThemesActive)
                rectInside = this.RectInsideBorders;
            else
                rectInside = this.Rect;

			Size expandButtonArea = this.ExplorerBar.Metrics.Header.ExpandButtonSize;
			// The value named width is used as the text rectangle's height below: the inside
			// height minus top and bottom text padding, so a 24 pixel inside height with 3 pixels
			// of padding on each side gives 18.
			int top   = rectInside.Top + this.TextPaddingResolved.Top;
			int width = rectInside.Height - (this.TextPaddingResolved.Top + this.TextPaddingResolved.Bottom);

			int widthImage = 0;

			// The image width counts only when an image is present and not centered; it is used
			// only in the toolbox branch below.
			if ( appData.Image != null && appData.ImageHAlign != HAlign.Center )
			{
                Size tempVar = this.Group.ExplorerBar.GroupHeaderImageSize;
				widthImage = tempVar.Width;
			}
            
			// The utility computes the width left for header text from the group, the inside
			// width, the appearance and whether this is the navigation pane header.
			int availableTextWidth = UltraExplorerBarUtility.GetWidthAvailableForHeaderText(
                this.Group, rectInside.Width, ref appData, this.IsNavigationPaneHeader );

            // GetTextElementLeft always measures from the inside-borders rectangle, whatever the
            // theme choice above.
            int left = GetTextElementLeft(ref appData);
            

			// VisualStudio2005 toolbox style overrides the horizontal layout so the text clears
			// the expansion indicator and image drawn at the left.
			if ( this.ExplorerBar.IsVisualStudio2005ToolboxStyle )
			{
				// In edit mode the editor starts at the inside left with the full inside width.
				// Without an expansion indicator the text starts after the image width plus
				// ExpansionIndicatorHorizontalOffset, and a 16 pixel image makes the inset 16 plus
				// that offset.
				if ( this.Group.IsInEditMode || this.Group.SettingsResolved.ShowExpansionIndicator == false )
				{
					int inset = this.Group.IsInEditMode ? 0 : widthImage + HeaderMetrics.ExpansionIndicatorHorizontalOffset;

					left = rectInside.Left + inset;

					availableTextWidth = rectInside.Width - inset;
				}
				else
				{
					// With an indicator the text moves right and narrows by the offset plus the
					// indicator size, and by one more offset when there is an image.
					int imageMarginSize = HeaderMetrics.ExpansionIndicatorHorizontalOffset + HeaderMetrics.ExpansionIndicatorWidthAndHeight;

					if ( null != appData.Image )
						imageMarginSize += HeaderMetrics.ExpansionIndicatorHorizontalOffset;

					left += imageMarginSize;
					availableTextWidth -= imageMarginSize;
				}
			}

            textElement.Rect = new Rectangle(left, top, availableTextWidth, width);

            // Runs after the rectangle is set, since the multi-line check compares the measured
            // text against this rectangle.
            this.AdjustHeightForMaxLines(ref textElement);

            // The one-pixel shift makes the text appear pressed along with the image.
            if (this.ShouldDrawPressed)
                textElement.Rect = new Rectangle(textElement.Rect.Left + 1, textElement.Rect.Top + 1, textElement.Rect.Width, textElement.Rect.Height);
        }

                #region GetTextElementLeft

        private int GetTextElementLeft(ref AppearanceData appData)
        {
            // The image width is taken only when an image is present and not centered.
            int widthImage = 0;

            if (appData.Image != null && appData.ImageHAlign != HAlign.Center)
            {
                Size tempVar = this.Group.ExplorerBar.GroupHeaderImageSize;
                widthImage = tempVar.Width;
            }           

            Rectangle rectInside = this.RectInsideBorders;
            int left = rectInside.Left;
            
            // Only a left-aligned image pushes the text right: ImagePadding.Left plus the image
            // width plus PaddingBetweenTextAndImage.Left, so 2 + 16 + 4 puts the text 22 pixels
            // in. With no image, or any other alignment, the text padding's left value is used.
            if (appData.Image != null && appData.ImageHAlign == HAlign.Left)
            {
                left += (this.ExplorerBar.Metrics.Header.ImagePadding.Left + widthImage +  // width of the image
                         this.ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Left);
            }
            else
            {
                left += this.TextPaddingResolved.Left;
            }
            
            return left;                    
        }

                #endregion GetTextElementLeft

                #region AdjustHeightForMaxLines

        private void AdjustHeightForMaxLines( ref UIElement textElement )
        {
            // A MaxLines of 1 keeps the single-line layout unchanged.
            int lineCount = this.Group.SettingsResolved.MaxLines;
            
            if (lineCount == 1)
                return;
                    
            // Only the font and vertical alignment properties are requested, since these are all
            // the measurement below needs.
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps =
                AppearancePropFlags.FontName |
                AppearancePropFlags.TextVAlign |
                AppearancePropFlags.FontBold |
                AppearancePropFlags.FontItalic |
                AppearancePropFlags.FontUnderline |
                AppearancePropFlags.FontStrikeout |
                AppearancePropFlags.FontSize;
            this.InitAppearance(ref appData, ref requestedProps);
            
            Font font = this.ExplorerBar.Font;
            Font fontNew = null;
            // A font built from the appearance data is used for measuring and disposed afterwards;
            // the bar's own font is never disposed here.
            if (appData.HasFontData)
            {
                fontNew = appData.CreateFont(font);
                if (null != fontNew)
                    font = fontNew;
            }

            // The cached Graphics is released right after measuring and before the sizes are
            // compared.
            Graphics g = DrawUtility.GetCachedGraphics(this.ExplorerBar);

            // The group text is measured on one line with the GDI flags for this element, so the
            // measured width shows whether it fits the rectangle.
            SizeF textBounds = DrawUtility.MeasureString(g, this.Group.Text, font,
                DrawUtility.GetGdiDrawStringFlags(this));


            Size strBounds = textBounds.ToSize();
            DrawUtility.ReleaseCachedGraphics(g);

            if (null != fontNew)
                fontNew.Dispose();

            // Text narrower than the rectangle fits on one line and keeps the single-line layout.
            if (strBounds.Width < textElement.Rect.Width)
                return;

            // The height for MaxLines lines is one line's height times MaxLines, e.g. 15 pixels
            // times 2 lines is 30.
            int totalHeight = strBounds.Height * lineCount;

            // A taller rectangle is shrunk to that height and moved by the vertical alignment.
            // With a 40 pixel rectangle and a 30 pixel total, Middle moves it down 5, Bottom down
            // 10 and Top leaves it in place; a rectangle no taller than the total is left
            // unchanged.
            if (textElement.Rect.Height > totalHeight)
            {
                int diff = 0;
                if (appData.TextVAlign == VAlign.Middle)
                    diff = (textElement.Rect.Height - totalHeight) / 2;
                else if (appData.TextVAlign == VAlign.Bottom)
                    diff = (textElement.Rect.Height - totalHeight);

                textElement.Rect = new Rectangle(textElement.Rect.Left, textElement.Rect.Top + diff, textElement.Rect.Width, totalHeight);
            }

            // Wrapping is switched on only for a plain TextUIElement, even when the rectangle was
            // not shrunk; an embeddable element gets only the rectangle change.
            if (textElement is TextUIElement)
            {
                ((TextUIElement)textElement).MultiLine = true;
                ((TextUIElement)textElement).WrapText = true;
            }
        }
                #endregion AdjustHeightForMaxLines

				#endregion PositionTextElement

				#region InitializeImageUIElement

        private void InitializeImageUIElement(ImageUIElement imageElement, ref AppearanceData appData)
        {
            // The value named leftImagePadding holds the whole ImagePadding, and all four of its
            // sides are used below.
            Padding leftImagePadding = this.ExplorerBar.Metrics.Header.ImagePadding;
            Rectangle rectInside = this.RectInsideBorders;
            Size tempVar = this.Group.ExplorerBar.GroupHeaderImageSize;
            int imageWidth = tempVar.Width;
            Size tempVar2 = this.Group.ExplorerBar.GroupHeaderImageSize;
            int imageHeight = tempVar2.Height;

            // The default horizontal position is left-aligned, inset by the image padding's left
            // side.
            int imageLeft = rectInside.Left + leftImagePadding.Left;


            // For a right-aligned image, the room of the expand button and its padding on both
            // sides is taken off the right edge whether or not a button is shown, followed by both
            // sides of the image padding, the text-to-image padding and the image width.
            if (appData.ImageHAlign == HAlign.Right)
            {
                int rightImageLeft = rectInside.Right - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Right;
                {
                    Size tempVar3 = this.ExplorerBar.Metrics.Header.ExpandButtonSize;
                    rightImageLeft = rightImageLeft - tempVar3.Width - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Left -
                            leftImagePadding.Right - leftImagePadding.Left - ExplorerBar.Metrics.Header.PaddingBetweenTextAndImage.Right - imageWidth;
                }
                imageLeft = rightImageLeft;
            }
            else if (appData.ImageHAlign == HAlign.Center)
            {
                // A centered image is placed at the middle of the inside width minus half the
                // image width.
                imageLeft = rectInside.Left + (rectInside.Width / 2) - (imageWidth / 2);
            }
            else if (this.ExplorerBar.IsVisualStudio2005ToolboxStyle && this.Group.SettingsResolved.ShowExpansionIndicator)
            {
                // In toolbox style with an indicator, a left-aligned image moves past one offset
                // plus the indicator and its own offset, so the image sits to the right of the
                // indicator.
                imageLeft += HeaderMetrics.ExpansionIndicatorHorizontalOffset + (HeaderMetrics.ExpansionIndicatorHorizontalOffset + HeaderMetrics.ExpansionIndicatorWidthAndHeight);
            }

            // The default vertical position is top-aligned with the image padding's top; Middle
            // centers it, and Bottom places it above the bottom padding.
            int imageTop = rectInside.Top + leftImagePadding.Top;

            if (appData.ImageVAlign == VAlign.Middle)
            {
                imageTop = rectInside.Top + (rectInside.Height / 2) - imageHeight / 2;
            }
            else if (appData.ImageVAlign == VAlign.Bottom)
            {
                imageTop = rectInside.Bottom - leftImagePadding.Bottom - imageHeight;
            }
            // The bar's transparent color is applied to every image, reused or new.
            Color transColor = ExplorerBar.ImageTransparentColor;
			UltraExplorerBarUtility.ApplyTransparentColor(imageElement, transColor);
            imageElement.Scaled = true;
            imageElement.Enabled = this.Group.EnabledResolved;
            imageElement.Shadowed = false;
            imageElement.Rect = new Rectangle(imageLeft, imageTop, imageWidth, imageHeight);

            // The one-pixel shift matches the text offset for the pressed look.
            if (this.ShouldDrawPressed)
                imageElement.Rect = new Rectangle(imageElement.Rect.Left + 1, imageElement.Rect.Top + 1, imageElement.Rect.Width, imageElement.Rect.Height);
        }

				#endregion InitializeImageUIElement

				#region PositionExpansionButtonUIElement

        private void PositionExpansionButtonUIElement(ExpansionButtonUIElement expansionButtonElement, ref AppearanceData appData)
        {
            Rectangle rectInside = this.RectInsideBorders;

            // The button is right-aligned: the inside right edge minus the header's right border
            // thickness and the expand button's right padding, then minus the button width.
            int expansionButtonLeft = rectInside.Right - ExplorerBar.Metrics.Header.BorderThickness.Right - this.ExplorerBar.Metrics.Header.ExpandButtonPadding.Right;
			Size tempVar = this.ExplorerBar.Metrics.Header.ExpandButtonSize;
			expansionButtonLeft -= tempVar.Width;

            // In explorer bar view style the header's top border thickness is added to the height
            // used for centering, so the button sits lower. With an inside top of 0, a height of
            // 20, a top border of 2 and a 16 pixel button, the top is (22 - 16) / 2 = 3.
            int rectTop = 0;
            if (this.ExplorerBar.IsViewStyleExplorerBar)
                rectTop = this.ExplorerBar.Metrics.Header.BorderThickness.Top;

            int rectInsideTop = rectInside.Top;
            int rectInsideHeight = rectTop + rectInside.Height;
			Size tempVar2 = this.ExplorerBar.Metrics.Header.ExpandButtonSize;
			int expansionButtonTop = rectInsideTop + (rectInsideHeight - tempVar2.Height) / 2;

			int tempVar4 = this.ExplorerBar.Metrics.Header.ExpandButtonSize.Width;
			Size tempVar5 = this.ExplorerBar.Metrics.Header.ExpandButtonSize;
            expansionButtonElement.Rect = new Rectangle(expansionButtonLeft, expansionButtonTop, tempVar4, tempVar5.Height);
        }

				#endregion PositionExpansionButtonUIElement

				#region PositionGroupExpansionIndicatorUIElement

        private void PositionGroupExpansionIndicatorUIElement(ExpansionIndicatorUIElement expansionIndicatorElement, ref AppearanceData appData)
        {
            Rectangle rectInside = this.RectInsideBorders;

            // The indicator is a square of ExpansionIndicatorWidthAndHeight, one offset in from
            // the inside left and centered vertically.
            int left = rectInside.Left + HeaderMetrics.ExpansionIndicatorHorizontalOffset;
            int top = rectInside.Top + (rectInside.Height - HeaderMetrics.ExpansionIndicatorWidthAndHeight) / 2;

            expansionIndicatorElement.Rect = new Rectangle(left, top,
                HeaderMetrics.ExpansionIndicatorWidthAndHeight, HeaderMetrics.ExpansionIndicatorWidthAndHeight);
        }

				#endregion PositionGroupExpansionIndicatorUIElement

				#region VerifyHeaderHeightForHotTracking

        private bool VerifyHeaderHeightForHotTracking()
        {
            // Only when the header height depends on the hot-tracking state is the cached header
            // height discarded and the visible groups list marked dirty and rebuilt at once. It
            // then returns true, so the caller dirties the whole group area.
            if (this.Group.DoesHeaderHeightChangeWithState(Infragistics.Win.UltraWinExplorerBar.GroupHeaderState.HotTracking))
            {
                this.Group.DirtyCachedHeaderHeight();

                VisibleGroupsManager manager = this.ExplorerBar.VisibleGroupsManager;

                manager.VisibleGroupsDirty = true;
                manager.VerifyVisibleGroups();

                return true;
            }

            return false;
        }

				#endregion VerifyHeaderHeightForHotTracking

			#endregion /* Private/Internal Methods */ 

		#endregion Methods
 
        #region IToolTipItem implementation

        ToolTipInfo IToolTipItem.GetToolTipInfo(Point mousePosition, UIElement element, UIElement previousToolTipElement, ToolTipInfo toolTipInfo)
        {
            // While the navigation pane is collapsed, the enabled, show-tooltips and clipping
            // checks are skipped and a tooltip is always filled in.
            UltraExplorerBar expBar = this.ExplorerBar;

            if (false == expBar.IsNavigationPaneCollapsed)
            {
                // Returning the passed info unchanged leaves it without this group's text.
                if (false == this.Group.EnabledResolved ||
                    false == this.Group.SettingsResolved.ShowToolTips)
                {
                    return toolTipInfo;
                }

                // If the tooltip was explicitly set or if we are dealing with an embeddable editor 
                // element (such as a datetime or numeric editor element), the UIElement's 
                // tooltip should take precedence always. Otherwise show a tooltip only 
                // when the text is clipped.
                //
                if (false == this.IsToolTipTextExplicitlySet &&
                    true == this.IsTextFullyVisible)
                {
                    return toolTipInfo;
                }
            }

            // The group's resolved tooltip text is shown just below the cursor.
            toolTipInfo.ToolTipText = this.Group.ToolTipTextResolved;
            toolTipInfo.Location = this.ToolTipLocation;

            // The maximum width is set only for multi-line headers, so wrapped tooltips match the
            // text width; otherwise the caller's value stays.
            if (this.Group.SettingsResolved.MaxLines > 1)
                toolTipInfo.MaxWidth = this.ToolTipMaxWidth;

            return toolTipInfo;
        }

        #endregion // IToolTipItem implementation

        #region PositionChildElements

        protected override void PositionChildElements()
        {
            // The old children are kept in oldElements and the collection is cleared, so each
            // helper below can pull a reusable element of its type from oldElements. Old children
            // that are not pulled out are not added back.
            UIElementsCollection oldElements = this.ChildElements;
            this.childElementsCollection = null;

            UltraExplorerBar expBar = this.ExplorerBar;

            Rectangle rectInside = this.RectInsideButtonBorders;

            bool isOutlookNavigationPaneStyle = expBar.IsOutlookNavigationPaneStyle;

            // The flags are combined with the Outlook style check, so in any other style both the
            // navigation pane header and collapsed flags are false.
            bool isNavigationPaneHeader = isOutlookNavigationPaneStyle && this.IsNavigationPaneHeader;

            bool isNavigationPaneCollapsed = isOutlookNavigationPaneStyle && expBar.IsNavigationPaneCollapsed;

            bool isHeaderCollapsedInNavigationPaneStyle = isNavigationPaneHeader && isNavigationPaneCollapsed;

            AppearanceData appData = new AppearanceData();
            // Only the alignments and the image are requested; these drive the text, image and
            // button layout below.
            AppearancePropFlags requestedProps = AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign | AppearancePropFlags.Image;
            this.InitAppearance(ref appData, ref requestedProps);

            UIElement textElement = null;

            // Outlook-style headers other than the navigation pane header use a plain
            // TextUIElement; every other header gets the editor's embeddable element.
            if (isOutlookNavigationPaneStyle && !isNavigationPaneHeader)
            {
                TextUIElement element = UIElement.ExtractExistingElement(oldElements, typeof(TextUIElement), true) as TextUIElement;

                if (null == element)
                {
                    element = new TextUIElement(this, this.Group.Text);
                }
                else
                {
                    // A reused text element is reset to single line; AdjustHeightForMaxLines may
                    // turn wrapping back on when MaxLines is above 1.
                    element.Text = this.Group.Text;
                    element.MultiLine = false;
                    element.WrapText = false;
                }

                // Mnemonic prefixes are shown only when the group's settings enable them;
                // otherwise the prefix is not treated as a hotkey.
                if (this.Group.SettingsResolved.UseMnemonics)
                {
                    element.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                }
                else
                {
                    element.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
                }

                textElement = element;
            }
            else
            {
                textElement = this.GetEmbeddableUIElement(oldElements);
            }

            // While the navigation pane is collapsed no text element is added for any header, so
            // the header shows only the remaining children.
            if ( !isNavigationPaneCollapsed )
            {
                this.PositionTextElement(textElement, ref appData);

                this.ChildElements.Add(textElement);
            }

            bool showImage = appData.Image != null;

            // in design time when the group is in edit mode, we don't display the image
            if ( this.ExplorerBar.IsVisualStudio2005ToolboxStyle && this.Group.IsInEditMode )
                showImage = false;

            // The collapsed navigation pane header shows neither an image nor an expansion
            // indicator.
            if (isHeaderCollapsedInNavigationPaneStyle)
                showImage = false;

            if (showImage)
            {
                // The image is taken from the appearance, with the image list chosen by the
                // large-image setting.
                ImageUIElement imageElement = this.GetImageUIElement(oldElements, appData.GetImage(this.ImageList));


                this.InitializeImageUIElement(imageElement, ref appData);

                ChildElements.Add(imageElement);
            }

            if (false == isHeaderCollapsedInNavigationPaneStyle &&
                this.Group.SettingsResolved.ShowExpansionIndicator)
            {
                // Explorer bar style uses an expansion button at the right; toolbox style outside
                // edit mode uses an indicator at the left; other styles get neither.
                if (expBar.IsExplorerBarStyle)
                {
                    ExpansionButtonUIElement buttonElement = this.GetExpansionButtonUIElement(oldElements);

                    this.PositionExpansionButtonUIElement(buttonElement, ref appData);

                    ChildElements.Add(buttonElement);
                }
                else if (expBar.IsVisualStudio2005ToolboxStyle && !this.Group.IsInEditMode)
                {
                    GroupExpansionIndicatorUIElement expansionIndicatorElement = this.GetGroupExpansionIndicatorUIElement(oldElements);

                    this.PositionGroupExpansionIndicatorUIElement(expansionIndicatorElement, ref appData);

                    ChildElements.Add(expansionIndicatorElement);
                }
            }


			if ( isNavigationPaneHeader )
			{
				// Only the navigation pane header can carry the pane expansion button, and only
				// when the bar resolves it as visible.
				if ( expBar.NavigationPaneExpansionButtonVisibleResolved )
				{
					// The flag passed to the button is true while the pane is expanded.
					bool collapsed = !expBar.IsNavigationPaneCollapsed;
					NavigationPaneExpansionButtonUIElement elem = null;
					elem = UIElement.ExtractExistingElement( 
						oldElements, typeof( NavigationPaneExpansionButtonUIElement ), true ) as NavigationPaneExpansionButtonUIElement;
					// A reused button is re-initialized with the current flag instead of being
					// created again.
					if ( elem == null )
						elem = new NavigationPaneExpansionButtonUIElement( this, collapsed );
					else
						elem.Initialize( collapsed );
					PositionNavigationPaneExpansionButtonUIElement( elem );
					ChildElements.Add( elem );
				}
			} 
        }

        #endregion // PositionChildElements


        #region AccessibilityInstance

        /// <summary>
        /// Always return true
        /// </summary>
        public override bool IsAccessibleElement
        {
            get
            {
                // The header is always exposed to accessibility clients.
                return true;
            }
        }

        /// <summary>
        /// Returns the accessible object for the group header.
        /// </summary>
        public override System.Windows.Forms.AccessibleObject AccessibilityInstance
        {
            get
            {
                // The navigation pane header uses the group's separate navigation pane accessible
                // object, and every other header uses the group's normal one.
                if (!IsNavigationPaneHeader)
                    return Group.AccessibilityObject;
                else
                    return Group.NavigationPaneHeaderAccesibleObject;
            }
        }

        #endregion // AccessibilityInstance

        #region PositionNavigationPaneExpansionButtonUIElement

        /// <summary>
        /// Gap in pixels between the right border and the navigation pane expansion button.
        /// </summary>
        private static readonly int navigationPaneExpansionButtonPadding = 2;

        /// <summary>
        /// Sizes and places the navigation pane button at the right of the header, centered
        /// vertically.
        /// </summary>
        private void PositionNavigationPaneExpansionButtonUIElement( NavigationPaneExpansionButtonUIElement expansionButtonElement )
        {
            UltraExplorerBar bar = ExplorerBar;
            Metrics metrics = bar.Metrics;

            Rectangle r = RectInsideBorders;
            Rectangle rectInside = RectInsideButtonBorders;

            Padding border = metrics.Header.BorderThickness;

            Size newSize = NavigationPaneExpansionButtonUIElement.ElementSize;
            // Both dimensions are capped at the inside-button-borders height minus 2, so a 14
            // pixel inside height limits the button to 12 by 12.
            newSize.Width = Math.Min( newSize.Width, rectInside.Height - 2 );
            newSize.Height = Math.Min( newSize.Height, rectInside.Height - 2 );

            Rectangle newRect = r;

            // The button is right-aligned inside the borders. With a right edge of 200, a right
            // border of 1 and a width of 12, X is 200 - (1 + 2 + 12) = 185.
            newRect.X = newRect.Right -
                (
                border.Right +
                	UltraExplorerBarGroupHeaderUIElement.navigationPaneExpansionButtonPadding +
                	newSize.Width
                );

            // Centers the button on the inside-borders height using integer halves.
            newRect.Y += (r.Height / 2 ) - (newSize.Height / 2);

            newRect.Size = newSize;

            expansionButtonElement.Rect = newRect;
        }

        #endregion // PositionNavigationPaneExpansionButtonUIElement

        #region ShouldActivateGroupOnMouseDown

        /// <summary>
        /// Returns true here; a derived element returning false makes OnMouseDown skip activation
        /// and defer to the base handling.
        /// </summary>
        protected virtual bool ShouldActivateGroupOnMouseDown
        {
            get { return true; }
        }

        #endregion // ShouldActivateGroupOnMouseDown
    }

    #endregion // UltraExplorerBarGroupHeaderUIElement


}

#pragma warning restore 0246, 1591











#endregion Infragistics Source Cleanup (Region)
