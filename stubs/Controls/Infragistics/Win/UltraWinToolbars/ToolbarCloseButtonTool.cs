// Stand-in for the absent part of the controls library: the close button of a floating toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A button that hides its toolbar.</summary>
	internal class ToolbarCloseButtonTool : ButtonTool
	{
		private readonly UltraToolbarBase toolbar;

		internal ToolbarCloseButtonTool( UltraToolbarBase toolbar ) : base( string.Empty )
		{
			this.toolbar = toolbar;
		}

		internal override bool IsSpecialTool
		{
			get { return true; }
		}

		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			ToolbarCloseButtonTool clone = new ToolbarCloseButtonTool( this.toolbar );
			clone.InitializeFrom( this, cloneNewInstance );
			return clone;
		}
	}
}
