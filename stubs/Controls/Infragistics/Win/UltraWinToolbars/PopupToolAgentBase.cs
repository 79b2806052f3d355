// Stand-in for the absent part of the controls library: the menu agent of a popup tool.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The agent that shows the popup of a <see cref="PopupToolBase"/>.</summary>
	internal abstract class PopupToolAgentBase : MenuAgentBase
	{
		private readonly PopupToolBase popupTool;

		protected PopupToolAgentBase( PopupToolBase popupTool ) : base( null )
		{
			this.popupTool = popupTool;
		}

		internal override PopupToolBase PopupTool
		{
			get { return this.popupTool; }
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.popupTool ? this.popupTool.ToolbarsManager : null; }
		}
	}
}
