// Stand-in for the absent part of the controls library: the handlers of the toolbars manager's tool, toolbar and dialog events.
namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
	public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
	public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);
}
