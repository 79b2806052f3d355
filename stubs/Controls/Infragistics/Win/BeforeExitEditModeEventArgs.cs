// Stand-in for the absent part of the controls library: the data of an editor's event before it leaves edit mode.
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>The data of an editor's event before it leaves edit mode; setting Cancel keeps it editing.</summary>
	public class BeforeExitEditModeEventArgs : CancelEventArgs
	{
		private bool applyChanges;

		public BeforeExitEditModeEventArgs(bool applyChanges)
		{
			this.applyChanges = applyChanges;
		}

		/// <summary>Whether the edited value is kept.</summary>
		public bool ApplyChanges
		{
			get { return this.applyChanges; }
			set { this.applyChanges = value; }
		}
	}

	public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);
}
