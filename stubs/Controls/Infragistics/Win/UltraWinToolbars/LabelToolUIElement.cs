// Stand-in for the absent part of the controls library: the element of a label tool.
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a <see cref="LabelTool"/> (plain: it keeps the tool).</summary>
	public class LabelToolUIElement : ToolUIElement
	{
		internal LabelToolUIElement( UIElement parent, ToolBase tool ) : base( parent, tool )
		{
		}

		internal void InitializeElement( ToolBase tool )
		{
			this.InitializeTool( tool );
		}
	}
}
