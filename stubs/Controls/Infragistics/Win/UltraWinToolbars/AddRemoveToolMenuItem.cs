// Stand-in for the absent part of the controls library: the item of the add-or-remove-buttons menu for one tool.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool of the toolbar with a check: a click shows or hides the tool on its toolbar.</summary>
	internal class AddRemoveToolMenuItem : MenuItemBase
	{
		private readonly ToolBase tool;

		internal AddRemoveToolMenuItem( ToolBase tool )
		{
			this.tool = tool;
		}

		protected internal override ToolBase Tool
		{
			get { return this.tool; }
		}

		protected internal override bool IsCheckedAsVisible
		{
			get { return this.tool.VisibleResolved; }
		}

		protected internal override bool Enabled
		{
			get { return true; }
		}

		/// <summary>Shows the tool when it is hidden on its toolbar, else hides it.</summary>
		protected internal override void OnClick( )
		{
			this.tool.CustomizedVisible = this.tool.VisibleResolved ? DefaultableBoolean.False : DefaultableBoolean.True;
		}
	}
}
