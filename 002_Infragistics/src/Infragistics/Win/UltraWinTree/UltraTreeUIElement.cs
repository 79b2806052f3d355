using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// UI Element which is used by UltraTree.
	/// </summary>
	public class UltraTreeUIElement : ControlUIElementBase
	{
		private UltraTree		treeControl;
		private NodeClientAreaUIElement		nodeClientAreaUIElement;

		internal UltraTreeUIElement( UltraTree control ) : 
			base( control, control )
		{
			this.treeControl = control;
		}

		internal UltraTree TreeControl
		{
			get
			{
				return this.treeControl;
			}
		}

		/// <summary>
		/// Overridden. Returns the border style for control border drawing.
		/// </summary>
		public override Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				// A themed border is drawn as Solid whatever style is set, except for a style that
				// resolves to None, which always stays None.
				UIElementBorderStyle borderStyle = this.treeControl.BorderStyleResolved;

				if ( this.IsBorderThemed && borderStyle != UIElementBorderStyle.None )
					return UIElementBorderStyle.Solid;

				return this.treeControl.BorderStyleResolved;
			}
		}

		private bool IsBorderThemed
		{
			get
			{
				UltraTree tree = this.treeControl;

				// Theming applies only when the control opts in and the OS theme is active.
				// Otherwise the resolved border properties are not checked at all.
				if ( !tree.UseOsThemesResolved || !XPThemes.IsThemeActive )
					return false;

				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags flags = AppearancePropFlags.ThemedElementAlpha;

				tree.ResolveBorderProperties( ref appData, ref flags );

				// The border counts as unthemed only if the resolve cleared every requested flag
				// and left the alpha transparent. If any flag is still set, the border is treated
				// as themed.
				if ( flags == 0 && appData.ThemedElementAlpha == Alpha.Transparent )
					return false;

				return true;
			}
		}

		/// <summary>
		/// Overridden. we should never draw backcolor
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Overridden. we should never draw background image.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams )
		{
		}

		/// <summary>
		/// Initializes the appearance. This method is called whenever we have to resolve properties for the element's appearance.
		/// </summary>
		/// <param name="appearance">The AppearanceData that needs to be initialized and resolved</param>
		/// <param name="requestedProps">The property flags that were requested to be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.treeControl.ResolveBorderProperties( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Overridden. Repositions the child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			UIElementsCollection oldChildElements = this.ChildElements;

			// Clearing the collection forces a fresh list. The old children stay reachable through
			// oldChildElements so they can be reused below.
			this.childElementsCollection = null;

			// Try to extract the old node client area uielement so we can recycle it.
			// 
			NodeClientAreaUIElement ncae = 
				(NodeClientAreaUIElement)UIElement.ExtractExistingElement( oldChildElements, 
				typeof( NodeClientAreaUIElement ), true );

			bool neededToCreateNCAE = null == ncae;

			if ( neededToCreateNCAE )
				ncae = new NodeClientAreaUIElement( this );

			this.nodeClientAreaUIElement = ncae;

			// The recycled node area is dirtied so its children are rebuilt for the new rect
			// before VerifyChildElements is called below.
			ncae.DirtyChildElements( false );

			Rectangle rect = this.RectInsideBorders;

			// IsScrollShown sometimes throws an access violation exception.
			//
			try
			{
				// The node area gives up the width of a visible vertical bar and the height of a
				// visible horizontal bar. For example, a 200 by 150 interior with a 17 pixel bar
				// each way leaves 183 by 133. If the check throws, the full interior is kept.
				if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.vertical ) )
				{
					int width = rect.Width;
					
					Rectangle vScrollRect = this.treeControl.ScrollbarControl.VScrollRect;						

					rect.Width = width - vScrollRect.Width;
				}
				if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.horizontal ) )
				{
					int height = rect.Height;
					
					Rectangle hScrollRect = this.treeControl.ScrollbarControl.HScrollRect;					

					rect.Height = height - hScrollRect.Height;
				}
			}
			catch
			{
			}

			UltraTree ultraTree = this.Control as UltraTree;

			// The column header area for the outlook express view style.
			//
			if ( ultraTree.ColumnSettings.SettingsResolved.HasSeparateHeaderAreaInOutlookExpressViewStyle )
			{
				ColumnSetLayoutManager outlookExpressColumnSetLayoutManager = null;

				UltraTreeColumnSet columnSet = ultraTree.ColumnSettings.OutlookExpressDisplayColumnSet;

				if ( null != columnSet )
				{
					ColumnHeaderAreaUIElement hae = UIElement.ExtractExistingElement( oldChildElements, 
						typeof( ColumnHeaderAreaUIElement ), true ) as ColumnHeaderAreaUIElement;

					if ( null == hae )
						hae = new ColumnHeaderAreaUIElement( this, columnSet );
					else
						hae.Initialize( columnSet );

					ColumnSetLayoutManager lm = columnSet.LayoutManager;

					Size areaSize = lm.HeaderAreaSize;

					// The header area is shifted left by the horizontal scroll offset so it stays
					// aligned with the scrolled node columns.
					int scrollPos = ultraTree.GetScrollPosition( ScrollBarType.horizontal );

					int left = rect.Left - scrollPos;

					Rectangle tmpRect = this.RectInsideBorders;

					// Make sure it doesn't exceed the width of the column set.
					//
					areaSize.Width = Math.Min( areaSize.Width, tmpRect.Width - left );

					hae.Rect = new Rectangle( new Point( left, rect.Top ), areaSize );

					this.ChildElements.Add( hae );

					// The node area starts below the headers, so the header height is taken from
					// the top of the remaining rect.
					rect.Y += areaSize.Height;
					rect.Height -= areaSize.Height;
				}
			}

			ncae.Rect = rect;

			ChildElements.Add( ncae );
			ncae.VerifyChildElements();

			UltraTreeDisplayStyle displayStyle = this.TreeControl.DisplayStyleResolved;
			Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle viewStyle;
			switch ( displayStyle )
			{
				// Any unknown display style falls back to the default scrollbar look.
				default:
				case UltraTreeDisplayStyle.Standard:
					viewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default;
					break;
				case UltraTreeDisplayStyle.WindowsVista:
					viewStyle = Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.WindowsVista;
					break;
			}
			this.TreeControl.ScrollbarControl.VerticalScroll.ViewStyle = viewStyle;
			this.TreeControl.ScrollbarControl.HorizontalScroll.ViewStyle = viewStyle;

			// Move the scrollbars after the ncae so the scrollbars are drawn after the nca was drawn
			
			if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.vertical ) )
			{
				VerticalScrollbarUIElement vScrollbarElement = 
					(VerticalScrollbarUIElement)UIElement.ExtractExistingElement( oldChildElements, 
					typeof( VerticalScrollbarUIElement ), true );

				if ( null == vScrollbarElement )
					vScrollbarElement = new VerticalScrollbarUIElement( this, this.TreeControl.ScrollbarControl.VerticalScroll );

				vScrollbarElement.initialize( (UltraTree)this.Control );

                Rectangle vScrollRect = ((UltraTree)this.Control).ScrollbarControl.VScrollRect;
				vScrollbarElement.Rect = vScrollRect;

				this.ChildElements.Add( vScrollbarElement );

				// The scrollbar element must be in ChildElements and its rect set before it is
				// shown, so the region it occupies is already laid out.
				treeControl.ShowScrollBar( ScrollBarType.vertical, true );
			}
			else
			{
				treeControl.ShowScrollBar( ScrollBarType.vertical, false );

				VerticalScrollbarUIElement vScrollbarElement = 
					(VerticalScrollbarUIElement)UIElement.ExtractExistingElement( oldChildElements, 
					typeof( VerticalScrollbarUIElement ), true );

				// A hidden bar's old element is not added back. Its scroll info is reset so stale
				// state does not survive until the bar is shown again.
				if ( null != vScrollbarElement )
					vScrollbarElement.ResetScrollInfo( );
			}
			
			if ( ((IScrollableControl)this.Control).IsScrollShown( ScrollBarType.horizontal ) )
			{
				HorizontalScrollbarUIElement hScrollbarElement = 
					(HorizontalScrollbarUIElement)UIElement.ExtractExistingElement( oldChildElements, 
					typeof( HorizontalScrollbarUIElement ), true );

				if ( null == hScrollbarElement )
					hScrollbarElement = new HorizontalScrollbarUIElement( this, this.TreeControl.ScrollbarControl.HorizontalScroll );

				hScrollbarElement.initialize((UltraTree)this.Control );

				hScrollbarElement.Rect = ((UltraTree)this.Control).ScrollbarControl.HScrollRect;
				this.ChildElements.Add( hScrollbarElement );

				treeControl.ShowScrollBar( ScrollBarType.horizontal, true );
			}
			else
			{
				treeControl.ShowScrollBar( ScrollBarType.horizontal, false );

				HorizontalScrollbarUIElement hScrollbarElement = 
					(HorizontalScrollbarUIElement)UIElement.ExtractExistingElement( oldChildElements, 
					typeof( HorizontalScrollbarUIElement ), true );

				if ( null != hScrollbarElement )
					hScrollbarElement.ResetScrollInfo( );
			}

			if ( this.TreeControl.ScrollbarControl.ShowIntersectionElement )
			{
				Rectangle simpleMapRect = this.treeControl.ScrollbarControl.IntersectionElementRect;

				ScrollbarIntersectionUIElement sMap = (ScrollbarIntersectionUIElement)
					UIElement.ExtractExistingElement( oldChildElements, typeof( ScrollbarIntersectionUIElement ), true );

				if ( null == sMap )
					sMap = new ScrollbarIntersectionUIElement( this );

				// Unlike the scrollbars, the corner element is added before its rect is assigned.
				this.ChildElements.Add( sMap );

				sMap.Rect = simpleMapRect;
			}
		}


		/// <summary>
		/// Message pre processing routines. Overridden.
		/// </summary>
		/// <param name="msgInfo"></param>
		/// <returns></returns>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			// Focus is taken before the mouse is processed. Returning false lets the normal
			// mouse-down handling continue.
			if ( this.Enabled && !this.Control.ContainsFocus )
				TreeUtils.FocusControl(this.Control);

			return false;
		}

		/// <summary>
		/// User-define click action mapping. Overridden from ControlUIElementBase.
		/// </summary>
		/// 
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.treeControl.GetKeyActionMappings( );
			}
		}

		/// <summary>
		/// Called when UIElement.PerformAction is performed. Overridden.
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shiftKeyDown"></param>
		/// <param name="ctlKeyDown"></param>
		/// <returns></returns>
		protected override bool PerformKeyAction( System.Enum actionCode, bool shiftKeyDown, bool ctlKeyDown )
		{
			return this.treeControl.PerformKeyAction( actionCode, shiftKeyDown, ctlKeyDown );
		}

		/// <summary>
		/// Called to determine the current state of the control. When overriding this method, please be sure to call the base implementation as well to include the existing states.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return this.treeControl.GetCurrentState( );
			}
		}

		#region OnFontChanged

		/// <summary>
		/// Called when the font of the control changes.
		/// </summary>
		protected override void OnFontChanged( )
		{
			// The row extents and other metrics like header height and scroll bar extents
			// are invalid now. Bump up the metrics version.
			//
			this.TreeControl.BumpMetricsVersion( );

			base.OnFontChanged( );
		}
		#endregion

		#region SupportsVerticalMousePanning

		/// <summary>
		/// Overridden. Returns true if the element supports vertical panning with the mouse on the CustomElement
		/// </summary>
		protected override bool SupportsVerticalMousePanning
		{
			get
			{
				UltraTree tree = this.Control as UltraTree;

				// The tree can pan vertically only when some visible node is out of view.
				return !tree.AllVisibleNodesAreInView;
			}
		}

		#endregion // SupportsVerticalMousePanning 

		#region SupportsHorizontalMousePanning

		/// <summary>
		/// Overridden. Returns true if the element supports horizontal panning with the mouse on the CustomElement
		/// </summary>
		protected override bool SupportsHorizontalMousePanning
		{
			get
			{
				// if horizontal scroll bar element exists then panning is supported
				if ( null != this.ControlElement.GetDescendant( typeof( HorizontalScrollbarUIElement ) ) )
					return true;

				// No scrollbars. Return false.
				//
				return false;
			}
		}

		#endregion // SupportsHorizontalMousePanning 

		#region OnMousePanHorizontal

		/// <summary>
		/// Overridden. Used by mouse panning to move the control horizontally
		/// </summary>
		/// <param name="delta">Difference in pixels between location of mouse at the time of mouse panning being started</param>
		protected override void OnMousePanHorizontal(int delta)
		{
			// The target position is clamped to the range 0 through MaximumDragValue. When
			// clamping leaves the position unchanged, no scroll event is raised.
			int newPos = treeControl.ScrollbarControl.HScrollPosition + delta;
			Infragistics.Win.UltraWinScrollBar.ScrollBarInfo hsi = treeControl.ScrollbarControl.HorizontalScroll;

			if ( newPos > hsi.MaximumDragValue )
				newPos = hsi.MaximumDragValue;
			else if ( newPos < 0 )
				newPos = 0;

			if ( newPos != this.treeControl.ScrollbarControl.HScrollPosition )
			{
				treeControl.ScrollbarControl.HScrollPosition = newPos;
				System.Windows.Forms.ScrollEventType type = 
                    (delta > 0 ? System.Windows.Forms.ScrollEventType.SmallIncrement : System.Windows.Forms.ScrollEventType.SmallDecrement);                
				System.Windows.Forms.ScrollEventArgs e = new System.Windows.Forms.ScrollEventArgs( type, newPos );
				this.treeControl.ScrollbarControl.OnHorizontalScroll(null, e);
			}

		}
		#endregion // OnMousePanHorizontal
		#region OnMousePanVertical

		/// <summary>
		/// Overridden. Used by mouse panning to move the control vertically
		/// </summary>
		/// <param name="delta">Difference in pixels between location of mouse at the time of mouse panning being started</param>
		protected override void OnMousePanVertical(int delta)
		{
			// pan a node at a time. divide the incoming delta by the average node height, which is hard coded right now to
			// 12
			//
			int lineDelta = delta / 12;

			// TopNode is dereferenced without a check, so this requires the tree to have a top
			// node whenever panning is possible.
			int newVisibleIndex = treeControl.TopNode.VisibleIndex + lineDelta;

			if ( newVisibleIndex < 0 )
				newVisibleIndex = 0;
			else
			{
				int max = treeControl.VisibleNodesManager.MaxTopNodeVisibleIndex;

				if ( newVisibleIndex > max )
					newVisibleIndex = max;
			}

			if ( newVisibleIndex != treeControl.TopNode.VisibleIndex )
			{
				System.Windows.Forms.ScrollEventType type = 
                    (lineDelta > 0 ? System.Windows.Forms.ScrollEventType.SmallIncrement : System.Windows.Forms.ScrollEventType.SmallDecrement);                
                System.Windows.Forms.ScrollEventArgs e = new System.Windows.Forms.ScrollEventArgs(type, newVisibleIndex);
				// Only the scroll event is raised here. Unlike horizontal panning, nothing assigns
				// a position directly, so the handler is relied on to move the top node.
				this.treeControl.ScrollbarControl.OnVerticalScroll(null, e);
			}
		}
		#endregion // OnMousePanVertical

		#region OnInkProviderRegistrationChanged

		internal protected override void OnInkProviderRegistrationChanged(
			Infragistics.Win.IInkProvider inkProvider,
			int inkProviderListVersion
		)
		{
			// Ink elements are affected by the metrics
			//
			this.treeControl.BumpMetricsVersion();

			base.OnInkProviderRegistrationChanged (inkProvider, inkProviderListVersion);
		}
		#endregion //OnInkProviderRegistrationChanged

		#region OnInkProviderStateChange

		internal protected override void OnInkProviderStateChange(
			bool invalidate
		)
		{
			// Ink elements are affected by the metrics
			//
			this.treeControl.BumpMetricsVersion();

			base.OnInkProviderStateChange (invalidate);
		}
		#endregion //OnInkProviderStateChange

		#region DrawTheme

		/// <summary>
		/// Overridden. Can be used by the element to override theming for itself.
		/// </summary>
		/// <param name="drawParams"></param>
		/// <returns></returns>
		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			// With no border there is nothing to theme, and returning false leaves drawing to the
			// non-themed path.
			if ( this.BorderStyle == UIElementBorderStyle.None )
				return false;

			// Both of these calls are empty overrides on this element, so only the themed tree
			// view background is painted.
			this.DrawBackColor( ref drawParams );
			this.DrawImageBackground( ref drawParams );

			return XPThemes.TreeView.DrawBackground( true, ref drawParams, this.Rect, drawParams.InvalidRect );
		}
		#endregion // DrawTheme

		#region GetGlyphInfo   
    
		/// <summary>
		/// Returns the GlyphInfo object for the glyph type.
		/// </summary>
		/// <param name="glyphType"></param>
		/// <param name="glyphInfo"></param>
		/// <returns></returns>
		protected internal override bool GetGlyphInfo( Infragistics.Win.GlyphType glyphType, out GlyphInfoBase glyphInfo )
		{
			Infragistics.Win.AppStyling.ComponentRole role = this.ComponentRole;

			if ( null != role )
			{
				Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = role.GetResolutionOrderInfo( );

				// Glyphs from the style are used only when the role's resolution order includes
				// the style. The order of choice is the role's own glyph, then the glyph for its
				// view style. With no match the result is false and the base is not consulted.
				if ( orderInfo.UseStyleAfter || orderInfo.UseStyleBefore )
				{
					// Get the glyph from the role's glyph info first.
					// 
					switch ( glyphType )
					{
						case Infragistics.Win.GlyphType.CheckBox:
							glyphInfo = role.CheckBoxGlyphInfo;
							break;
						case Infragistics.Win.GlyphType.RadioButton:
							glyphInfo = role.RadioButtonGlyphInfo;
							break;
						default:
							glyphInfo = null;
							break;
					}
					if ( null != glyphInfo )
						return true;

					// Apply the Office2007 glyphs.
					//
					switch ( role.ViewStyle )
					{
						case Infragistics.Win.AppStyling.ViewStyle.Office2007:
							switch ( glyphType )
							{
								case Infragistics.Win.GlyphType.CheckBox:
									glyphInfo = UIElementDrawParams.Office2007CheckBoxGlyphInfo;
									break;
								case Infragistics.Win.GlyphType.RadioButton:
									glyphInfo = UIElementDrawParams.Office2007RadioButtonGlyphInfo;
									break;
								default:
									glyphInfo = null;
									break;
							}
							break;
						case Infragistics.Win.AppStyling.ViewStyle.ScenicRibbon:
							switch ( glyphType )
							{
								case Infragistics.Win.GlyphType.CheckBox:
									glyphInfo = UIElementDrawParams.ScenicRibbonCheckBoxGlyphInfo;
									break;
								case Infragistics.Win.GlyphType.RadioButton:
									glyphInfo = UIElementDrawParams.ScenicRibbonRadioButtonGlyphInfo;
									break;
								default:
									glyphInfo = null;
									break;
							}
							break;
					}
					return null != glyphInfo;
				}
			}

			return base.GetGlyphInfo( glyphType, out glyphInfo );
		}
		#endregion // GetGlyphInfo

		#region InternalSetElementsChanged

		/// <summary>
		/// Internal method that's invoked which in turn invokes the SetElementsChanged event.
		/// </summary>
		protected override void InternalSetElementsChanged( )
		{
			base.InternalSetElementsChanged( );
		}
		#endregion // InternalSetElementsChanged


		#region Rect

		/// <summary>
		/// Overridden. Sets/gets the screen coordinates of the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be used to directly set the screen coordinates of the element. Typically, you would need to do this when implementing the InitializeRect event handler to position a custom element.</p>
		/// </remarks>
		public override System.Drawing.Rectangle Rect
		{
			get
			{
				return base.Rect;
			}
			set
			{
				// Only change the metrics if the rect actually was changed.
				//
				if ( value != this.Rect )
					this.treeControl.BumpMetricsVersion( );

				base.Rect = value;
			}
		}

		#endregion // Rect

		#region NodeClientAreaUIElement
	
		internal NodeClientAreaUIElement NodeClientAreaUIElement
		{
			get
			{
				return this.nodeClientAreaUIElement;
			}
		}
		#endregion //NodeClientAreaUIElement
 
	}
}
