// Stand-in for the absent part of the controls library: the command that opens the customize dialog.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Opens the manager's customize dialog.</summary>
	internal class CustomizeMenuItem : SpecialCommandMenuItemBase
	{
		internal CustomizeMenuItem( )
		{
		}

		protected internal override void OnClick( )
		{
			UltraToolbarsManager manager = null != this.MenuAgent ? this.MenuAgent.ToolbarsManager : null;
			if ( null != manager )
				manager.ShowCustomizeDialog( );
		}
	}
}
