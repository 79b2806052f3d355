// Stand-in for the absent part of the controls library: drops down the customize menu of the quick access toolbar.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Drops down the customize menu of the quick access toolbar; its tool fills the items.</summary>
	internal class QatCustomizeMenuAgent : PopupToolAgentBase
	{
		internal QatCustomizeMenuAgent(QatCustomizeMenuTool tool)
			: base(tool)
		{
		}
	}
}
