// Stand-in for the absent part of the controls library: the menu that shows a form's system menu on the main menu bar.
using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The system menu of the form (or its active MDI child) on a toolbar (plain: its tools are the window commands).</summary>
	internal class SystemMenuTool : PopupMenuTool
	{
		private readonly UltraToolbarBase toolbar;
		private readonly IntPtr handle;
		private readonly SystemMenuSource menuSource;

		internal SystemMenuTool( UltraToolbarBase toolbar, IntPtr hMenu, SystemMenuSource menuSource ) : base( string.Empty )
		{
			this.toolbar = toolbar;
			this.handle = hMenu;
			this.menuSource = menuSource;
		}

		/// <summary>The native menu handle the tool shows.</summary>
		internal IntPtr Handle
		{
			get { return this.handle; }
		}

		internal override bool IsSpecialTool
		{
			get { return true; }
		}

		/// <summary>Fills the menu from the native system menu (plain: nothing to read).</summary>
		internal void PopuplateMenu( bool force )
		{
		}

		internal Size CalculateLogicalSizeOfToolInstanceHelper( )
		{
			return ButtonTool.CalculateLogicalSizeOfToolInstanceHelper( this );
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			SystemMenuTool clone = new SystemMenuTool( this.toolbar, this.handle, this.menuSource );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}
	}
}
