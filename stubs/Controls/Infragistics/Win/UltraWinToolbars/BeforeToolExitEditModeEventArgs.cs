// Stand-in for the absent part of the controls library: the arguments of the toolbars manager's BeforeToolExitEditMode event.
namespace Infragistics.Win.UltraWinToolbars
{
	public class BeforeToolExitEditModeEventArgs : CancelableToolEventArgs
	{
		private bool forceExit;
		private bool applyChanges;

		public BeforeToolExitEditModeEventArgs(ToolBase tool, bool forceExit, bool applyChanges) : base(tool)
		{
			this.forceExit = forceExit;
			this.applyChanges = applyChanges;
		}

		public bool ForceExit
		{
			get { return this.forceExit; }
		}

		public bool ApplyChanges
		{
			get { return this.applyChanges; }
			set { this.applyChanges = value; }
		}
	}
}
