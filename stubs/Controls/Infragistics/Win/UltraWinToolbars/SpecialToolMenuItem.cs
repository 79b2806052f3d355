// Stand-in for the absent part of the controls library: a menu item that shows a tool in a special menu (e.g. the quick access toolbar's).
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A menu item that stands for a tool.</summary>
	internal abstract class SpecialToolMenuItem : MenuItemBase
	{
		private readonly ToolBase tool;

		protected SpecialToolMenuItem( ToolBase tool )
		{
			this.tool = tool;
		}

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}
	}
}
