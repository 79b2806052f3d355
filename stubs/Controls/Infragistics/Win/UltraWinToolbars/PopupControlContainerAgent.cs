// Stand-in for the absent part of the controls library: the agent that drops the control of a popup control container tool down.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Drops the control of a <see cref="PopupControlContainerToolBase"/> down.</summary>
	internal class PopupControlContainerAgent : PopupToolAgentBase
	{
		internal PopupControlContainerAgent( ToolBase tool ) : base( tool as PopupToolBase )
		{
		}
	}
}
