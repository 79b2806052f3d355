// Stand-in for the absent part of the controls library: the tool that runs a window command (close, minimize, restore) of the form.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A button that runs a system command of the manager's form (SC_CLOSE, SC_MINIMIZE, SC_RESTORE …).</summary>
	internal class SystemActionTool : ButtonTool
	{
		private const int SC_MINIMIZE = 0xF020;
		private const int SC_MAXIMIZE = 0xF030;
		private const int SC_CLOSE = 0xF060;
		private const int SC_RESTORE = 0xF120;

		private readonly UltraToolbarBase toolbar;
		private readonly int systemCommand;
		private readonly bool isOnSystemMenu;
		private readonly Image image;

		internal SystemActionTool( string key, UltraToolbarBase toolbar, int systemCommand, bool isOnSystemMenu, Image image ) : base( key )
		{
			this.toolbar = toolbar;
			this.systemCommand = systemCommand;
			this.isOnSystemMenu = isOnSystemMenu;
			this.image = image;
		}

		internal override bool IsSpecialTool
		{
			get { return true; }
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			SystemActionTool clone = new SystemActionTool( this.Key, this.toolbar, this.systemCommand, this.isOnSystemMenu, this.image );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}

		/// <summary>Runs the command on the form of the toolbar's manager.</summary>
		protected internal override void OnToolClick( )
		{
			UltraToolbarsManager manager = null != this.toolbar ? this.toolbar.ToolbarsManager : this.ToolbarsManager;
			Control container = null != manager ? manager.DockWithinContainer : null;
			Form form = null != container ? container.FindForm( ) : null;
			if ( null == form )
				return;

			switch ( this.systemCommand )
			{
				case SC_CLOSE:
					form.Close( );
					break;
				case SC_MINIMIZE:
					form.WindowState = FormWindowState.Minimized;
					break;
				case SC_MAXIMIZE:
					form.WindowState = FormWindowState.Maximized;
					break;
				case SC_RESTORE:
					form.WindowState = FormWindowState.Normal;
					break;
			}
		}
	}
}
