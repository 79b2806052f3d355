// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeShortcutKeyProcessed event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeShortcutKeyProcessedEventArgs : CancelableToolEventArgs
	{
		public BeforeShortcutKeyProcessedEventArgs(ToolBase tool) : base(tool)
		{
		}
	}
}
