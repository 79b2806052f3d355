// Stand-in for the absent part of the controls library: the element of the quick-customize button at the end of a toolbar.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The quick-customize button of a toolbar (plain).</summary>
	public class QuickCustomizeToolUIElement : SpecialPopupToolUIElement
	{
		internal QuickCustomizeToolUIElement( UIElement parent, UltraToolbarBase toolbar ) : base( parent, toolbar.QuickCustomizeTool )
		{
		}

		internal void InitializeElement( UltraToolbarBase toolbar )
		{
			this.Initialize( toolbar.QuickCustomizeTool );
		}
	}
}
