// Stand-in for the absent part of the controls library: the drop-down arrow part of a segmented popup tool.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The arrow part of a segmented popup tool (plain: a click drops the popup down).</summary>
	public class PopupToolDropDownButtonUIElement : ToolUIElement
	{
		internal PopupToolDropDownButtonUIElement( UIElement parent, ToolBase tool ) : base( parent, tool )
		{
		}

		protected internal override void OnClick( )
		{
			PopupToolBase popup = this.Tool as PopupToolBase;
			if ( null != popup )
				popup.DropDown( );
		}

		internal void InitializeElement( ToolBase tool )
		{
			this.InitializeTool( tool );
		}
	}
}
