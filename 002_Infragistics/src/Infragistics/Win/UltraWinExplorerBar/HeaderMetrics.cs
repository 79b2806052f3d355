/*
 * Computes and caches the pixel metrics that layout code uses to size the group headers, items and
 * navigation pane of an UltraExplorerBar. Padding values are built lazily on first read, chosen by
 * view style, theme state and control style, and kept until the matching ResetCachedMetrics call
 * sets them back to null. HeaderMetrics.GetHeight and ItemMetrics.GetHeight combine these paddings
 * with measured text, editor and image sizes. NavigationPaneMetrics.VerifyMetrics calls
 * HeaderMetrics.GetHeight for each visible group to split the pane's height into a header area, a
 * current group area and overflow buttons. It recomputes when marked dirty, and on every call
 * while the visible groups are being verified.
 */
using System;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinExplorerBar
{
	// HeaderMetrics, ItemMetrics and NavigationPaneMetrics classes encapsulate
	// code to determine metrics of various UltraExplorerBar elements.
	//
	/// <summary>
	/// Group header metrics class.
	/// </summary>
	internal class HeaderMetrics
	{
        #region Member Vars

        /// <summary>
        /// Control whose style and theme flags select the paddings below; it is assigned only in
        /// the constructor.
        /// </summary>
        private UltraExplorerBar explorerBar;

		/// <summary>
		/// Each Padding field stays null until its property first reads it, and ResetCachedMetrics
		/// sets it back to null, so null means not yet computed for the current style.
		/// </summary>
		private Padding focusRectPadding;
		private Padding imagePadding;
		private Padding textPadding;
		private Padding paddingBetweenTextAndImage;
		/// <summary>
		/// Shared zero values are returned while the control is not in explorer bar style, and the
		/// cached fields are left untouched.
		/// </summary>
		private readonly Padding expandButtonPaddingZero = new Padding( 0,0,0,0 );
		private Padding expandButtonPadding;
		private Padding textPaddingNavigationPaneHeader;
		private readonly Size expandButtonSizeZero = new Size( 0, 0 );
		/// <summary>
		/// Size.Empty marks the button size as not yet computed; ResetCachedMetrics restores it.
		/// </summary>
		private Size expandButtonSize = Size.Empty;
        private Padding borderThickness;
        private readonly Padding borderThicknessZero = new Padding(0, 0, 0, 0);

        #endregion //Member Vars

        #region Constructor

        internal HeaderMetrics( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}

        #endregion //Constructor
        
        #region BorderThickness

		/// <summary>
		/// Themed controls take the border from the theme's normal group header margins, mapped
		/// Left, Top, Right, Bottom; otherwise there is a one pixel border on each side. The value
		/// is cached, so a theme change shows only after ResetCachedMetrics.
		/// </summary>
		internal Padding BorderThickness
		{
			get
			{
				if ( !explorerBar.IsExplorerBarStyle )
					return borderThicknessZero;

				if ( null == borderThickness )
				{
					if ( explorerBar.ThemesActive )
					{
						Win.Margins margins = XPThemes.Explorer.GetHeaderBorderThicknesses( ThemedExplorer.HeaderType.NormalGroupHeader );
						borderThickness = new Padding( margins.Left, margins.Top, margins.Right, margins.Bottom );
					}
					else
						borderThickness = new Padding( 1,1,1,1 );
				}

				return borderThickness;
			}
		}
        #endregion //BorderThickness

        #region ExpandButtonSize
		/// <summary>
		/// With themes on, the expand and collapse buttons are measured in their normal state and
		/// the larger width and the larger height are kept, so one size fits both states: for
		/// example 17x17 and 19x18 give 19x18. It falls back to 19x19 when themes are off or no
		/// cached Graphics is available.
		/// </summary>
		internal Size ExpandButtonSize
		{
			get
			{
				if ( !explorerBar.IsExplorerBarStyle )
					return expandButtonSizeZero;

				if ( Size.Empty == expandButtonSize )
				{
					if ( explorerBar.ThemesActive )
					{
						Graphics graphics = DrawUtility.GetCachedGraphics( explorerBar );
						if ( null != graphics  )
						{
							Size expandButtonItemSizeExpanded = XPThemes.Explorer.GetButtonSize( 
								ThemedExplorer.ExplorerButtonType.NormalGroupExpand, 
								ThemedExplorer.ExplorerButtonState.Normal, 
								graphics ); 

							Size expandButtonItemSizeNotExpanded = XPThemes.Explorer.GetButtonSize( 
								ThemedExplorer.ExplorerButtonType.NormalGroupCollapse, 
								ThemedExplorer.ExplorerButtonState.Normal, 
								graphics ); 

							DrawUtility.ReleaseCachedGraphics( graphics );
							graphics = null;

							expandButtonSize = new Size(
								Math.Max( expandButtonItemSizeExpanded.Width, expandButtonItemSizeNotExpanded.Width ),
								Math.Max( expandButtonItemSizeExpanded.Height, expandButtonItemSizeNotExpanded.Height ) );
						}
						else
							expandButtonSize = new Size( 19, 19 );
					}
					else
						expandButtonSize = new Size( 19, 19 );
				}

				return expandButtonSize;
			}
		}
        #endregion //ExpandButtonSize

        #region ExpandButtonPadding

		/// <summary>
		/// With themes on, this comes from the theme's normal group header padding; otherwise it is
		/// 1 left, 2 top, 4 right and 2 bottom. It is zero outside explorer bar style.
		/// </summary>
		internal Padding ExpandButtonPadding
		{
			get
			{
				if ( !explorerBar.IsExplorerBarStyle )
					return expandButtonPaddingZero;

				if ( null == expandButtonPadding )
				{
					if ( explorerBar.ThemesActive )
					{
						Win.Margins margins = XPThemes.Explorer.GetHeaderPadding( ThemedExplorer.HeaderType.NormalGroupHeader );
						expandButtonPadding = new Padding( margins.Left, margins.Top, margins.Right, margins.Bottom );
					}
					else
						expandButtonPadding = new Padding( 1,2,4,2 );
				}

				return expandButtonPadding;
			}
		}

		/// <summary>
		/// Left plus right expand button padding, e.g. 1 + 4 = 5 with themes off.
		/// </summary>
		internal int ExpandButtonPaddingHorzTotal
		{
			get
			{
				return ExpandButtonPadding.Left + ExpandButtonPadding.Right;
			}
		}
        #endregion //ExpandButtonPadding

        #region FocusRectPadding

        /// <summary>
        /// Depends only on whether the view style is ExplorerBar (2,2,2,0) or not (3,3,3,2); unlike
        /// the border and button values, it is not zeroed outside explorer bar style.
        /// </summary>
        internal Padding FocusRectPadding
		{
			get
			{
				if ( null == focusRectPadding )
				{
					if ( explorerBar.IsViewStyleExplorerBar )
						focusRectPadding = new Padding( 2, 2, 2, 0 );
					else
						focusRectPadding = new Padding( 3, 3, 3, 2 );
				}

				return focusRectPadding;
			}
		}
        #endregion //FocusRectPadding

        #region ImagePadding

        /// <summary>
        /// 1 on each side in the ExplorerBar view style and 3 otherwise; GetHeight adds
        /// ImagePaddingVertTotal (2 or 6) to the header image height.
        /// </summary>
        internal Padding ImagePadding
		{
			get
			{
				if ( null == imagePadding )
				{
					if ( explorerBar.IsViewStyleExplorerBar )
						imagePadding = new Padding( 1,1,1,1 );
					else
						imagePadding = new Padding( 3,3,3,3 );
				}

				return imagePadding;
			}
		}

		internal int ImagePaddingHorzTotal
		{
			get
			{
				return ImagePadding.Left + ImagePadding.Right;
			}
		}

		internal int ImagePaddingVertTotal
		{
			get
			{
				return ImagePadding.Top + ImagePadding.Bottom;
			}
		}
        #endregion //ImagePadding

        #region PaddingBetweenTextAndImage

        /// <summary>
        /// Always 3 on every side, but it is still cached and cleared like the other paddings.
        /// </summary>
        internal Padding PaddingBetweenTextAndImage
		{
			get
			{
				if ( null == paddingBetweenTextAndImage )
					paddingBetweenTextAndImage = new Padding( 3,3,3,3 );

				return paddingBetweenTextAndImage;
			}
		}
        #endregion //PaddingBetweenTextAndImage

        #region TextPadding

        /// <summary>
        /// Styles are tested in order: toolbox style first, then the ExplorerBar, Office2003 and
        /// VisualStudio2005 view styles, else 3 all around. The first match wins, so a
        /// toolbox-style control gets 3,1,3,1 whatever its view style.
        /// </summary>
        internal Padding TextPadding
		{
			get
			{
				if ( null == textPadding )
				{
					if ( explorerBar.IsToolboxStyle )
					{
						textPadding = new Padding( 3,1,3,1 );
					}
					else if ( explorerBar.IsViewStyleExplorerBar )
					{
						textPadding = new Padding( 11,5,1,4 );
					}
					else if ( explorerBar.IsViewStyleOffice2003 )
					{
						textPadding = new Padding( 3,5,3,5 );
					}
					else if (explorerBar.IsViewStyleVisualStudio2005 )
					{
						textPadding = new Padding( 3,1,0,0 );
					}
					else
					{
						textPadding = new Padding( 3,3,3,3 );
					}
				}

				return textPadding;
			}
		}

		/// <summary>
		/// Used instead of TextPadding when GetHeight measures the header shown in the navigation
		/// pane; it is 1 on each side for every style.
		/// </summary>
		internal Padding TextPaddingNavigationPaneHeader
		{
			get
			{
				if ( null == textPaddingNavigationPaneHeader )
					textPaddingNavigationPaneHeader = new Padding( 1, 1, 1, 1 );

				return textPaddingNavigationPaneHeader;
			}
		}

		internal int TextPaddingHorzTotal
		{
			get
			{
				return TextPadding.Left + TextPadding.Right;
			}
		}

		internal int TextPaddingHorzTotalNavigationPaneHeader
		{
			get
			{
				return TextPaddingNavigationPaneHeader.Left + TextPaddingNavigationPaneHeader.Right;
			}
		}

		/// <summary>
		/// Top plus bottom text padding, e.g. 5 + 4 = 9 in the ExplorerBar view style; GetHeight
		/// adds it to the measured text height.
		/// </summary>
		internal int TextPaddingVertTotal
		{
			get
			{
				return TextPadding.Top + TextPadding.Bottom;
			}
		}

		internal int TextPaddingVertTotalNavigationPaneHeader
		{
			get
			{
				return TextPaddingNavigationPaneHeader.Top + TextPaddingNavigationPaneHeader.Bottom;
			}
		}
        #endregion //TextPadding

        #region ExpansionIndicatorWidthAndHeight

		/// <summary>
		/// Fixed pixel size used for both width and height; being static, it is unaffected by
		/// ResetCachedMetrics.
		/// </summary>
		internal static int ExpansionIndicatorWidthAndHeight
		{
			get
			{
				return 9;
			}
		}
        #endregion //ExpansionIndicatorWidthAndHeight
        
        #region ExpansionIndicatorHorizontalOffset

        internal static int ExpansionIndicatorHorizontalOffset
		{
			get
			{
				return 5;
			}
		}
        #endregion //ExpansionIndicatorHorizontalOffset

        #region GetHeight

		/// <summary>
		/// Measures the header as a normal group header rather than a navigation pane header.
		/// </summary>
		internal int GetHeight( UltraExplorerBarGroup group, int width )
		{
			return GetHeight( group, width, false );
		}

		/// <summary>
		/// Returns the larger of the padded text height and the padded image height, plus
		/// pressed-state button borders where they apply, and in explorer bar style at least the
		/// padded expand button height. It returns 0 when the group has no control, its header is
		/// hidden, or a navigation pane header is requested while that header is hidden; a null
		/// group throws ArgumentException.
		/// </summary>
		internal int GetHeight( UltraExplorerBarGroup group, int width, bool isNavigationPaneHeader )
		{
			if ( null == group )
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_22" ) );

			UltraExplorerBar explorerBar = group.ExplorerBar;
			if ( null == explorerBar )
				return 0;

			if ( !group.SettingsResolved.HeaderVisible )
				return 0;

			if ( isNavigationPaneHeader && !explorerBar.NavigationCurrentGroupAreaHeaderVisible )
				return 0;

			int textHeight = 0;
			int maxHeight = 0;

			// Get resolved appearance.
			// 
			AppearanceData appearanceData = new AppearanceData( );
			// Only font, image and image alignment settings are resolved; appearanceData is later
			// passed to GetWidthAvailableForHeaderText as well.
			AppearancePropFlags resolveHeaderAppearanceFlags = AppearancePropFlags.FontName 
				| AppearancePropFlags.ImageHAlign
				| AppearancePropFlags.Image 
				| AppearancePropFlags.FontBold 
				| AppearancePropFlags.FontItalic 
				| AppearancePropFlags.FontUnderline 
				| AppearancePropFlags.FontStrikeout 
				| AppearancePropFlags.FontSize;
			group.ResolveHeaderAppearance( ref appearanceData, ref resolveHeaderAppearanceFlags, 
				group.IsInEditMode, group.IsHeaderHotTracking, group.Active, group.Selected, group.IsDisplayingLargeHeaderImages,
				isNavigationPaneHeader );

			// Get the resolved font.
			//
			Font groupFont = explorerBar.Font;
			// Holds a font created from the appearance so that it can be disposed after measuring;
			// the control's own font is not disposed here.
			Font tempFont = null;
			if ( appearanceData.HasFontData )
			{
				tempFont = appearanceData.CreateFont( groupFont );
				if ( null != tempFont )
					groupFont = tempFont;
			}

			Graphics graphics = DrawUtility.GetCachedGraphics( explorerBar );
			// Null or empty text is replaced by a sample string, so the header still gets one line
			// of height.
			string text = group.Text != null && group.Text.Length > 0 ? group.Text : "Wj";
			SizeF ssizeFont = DrawUtility.MeasureString( graphics, text, groupFont, DrawUtility.GetGdiDrawStringFlags(explorerBar) );
			Size fontHeight = ssizeFont.ToSize( );

			// Wrapping is measured only when more than one line is allowed and there is real text.
			// Example: a 13 pixel line, MaxLines 2 and wrapped text measuring 39 give min(26, 39)
			// = 26.
			if ( group.SettingsResolved.MaxLines > 1 && null != group.Text && group.Text.Length > 0 )
			{
				int textAndMarginWidth = UltraExplorerBarUtility.GetWidthAvailableForHeaderText( group, width, ref appearanceData, isNavigationPaneHeader );
				textAndMarginWidth -= ( 2 + 2 ); // text padding is being reserved for italics
				SizeF textSize = DrawUtility.MeasureString( graphics, group.Text, groupFont, textAndMarginWidth, DrawUtility.GetGdiDrawStringFlags(explorerBar) );
				Size textAreaSize = textSize.ToSize( );
				textHeight = Math.Min( fontHeight.Height * group.SettingsResolved.MaxLines, textAreaSize.Height );
			}
			else
			{
				textHeight = fontHeight.Height;
			}

			// Navigation pane headers add TextPaddingNavigationPaneHeader (2 vertically) and
			// others add TextPadding, e.g. 13 + 5 + 5 = 23 in the Office2003 view style.
			if ( isNavigationPaneHeader )
				textHeight = textHeight + explorerBar.Metrics.Header.TextPaddingVertTotalNavigationPaneHeader;
			else
				textHeight = textHeight + explorerBar.Metrics.Header.TextPaddingVertTotal;
			
			// The Graphics is released and the temporary font disposed before the image and border
			// math, which needs neither.
			DrawUtility.ReleaseCachedGraphics( graphics );

			if ( null != tempFont )
				tempFont.Dispose( );

			// Get the maximum height
			//
			int imageHeight = 0;
			// The image counts unless all three hold: explorer bar style, ExplorerBar view style
			// and large group header images resolved. Its height is GroupHeaderImageSize.Height
			// plus ImagePaddingVertTotal, e.g. 16 + 6 = 22.
			if ( null != appearanceData.Image 
				&& ( !explorerBar.IsExplorerBarStyle || !explorerBar.IsViewStyleExplorerBar || !explorerBar.UseLargeGroupHeaderImagesResolved ) )
			{
				imageHeight = explorerBar.GroupHeaderImageSize.Height + explorerBar.Metrics.Header.ImagePaddingVertTotal;
			}
			
			maxHeight = Math.Max( textHeight, imageHeight );

			int headerContentVertOffset = 0;
			int headerButtonBorderTop = 0;
			int headerButtonBorderBottom = 0;

			// Unless the view style is ExplorerBar with themes active, the borders of the header
			// button style in the MouseDown state are added around the content, e.g. 2 + 2 = 4.
			if ( !explorerBar.IsViewStyleExplorerBar || !explorerBar.ThemesActive )
			{
				UIElementBorderWidths borderWidths = DrawUtility.CalculateButtonBorderWidths( 
					group.SettingsResolved.HeaderButtonStyle, UIElementButtonState.MouseDown );
				headerButtonBorderTop = borderWidths.Top;
				headerButtonBorderBottom = borderWidths.Bottom;
				headerContentVertOffset = borderWidths.Top + borderWidths.Bottom;
			}

			// This check uses the control passed to the constructor. The header must also fit the
			// expand button: its height plus vertical ExpandButtonPadding plus either the button
			// borders above or BorderThickness. With themes off and no button borders that is 19 +
			// 2 + 2 + 1 + 1 = 25, so a content height of 23 becomes 25.
			if ( this.explorerBar.IsExplorerBarStyle )
			{
				Size expandButtonItemSize = this.ExpandButtonSize;
				int expandButtonItemHeight = expandButtonItemSize.Height + this.ExpandButtonPadding.Top + this.ExpandButtonPadding.Bottom;
				if ( headerButtonBorderTop > 0 || headerButtonBorderBottom > 0 )
					expandButtonItemHeight += ( headerButtonBorderTop + headerButtonBorderBottom );
				else
					expandButtonItemHeight += ( this.BorderThickness.Top + this.BorderThickness.Bottom );

				return Math.Max( maxHeight + headerContentVertOffset, expandButtonItemHeight );
			}

			return maxHeight + headerContentVertOffset;		
		}
        #endregion //GetHeight

        #region ResetCachedMetrics

		/// <summary>
		/// Clears every cached header padding and the button size so the next read recomputes them
		/// from the current style and theme, then dirties the groups' cached header heights, which
		/// were derived from these values.
		/// </summary>
		internal void ResetCachedMetrics( )
		{
			imagePadding = null;
			textPadding = null;
			paddingBetweenTextAndImage = null;
			focusRectPadding = null;
			textPaddingNavigationPaneHeader = null;
			expandButtonSize = Size.Empty;
			expandButtonPadding = null;
			borderThickness = null;

			// Call to mark cached heights dirty.
			//
			explorerBar.Groups.DirtyCachedHeaderHeights( );
		}
        #endregion //ResetCachedMetrics
	
	}

	/// <summary>
	/// Internal padding class.
	/// </summary>
	internal class Padding
	{
        #region Member Vars

        private int left;
		private int top;
		private int right;
		private int bottom;

        #endregion //Member Vars

        #region Constructor
        
        /// <summary>
        /// Four-sided spacing in pixels whose values are set only here and exposed through
        /// read-only properties, so one instance can be shared, as the static ItemMetrics paddings
        /// are.
        /// </summary>
        internal Padding( int left, int top, int right, int bottom )
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}
        #endregion //Constructor

        #region Internal Properties

        #region Left

        internal int Left
		{
			get
			{
				return this.left;
			}
		}
        #endregion //Left
        
        #region Top

        internal int Top
		{
			get
			{
				return this.top;
			}
		}
        #endregion //Top

        #region Right

        internal int Right
		{
			get
			{
				return this.right;
			}
		}
        #endregion //Right

        #region Bottom

        internal int Bottom
		{
			get
			{
				return this.bottom;
			}
		}
        #endregion //Bottom

        #endregion //Internal Properties
    }

	/// <summary>
	/// Item Metrics class.
	/// </summary>
	internal class ItemMetrics
	{
        #region Member Vars
		
		/// <summary>
		/// Control queried for view style; ResetCachedMetrics also uses it to clear the small image
		/// paddings.
		/// </summary>
		private UltraExplorerBar explorerBar;

		/// <summary>
		/// Shared fixed paddings of 5, 3 and 2 pixels on every side; because they are static,
		/// ResetCachedMetrics does not clear them.
		/// </summary>
		internal static readonly Padding ItemSmallImagePaddingFive = new Padding( 5,5,5,5 );
		internal static readonly Padding ItemSmallImagePaddingThree = new Padding( 3,3,3,3 );
		internal static readonly Padding ItemSmallImagePaddingTwo = new Padding( 2,2,2,2 );

		private Padding imagePaddingLarge;
		private Padding textPadding;
		private Padding paddingBetweenTextAndImage;

		private static readonly int DEFAULT_SEPARATOR_HEIGHT = 5;

        #endregion //Member Vars

        #region Constructor

        internal ItemMetrics( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}
        #endregion //Constructor

        #region ImagePaddingLarge
        
        /// <summary>
        /// 2 on every side for every style; GetImagePadding returns it when the item displays large
        /// images.
        /// </summary>
        internal Padding ImagePaddingLarge
		{
			get
			{
				if ( null == imagePaddingLarge )
					imagePaddingLarge = new Padding( 2,2,2,2 );

				return imagePaddingLarge;
			}
		}

		internal int ImagePaddingLargeVertTotal
		{
			get
			{
				return ImagePaddingLarge.Top + ImagePaddingLarge.Bottom;
			}
		}
        #endregion //ImagePaddingLarge

        #region PaddingBetweenTextAndImage

        /// <summary>
        /// GetHeight reads only Bottom (2), which it adds between image and text for
        /// LargeImagesWithTextBelow groups.
        /// </summary>
        internal Padding PaddingBetweenTextAndImage
		{
			get
			{
				if ( null == paddingBetweenTextAndImage )
					paddingBetweenTextAndImage = new Padding( 0,2,0,2 );

				return paddingBetweenTextAndImage;
			}
		}
        #endregion //PaddingBetweenTextAndImage
        
        #region TextPadding

		/// <summary>
		/// 2,1,2,1 in the ExplorerBar view style and 3,1,3,1 otherwise; GetTextPadding substitutes
		/// another value for Office2003 labels.
		/// </summary>
		internal Padding TextPadding
		{
			get
			{
				if ( null == textPadding )
				{
					if ( explorerBar.IsViewStyleExplorerBar )
						textPadding = new Padding( 2,1,2,1 );
					else
						textPadding = new Padding( 3,1,3,1 );
				}

				return textPadding;
			}
		}

		internal int TextPaddingHorzTotal
		{
			get
			{
				return TextPadding.Left + TextPadding.Right;
			}
		}

		internal int TextPaddingVertTotal
		{
			get
			{
				return TextPadding.Top + TextPadding.Bottom;
			}
		}
        #endregion //TextPadding

        #region GetHeight

        /// <summary>
        /// Horizontal separators get a fixed height, control container groups get 0, and image-only
        /// groups get the image height plus padding. For other styles the result is the larger of
        /// the style's image/text cell and the text measured at the width left for text, each with
        /// text padding and hot track borders added. It also returns 0 for an item with no control
        /// or group, or one that is not visible.
        /// </summary>
        internal int GetHeight(UltraExplorerBarItem item)
		{
			if ( null == item )
				throw new ArgumentException( Shared.SR.GetString( "LE_V2_Exception_23" ) );

			// Horizontal separators use a default height of 5 pixels.
			//
			if ( item.SettingsResolved.Style == ItemStyle.Separator 
				&& item.SettingsResolved.SeparatorStyle == SeparatorStyle.Horizontal )
				return DEFAULT_SEPARATOR_HEIGHT;

			UltraExplorerBar explorerBar = item.ExplorerBar;
			UltraExplorerBarGroup group = item.Group;
			if ( null == explorerBar || null == group )
				return 0;

			int width = group.ItemAreaWidth;

			if ( null == explorerBar )
				return 0;

			if ( !item.VisibleResolved )
				return 0;

			Padding imagePadding = GetImagePadding( item );
			// Image-only styles ignore text, e.g. 32 + 2 + 2 = 36 for an item displaying large
			// images.
			if ( item.Group.SettingsResolved.Style == GroupStyle.ControlContainer )
			{
				return 0;
			}
			else if ( item.Group.SettingsResolved.Style == GroupStyle.LargeImages )
			{
				Size imageSize = item.ImageSize;
				
				return imageSize.Height + imagePadding.Top + imagePadding.Bottom;
			}
			else if ( item.Group.SettingsResolved.Style == GroupStyle.SmallImages )
			{
				Size imageSize = item.ImageSize;
				
				return imageSize.Height + imagePadding.Top + imagePadding.Bottom;
			}
			
			int textHeight = 0;
			int imageTotalHeight = 0;


			// First resolve the appearance. We need size of the appearance as well as
			// the image in it. Resolve only font related items and image. The other props
			// are not pertitent to sizing.
			//
			AppearanceData appearanceData = new AppearanceData( );
			AppearancePropFlags resolveItemAppearanceFlags = AppearancePropFlags.FontName 
				| AppearancePropFlags.Image 
				| AppearancePropFlags.FontBold 
				| AppearancePropFlags.FontItalic 
				| AppearancePropFlags.FontUnderline 
				| AppearancePropFlags.FontStrikeout 
				| AppearancePropFlags.FontSize;
			item.ResolveAppearance( ref appearanceData, ref resolveItemAppearanceFlags );

			// Now let's size the editor control to determine its height.
			//
			Size editorSize = item.SettingsResolved.Editor.GetSize( explorerBar.EditorOwner, item, false, true, false, width );
			textHeight = editorSize.Height;
			Padding textPadding = explorerBar.Metrics.Item.GetTextPadding( item );
			textHeight += textPadding.Top + textPadding.Bottom;

			// If an image is present then get the image height.
			//
			if ( null != appearanceData.Image 
				|| item.SettingsResolved.UseDefaultImage 
				|| item.SettingsResolved.ReserveImageSpace )
			{
				Size imageSize = item.ImageSize;

				imageTotalHeight = imageSize.Height;
				
				if ( item.IsDisplayingLargeImages )
					imageTotalHeight = imageTotalHeight + this.ImagePaddingLargeVertTotal;
				else
					imageTotalHeight += imagePadding.Top + imagePadding.Bottom;
			}

			// We must add the hot track border to the height so we'll still report the right
			// height when the mouse moves over the item.
			//
			UIElementBorderWidths bw = DrawUtility.CalculateBorderWidths( 
				item.SettingsResolved.GetHotTrackBorderStyle(true),
				System.Windows.Forms.Border3DSide.All );

			int itemBorders = bw.Top + bw.Bottom;

			int cellMaxContentHeight = 0;

			// Side-by-side styles take the taller of image and text, while
			// LargeImagesWithTextBelow stacks them with 2 pixels between. Other styles leave 0
			// here, so only the text measurement below decides.
			if ( item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithText
				|| item.Group.SettingsResolved.Style == GroupStyle.SmallImagesWithText )
			{
				cellMaxContentHeight = Math.Max( imageTotalHeight, textHeight ) + itemBorders;
			}
			else if ( item.Group.SettingsResolved.Style == GroupStyle.LargeImagesWithTextBelow )
			{
				Padding paddingBetweenTextAndImage = this.PaddingBetweenTextAndImage;
				cellMaxContentHeight = imageTotalHeight + textHeight + itemBorders + paddingBetweenTextAndImage.Bottom;
			}

			// This second measurement uses the width available for text, which can be narrower and
			// wrap to more lines. Example: editor height 15 + 4 margin + text padding 1 + 1 + hot
			// track borders 1 + 1 = 23.
			int availableWidth = UltraExplorerBarUtility.GetWidthAvailableForItemText( item, ref appearanceData );
			Size editorTextSize = item.SettingsResolved.Editor.GetSize( 
				item.ExplorerBar.EditorOwner, item, false, true, false, availableWidth );
			int widthAndMarginHeight = editorTextSize.Height + /* FRAME_MARGIN */ 4;

			widthAndMarginHeight += textPadding.Top + textPadding.Bottom;

			// We must add the hot track border to the height so we'll still report the right
			// height when the mouse moves over the item.
			//
			widthAndMarginHeight += itemBorders;

			// Taking the larger value lets wrapped text make an item taller than its image cell.
			cellMaxContentHeight = Math.Max( cellMaxContentHeight, widthAndMarginHeight );

			return cellMaxContentHeight;
		}
        #endregion //GetHeight

        #region GetImagePadding

		/// <summary>
		/// A null item yields a fresh zero padding; large images use ImagePaddingLarge and other
		/// items use their own ImagePaddingSmall.
		/// </summary>
		internal Padding GetImagePadding( UltraExplorerBarItem item )
		{
			if ( null == item )
				return new Padding( 0,0,0,0 );

			if ( item.IsDisplayingLargeImages )
				return ImagePaddingLarge;
			else
				return item.ImagePaddingSmall;
		}
        #endregion //GetImagePadding

        #region GetTextPadding

		/// <summary>
		/// Office2003 labels get a new 5,3,0,3 padding on each call; other items get the cached
		/// TextPadding.
		/// </summary>
		internal Padding GetTextPadding( UltraExplorerBarItem item )
		{
			if ( item.IsLabel && null != item.ExplorerBar && item.ExplorerBar.IsViewStyleOffice2003 )
				return new Padding( 5,3,0,3 );

			return TextPadding;
		}
        #endregion //GetTextPadding

        #region GetDefaultIndentation

        /// <summary>
        /// Indentation in pixels, non-zero only in LargeImagesWithText and SmallImagesWithText
        /// groups. It is 10 for ordinary items in an Office2003 Outlook navigation pane, 0 for that
        /// pane's labels and separators, and 1 in listbar style.
        /// </summary>
        internal int GetDefaultIndentation(UltraExplorerBarItem item)
		{
			if ( null == item.ExplorerBar || null == item.Group )
				return 0;

			if ( item.Group.SettingsResolved.Style != GroupStyle.LargeImagesWithText
				&& item.Group.SettingsResolved.Style != GroupStyle.SmallImagesWithText )
				return 0;

			if ( item.ExplorerBar.IsViewStyleOffice2003 && item.ExplorerBar.IsOutlookNavigationPaneStyle )
			{
				if ( !item.IsLabelStyle && !item.IsSeparatorStyle ) 
					return 10;

				return 0;
			}

			if ( item.ExplorerBar.IsListbarStyle )
				return 1;

			return 0;
		}
        #endregion //GetDefaultIndentation

        #region ResetCachedMetrics

		/// <summary>
		/// Small image paddings are held per item, so they are reset through the control before the
		/// local cached paddings are cleared.
		/// </summary>
		internal void ResetCachedMetrics( )
		{
			if ( null != this.explorerBar )
				this.explorerBar.ResetAllGroupImagePaddingSmall( );

			this.imagePaddingLarge = null;
			this.textPadding = null;
			this.paddingBetweenTextAndImage = null;
		}
        #endregion //ResetCachedMetrics

	}

	/// <summary>
	/// Navigation pane metrics class.
	/// </summary>
	internal class NavigationPaneMetrics
	{
        #region Member Vars
        
        private UltraExplorerBar explorerBar;
		/// <summary>
		/// Fixed splitter height that is subtracted from the pane height before headers are fitted.
		/// </summary>
		private static readonly int DEFAULT_SPLITTER_HEIGHT = 7;

		/// <summary>
		/// Results of VerifyMetrics; the properties that return them call VerifyMetrics first.
		/// </summary>
		private int currentGroupAreaHeight = 0;
		private int navigationGroupHeaderAreaHeight = 0;
		private int navigationGroupHeaderCount = 0;
		private int navigationOverflowButtonCount = 0;

		private Padding navigationOverflowButtonPadding;
		private Padding navigationOverflowButtonImagePadding;
		private Padding navigationOverflowQuickCustomizeButtonPadding;
		/// <summary>
		/// Starts true so that the first read computes the layout; ResetCachedMetrics sets it
		/// again.
		/// </summary>
		private bool metricsDirty = true;

        #endregion //Member Vars

        #region Constructor
        
        internal NavigationPaneMetrics( UltraExplorerBar explorerBar )
		{
			this.explorerBar = explorerBar;
		}
        #endregion //Constructor

        #region CurrentGroupAreaHeight

        internal int CurrentGroupAreaHeight
		{
			get
			{
				VerifyMetrics( );
				return currentGroupAreaHeight;
			}
		}
        #endregion //CurrentGroupAreaHeight

        #region NavigationGroupHeaderAreaHeight

        internal int NavigationGroupHeaderAreaHeight
		{
			get
			{
				VerifyMetrics( );
				return navigationGroupHeaderAreaHeight;
			}
		}
        #endregion //NavigationGroupHeaderAreaHeight

        #region NavigationGroupHeaderCount

        internal int NavigationGroupHeaderCount
		{
			get
			{
				VerifyMetrics( );
				return navigationGroupHeaderCount;
			}
		}
        #endregion //NavigationGroupHeaderCount

        #region NavigationOverflowButtonAreaHeight

        /// <summary>
        /// Not cached and not tied to VerifyMetrics. It is 0 when the overflow area is hidden;
        /// otherwise it is 2 extra pixels in Office2000 plus vertical button and image paddings
        /// plus the overflow image height, e.g. 2 + 8 + 4 + 16 = 30 in Office2000.
        /// </summary>
        internal int NavigationOverflowButtonAreaHeight
		{
			get
			{
				if ( !explorerBar.NavigationOverflowButtonAreaVisible )
					return 0;

				int navigationOverflowButtonAreaTextHeight = explorerBar.IsViewStyleOffice2000 ? 2 : 0;
				int navigationOverflowButtonAreaHeight = navigationOverflowButtonAreaTextHeight +
														 this.NavigationOverflowButtonPaddingVertTotal +
														 this.NavigationOverflowButtonImagePaddingVertTotal +
														 explorerBar.NavigationOverflowButtonImageSize.Height;

				return navigationOverflowButtonAreaHeight;
			}
		}
        #endregion //NavigationOverflowButtonAreaHeight

        #region NavigationOverflowButtonCount

        internal int NavigationOverflowButtonCount
		{
			get
			{
				VerifyMetrics( );
				return navigationOverflowButtonCount;
			}
		}
        #endregion //NavigationOverflowButtonCount

        #region NavigationOverflowButtonPadding

		/// <summary>
		/// 4 pixels top and bottom in Office2000 and 7 otherwise, with 2 on each side;
		/// VerifyMetrics clears it, not ResetCachedMetrics.
		/// </summary>
		internal Padding NavigationOverflowButtonPadding
		{
			get
			{
				if ( null == navigationOverflowButtonPadding )
				{
					if ( explorerBar.IsViewStyleOffice2000 )
						navigationOverflowButtonPadding = new Padding( 2,4,2,4 );
					else
						navigationOverflowButtonPadding = new Padding( 2,7,2,7 );
				}

				return navigationOverflowButtonPadding;
			}
		}

		internal int NavigationOverflowButtonPaddingHorzTotal
		{
			get
			{
				return this.NavigationOverflowButtonPadding.Left + this.NavigationOverflowButtonPadding.Right;
			}
		}

		internal int NavigationOverflowButtonPaddingVertTotal
		{
			get
			{
				return this.NavigationOverflowButtonPadding.Top + this.NavigationOverflowButtonPadding.Bottom;
			}
		}
        #endregion //NavigationOverflowButtonPadding

        #region NavigationOverflowButtonImagePadding

		/// <summary>
		/// 2 on every side in the Office2000 and XP view styles, and none otherwise.
		/// </summary>
		internal Padding NavigationOverflowButtonImagePadding
		{
			get
			{
				if ( null == navigationOverflowButtonImagePadding )
				{
					if ( explorerBar.IsViewStyleOffice2000 || explorerBar.IsViewStyleXP )
						navigationOverflowButtonImagePadding = new Padding( 2,2,2,2 );
					else
						navigationOverflowButtonImagePadding = new Padding( 0,0,0,0 );
				}

				return navigationOverflowButtonImagePadding;
			}
		}

		internal int NavigationOverflowButtonImagePaddingHorzTotal
		{
			get
			{
				return this.NavigationOverflowButtonImagePadding.Left + this.NavigationOverflowButtonImagePadding.Right;
			}
		}

		internal int NavigationOverflowButtonImagePaddingVertTotal
		{
			get
			{
				return this.NavigationOverflowButtonImagePadding.Top + this.NavigationOverflowButtonImagePadding.Bottom;
			}
		}
        #endregion //NavigationOverflowButtonImagePadding

        #region NavigationOverflowButtonWidth

        /// <summary>
        /// Large or small image width plus both horizontal paddings, e.g. 16 + 4 + 0 = 20 outside
        /// Office2000 and XP.
        /// </summary>
        internal int NavigationOverflowButtonWidth
		{
			get
			{
				if ( null != explorerBar )
				{
					if ( explorerBar.UseLargeNavigationOverflowButtonImages )
						return explorerBar.ImageSizeLarge.Width + this.NavigationOverflowButtonPaddingHorzTotal + this.NavigationOverflowButtonImagePaddingHorzTotal;
					else
						return explorerBar.ImageSizeSmall.Width + this.NavigationOverflowButtonPaddingHorzTotal + this.NavigationOverflowButtonImagePaddingHorzTotal;
				}
				return 0;			
			}
		}
        #endregion //NavigationOverflowButtonWidth

        #region NavigationOverflowQuickCustomizeButtonPadding

		internal Padding NavigationOverflowQuickCustomizeButtonPadding
		{
			get
			{
				if ( null == navigationOverflowQuickCustomizeButtonPadding )
				{
					if ( explorerBar.IsViewStyleOffice2000 )
						navigationOverflowQuickCustomizeButtonPadding = new Padding( 2,4,2,4 );
					else
						navigationOverflowQuickCustomizeButtonPadding = new Padding( 1,7,1,7 );
				}

				return navigationOverflowQuickCustomizeButtonPadding;
			}
		}

		internal int NavigationOverflowQuickCustomizeButtonPaddingHorzTotal
		{
			get
			{
				return this.NavigationOverflowQuickCustomizeButtonPadding.Left + this.NavigationOverflowQuickCustomizeButtonPadding.Right;
			}
		}

		internal int NavigationOverflowQuickCustomizeButtonPaddingVertTotal
		{
			get
			{
				return this.NavigationOverflowQuickCustomizeButtonPadding.Top + this.NavigationOverflowQuickCustomizeButtonPadding.Bottom;
			}
		}
        #endregion //NavigationOverflowQuickCustomizeButtonPadding

        #region NavigationQuickCustomizeButtonWidth

        /// <summary>
        /// Quick customize image width plus its own horizontal padding and the overflow image
        /// padding, e.g. 16 + 2 + 0 = 18 outside Office2000 and XP.
        /// </summary>
        internal int NavigationQuickCustomizeButtonWidth
		{
			get
			{
				return explorerBar.NavigationOverflowQuickCustomizeImage.Width + this.NavigationOverflowQuickCustomizeButtonPaddingHorzTotal + this.NavigationOverflowButtonImagePaddingHorzTotal;
			}
		}
        #endregion //NavigationQuickCustomizeButtonWidth

        #region SplitterHeight

        internal int SplitterHeight
		{
			get
			{
				return DEFAULT_SPLITTER_HEIGHT;
			}
		}
        #endregion //SplitterHeight

        #region ResetCachedMetrics

		/// <summary>
		/// Only marks the layout dirty; the next property read that calls VerifyMetrics recomputes
		/// it.
		/// </summary>
		internal void ResetCachedMetrics( )
		{
			metricsDirty = true;
		}
        #endregion //ResetCachedMetrics

        #region VerifyMetrics

		/// <summary>
		/// The pane height inside borders and margins, less the splitter and overflow area, is
		/// raised to the current group area minimum if it falls to it or below. Headers are then
		/// added in visible order while the remaining height stays above that minimum, and whatever
		/// is left becomes the current group area.
		/// </summary>
		private void VerifyMetrics( )
		{
			if ( !metricsDirty && !explorerBar.VisibleGroupsManager.IsVerifyingVisibleGroups )
				return;

			metricsDirty = false;
			currentGroupAreaHeight = 0;
			navigationGroupHeaderAreaHeight = 0;
			navigationGroupHeaderCount = 0;
			navigationOverflowButtonCount = 0;
			// These paddings are cleared before NavigationOverflowButtonAreaHeight is read below,
			// so they are rebuilt for the current view style.
			navigationOverflowButtonPadding = null;
			navigationOverflowButtonImagePadding = null;
			navigationOverflowQuickCustomizeButtonPadding = null;


			Rectangle rectMinusMargins = UltraExplorerBarUtility.RectMinusMargins( 
				explorerBar.UIElement.RectInsideBorders, explorerBar.MarginsResolved );

			// Fill up navigation pane with group headers as many as possible.
			//
			int tmpRemaining = rectMinusMargins.Height;

			// First substract the splitter height.
			//
			tmpRemaining -= this.SplitterHeight;

			// Also the overflow area.
			//
			tmpRemaining -= this.NavigationOverflowButtonAreaHeight;

			// Make sure the remaining is not less than NavigationCurrentGroupAreaMinHeight.
			//
			if ( tmpRemaining <= explorerBar.NavigationCurrentGroupAreaMinHeight )
				tmpRemaining = explorerBar.NavigationCurrentGroupAreaMinHeight;

			// Determine how many of navigation group headers need to visible.
			//
			int navigationGroupHeaderMaxTmp = 0;
			// A value of -1 means no limit, so every visible group may get a header.
			if ( explorerBar.NavigationMaxGroupHeaders == -1 )
				navigationGroupHeaderMaxTmp = explorerBar.VisibleGroups.Count;
			else
				navigationGroupHeaderMaxTmp = Math.Min( explorerBar.NavigationMaxGroupHeaders, explorerBar.VisibleGroups.Count );

			for ( int i = 0; i < navigationGroupHeaderMaxTmp; i++ )
			{
				// One extra pixel is counted per header in the ExplorerBar view style. Example:
				// with 150 remaining, a minimum of 100 and 30 pixel headers, the first header
				// leaves 120 and is kept, but the second would leave 90 and ends the loop, giving
				// one header and a 120 pixel current group area.
				int headerHeight = explorerBar.Metrics.Header.GetHeight( explorerBar.VisibleGroups[i], rectMinusMargins.Width );

				if ( explorerBar.IsViewStyleExplorerBar )
					headerHeight++;
				
				if ( tmpRemaining - headerHeight <= explorerBar.NavigationCurrentGroupAreaMinHeight )
					break;

				navigationGroupHeaderCount++;
				navigationGroupHeaderAreaHeight += headerHeight;
				tmpRemaining -= headerHeight;
			}

			// Get the resolved current group area height.
			//
			currentGroupAreaHeight = tmpRemaining;

			// Determine navigation overflow button count.
			//
			if ( navigationGroupHeaderCount < explorerBar.VisibleGroups.Count )
			{
				// Groups without a header get overflow buttons while the buttons fit beside the
				// quick customize button. Example: 200 wide less 18 leaves 182; at 20 per button,
				// 9 fit, and a tenth would need 200.
				int tmpOverflowWidth = rectMinusMargins.Width - this.NavigationQuickCustomizeButtonWidth;
				int overflowButtonsWidth = 0;
				for ( int i = this.navigationGroupHeaderCount; i < explorerBar.VisibleGroups.Count; i++ )
				{
					if ( ( overflowButtonsWidth + this.NavigationOverflowButtonWidth
						) > tmpOverflowWidth )
						break;

					overflowButtonsWidth += this.NavigationOverflowButtonWidth;
					navigationOverflowButtonCount++;
				}
			}
		}
        #endregion //VerifyMetrics

	}
}
