// Stand-in for the absent part of the controls library: the element that hosts the control of a control container tool.
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The element of a tool that hosts a control (plain: it keeps the tool; the tool places the control).</summary>
	public class ControlContainerUIElement : ToolUIElement
	{
		internal ControlContainerUIElement( UIElement parent, ToolBase tool, Control containedControl ) : base( parent, tool )
		{
		}

		/// <summary>Points a reused element at the tool (the control stays where the tool puts it).</summary>
		internal void InitializeElement( ToolBase tool, Control containedControl )
		{
			this.InitializeTool( tool );
		}
	}
}
