// Stand-in for the absent part of the controls library: the place a tool dragged at design time would be dropped on.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Wraps the tool (or placeholder) under the mouse while a tool is dragged.</summary>
	internal class VirtualTool
	{
		private readonly ToolBase tool;
		private readonly IProvideToolCustomizeInfo placeholder;

		internal VirtualTool( ToolBase tool )
		{
			this.tool = tool;
		}

		internal VirtualTool( IProvideToolCustomizeInfo placeholder )
		{
			this.placeholder = placeholder;
		}

		/// <summary>Whether a real tool is under the mouse (not a placeholder).</summary>
		internal bool IsTool
		{
			get { return null != this.tool; }
		}

		internal object Owner
		{
			get
			{
				if ( null != this.tool )
					return this.tool.Owner;
				return null != this.placeholder ? this.placeholder.Owner : null;
			}
		}

		internal bool OwnerIsToolbar
		{
			get { return this.Owner is UltraToolbarBase; }
		}

		internal bool OwnerIsMenu
		{
			get { return this.Owner is PopupMenuTool; }
		}

		internal bool OwnerIsRibbonGroup
		{
			get { return this.Owner is RibbonGroup; }
		}

		internal UltraToolbarBase OwningToolbar
		{
			get { return this.Owner as UltraToolbarBase; }
		}

		internal PopupMenuTool OwningMenu
		{
			get { return this.Owner as PopupMenuTool; }
		}

		/// <summary>Whether the insertion mark is drawn upright (between tools of a horizontal toolbar).</summary>
		internal bool DrawInsertionPointVertically
		{
			get { return this.OwnerIsToolbar; }
		}

		/// <summary>The element of the tool under the mouse (null when none).</summary>
		internal Infragistics.Win.UIElement UIElement
		{
			get { return null != this.tool ? this.tool.UIElement : null; }
		}
	}
}
