// Stand-in for the absent part of the controls library: the item of the toolbar picker for one toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A toolbar the quick-customize menu can customize.</summary>
	internal class ToolbarPickerMenuItem : SpecialCommandMenuItemBase
	{
		private readonly QuickCustomizeTool quickCustomizeTool;
		private readonly UltraToolbar toolbar;

		internal ToolbarPickerMenuItem( QuickCustomizeTool quickCustomizeTool, UltraToolbar toolbar )
		{
			this.quickCustomizeTool = quickCustomizeTool;
			this.toolbar = toolbar;
		}

		protected internal override string Text
		{
			get { return this.toolbar.Text; }
		}
	}
}
