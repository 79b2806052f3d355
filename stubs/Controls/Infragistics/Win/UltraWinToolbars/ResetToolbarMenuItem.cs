// Stand-in for the absent part of the controls library: the command that puts a toolbar's tools back as designed.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Resets the customizations of a toolbar.</summary>
	internal class ResetToolbarMenuItem : SpecialCommandMenuItemBase
	{
		private readonly UltraToolbar toolbar;

		internal ResetToolbarMenuItem( UltraToolbar toolbar )
		{
			this.toolbar = toolbar;
		}

		protected internal override void OnClick( )
		{
			this.toolbar.Reset( );
		}
	}
}
