// Stand-in for the absent part of the controls library: the agent of the menu that picks a toolbar to customize.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Lists the toolbars the quick-customize menu can customize.</summary>
	internal class ToolbarPickerMenuAgent : MenuAgentBase
	{
		private readonly QuickCustomizeTool quickCustomizeTool;

		internal ToolbarPickerMenuAgent( QuickCustomizeTool quickCustomizeTool ) : base( null )
		{
			this.quickCustomizeTool = quickCustomizeTool;
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return this.quickCustomizeTool.ToolbarsManager; }
		}
	}
}
