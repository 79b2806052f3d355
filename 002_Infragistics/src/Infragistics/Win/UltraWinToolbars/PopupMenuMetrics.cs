/*
 * Supplies pixel sizes and paddings for laying out popup menu items, chosen by the toolbars
 * manager's resolved style. Style-specific checks come before the general IsNonOffice2000Style
 * fallback, so the order of the if statements decides the result. BackStageMenuMetrics changes
 * item spacing and insets separators. BackStageNavigationMenuMetrics builds on that with fixed
 * image and text padding.
 */
using System.Drawing;
using Infragistics.Win.UltraWinTabs;

namespace Infragistics.Win.UltraWinToolbars
{
	#region PopupMenuMetrics Class

	internal class PopupMenuMetrics
	{
		#region Constants

		internal const int EditorLabelPadding = 2;
		internal const int MinimumScrollItemHeight = 12;
		internal const int TearawayStripHeight = 7;

		#endregion // Constants

		#region Private Vars

		private UltraToolbarsManager toolbarsManager;

		#endregion // Private Vars

		#region Constructor

		internal PopupMenuMetrics( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

		#endregion // Constructor

		#region ToolbarsManager

		internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				return this.toolbarsManager;
			}
		}

		#endregion // ToolbarsManager

		#region MenuBorderThickness

		internal int MenuBorderThickness
		{
			get
			{
				// Office2007 is tested first, so it gets 2 whatever IsNonOffice2000Style reports.
				// Other non-Office2000 styles get 1, and the rest get 2.
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2007 )
					return 2;

				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 1;

				return 2;
			}
		}

		#endregion // MenuBorderThickness

		#region MenuExpandButton2003Size

		internal Size MenuExpandButton2003Size
		{
			get
			{
				// Gives 17x17.
				return new Size( PopupMenuMetrics.EditorLabelPadding + 15, PopupMenuMetrics.EditorLabelPadding + 15 );
			}
		}

		#endregion // MenuExpandButton2003Size

		#region MenuitemImagePaddingLeft

		internal virtual int MenuitemImagePaddingLeft
		{
			get
			{
				// WindowsVista gets 0 and other non-Office2000 styles get 2. Office2000 also gets
				// 2.
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
					return 0;

				if ( this.toolbarsManager.IsNonOffice2000Style )
					return PopupMenuMetrics.EditorLabelPadding;
				
				return 2;
			}
		}

		#endregion // MenuitemImagePaddingLeft

		#region MenuitemImagePaddingRight

		internal virtual int MenuitemImagePaddingRight
		{
			get
			{
				// WindowsVista gets 9 and every other style gets 2.
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
					return 4 + 4 + 1;

				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 2;

				return 2;
			}
		}

		#endregion // MenuitemImagePaddingRight

		#region MenuItemBorderThickness

		internal int MenuItemBorderThickness
		{
			get
			{
				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 1;

				return 0;
			}
		}

		#endregion // MenuItemBorderThickness

		#region MenuitemSeparatorHeight

		internal int MenuitemSeparatorHeight
		{
			get
			{
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return 10;

				return 3;
			}
		}

		#endregion // MenuitemSeparatorHeight

		#region MenuitemSeparatorPaddingLeftRight2000

		internal int MenuitemSeparatorPaddingLeftRight2000
		{
			get
			{
				// Office2000 gets 12, the value of MinimumScrollItemHeight, and other styles get
				// 0.
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2000 )
					return PopupMenuMetrics.MinimumScrollItemHeight;

				return 0;
			}
		}

		#endregion // MenuitemSeparatorPaddingLeftRight2000

		#region MenuitemTextPaddingLeft

		internal virtual int MenuitemTextPaddingLeft
		{
			get
			{
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
					return 4;

				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 6;
			
				return 0;
			}
		}

		#endregion // MenuitemTextPaddingLeft

		#region MenuitemPaddingTopBottom

		internal int MenuitemPaddingTopBottom
		{
			get
			{
				// Office2007, ScenicRibbon and Office2010 get 0, and WindowsVista gets 1. Any
				// other non-Office2000 style gets 2, and Office2000 also ends at 2.
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2007 )
					return 0;
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.ScenicRibbon )
					return 0;
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2010 )
					return 0;

				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
					return 1;

				if ( this.toolbarsManager.IsNonOffice2000Style )
					return PopupMenuMetrics.EditorLabelPadding;
			
				return 2;
			}
		}

		#endregion // MenuitemPaddingTopBottom

		#region MenuitemTextToShortcutPadding

		internal int MenuitemTextToShortcutPadding
		{
			get
			{
				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 16;

				return 16;
			}
		}

		#endregion // MenuitemTextToShortcutPadding

		#region MenuitemArrowAreaWidth

		internal int MenuitemArrowAreaWidth
		{
			get
			{
				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 16;

				return 16;
			}
		}

		#endregion // MenuitemArrowAreaWidth

		#region MoreItemsChevronHeight

		internal int MoreItemsChevronHeight
		{
			get
			{
				// When MSColors is set, the height of MenuExpandButton2003Size (17) is used;
				// otherwise 12.
				if ( null != this.toolbarsManager.MSColors )
				{
					Size size = this.MenuExpandButton2003Size;
					return size.Height;
				}
				
				return PopupMenuMetrics.MinimumScrollItemHeight;
			}
		}

		#endregion // MoreItemsChevronHeight

		#region PaddingAroundMenuitem

		internal virtual int PaddingAroundMenuitem
		{
			get
			{
				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.Office2007 )
					return 0;

				if ( this.toolbarsManager.StyleResolved == ToolbarStyle.WindowsVista )
					return PopupMenuMetrics.EditorLabelPadding;

				if ( this.toolbarsManager.IsNonOffice2000Style )
					return 1;

				return 0;
			}
		}

		#endregion // PaddingAroundMenuitem

		#region PaddingBetweenMenuItems

		internal virtual int PaddingBetweenMenuItems
		{
			get
			{
				return 0;
			}
		}

		#endregion // PaddingBetweenMenuItems

		#region AdjustSeparatorRect

		/// <summary>
		/// The base metrics leave the rect unchanged.
		/// </summary>
		internal virtual void AdjustSeparatorRect( ref Rectangle rect )
		{
			// There is no need to do anything for the regular popup menus.
		}

		#endregion // AdjustSeparatorRect
	}

	#endregion // PopupMenuMetrics Class
	#region BackStageMenuMetrics class

	/// <summary>
	/// Back stage popup menu metrics.
	/// </summary>
	internal class BackStageMenuMetrics : PopupMenuMetrics
	{
		internal BackStageMenuMetrics( UltraToolbarsManager toolbarsManager )
			: base( toolbarsManager )
		{
		}

		/// <summary>
		/// Back stage menus drop the padding around each item and put 3 pixels between items
		/// instead.
		/// </summary>
		internal override int PaddingAroundMenuitem
		{ 
			get 
			{ 
				return 0; 
			} 
		}

		internal override int PaddingBetweenMenuItems
		{
			get
			{
				return 3; 
			}
		}

		/// <summary>
		/// For example, a rect at X=0 with Width 200 becomes X=12 with Width 176.
		/// </summary>
		internal override void AdjustSeparatorRect( ref Rectangle rect )
		{
			const int leftRightPadding = 12;

			// Increment rectangles x-position to account for the seperators left padding.
			// Take into account the separators left padding.

			rect.X += leftRightPadding;

			// Decrement rectangles width by the seperators left and right padding overall.
			// Take into account the separators left and right padding.

			rect.Width -= ( leftRightPadding * 2 );
		}
	}

	#endregion BackStageMenuMetrics class
	#region BackStageNavigationMenuMetrics class

	/// <summary>
	/// Back stage navigation popup menu metrics.
	/// </summary>
	internal class BackStageNavigationMenuMetrics : BackStageMenuMetrics
	{
		/// <summary>
		/// Keeps the separator inset and zero item padding of BackStageMenuMetrics. It sets the
		/// spacing between items back to 0 and uses image padding of 18 and 0 and text padding of 2
		/// for every style.
		/// </summary>
		internal BackStageNavigationMenuMetrics( UltraToolbarsManager toolbarsManager )
			: base( toolbarsManager )
		{
		}

		internal override int MenuitemImagePaddingLeft
		{
			get
			{
				return 18;
			}
		}

		internal override int MenuitemImagePaddingRight
		{
			get
			{
				return 0;
			}
		}

		internal override int MenuitemTextPaddingLeft
		{
			get 
			{
				return 2;
			}
		}

		internal override int PaddingBetweenMenuItems
		{
			get
			{
				return 0;
			}
		}
	}

	#endregion BackStageNavigationMenuMetrics class
}
