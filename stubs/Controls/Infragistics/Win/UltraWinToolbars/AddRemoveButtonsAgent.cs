// Stand-in for the absent part of the controls library: the agent of the "add or remove buttons" menu of a toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Lists a toolbar's tools with a check that shows or hides each one.</summary>
	internal class AddRemoveButtonsAgent : MenuAgentBase
	{
		private readonly QuickCustomizeTool quickCustomizeTool;

		internal AddRemoveButtonsAgent( QuickCustomizeTool quickCustomizeTool ) : base( null )
		{
			this.quickCustomizeTool = quickCustomizeTool;
		}

		internal QuickCustomizeTool QuickCustomizeTool
		{
			get { return this.quickCustomizeTool; }
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return this.quickCustomizeTool.ToolbarsManager; }
		}

		protected internal override PopupControlBase GetPopupControl( )
		{
			return new AddRemoveButtonsPopupControl( this );
		}

		protected internal override bool ShouldShowAddRemoveCheckColumn( object context )
		{
			return true;
		}
	}
}
