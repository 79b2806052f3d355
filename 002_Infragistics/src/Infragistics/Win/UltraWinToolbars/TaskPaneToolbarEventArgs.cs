using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region TaskPaneToolbarEventArgs
	/// <summary>
	/// <see cref="TaskPaneToolbar"/> object provided as a property of the event argument.
	/// </summary>
	public class TaskPaneToolbarEventArgs : EventArgs
	{
		#region Private Members 

		/// <summary>
		/// Field has no explicit modifier, so it is private by C# default and reachable only
		/// through TaskPaneToolbar.
		/// </summary>
		UltraTaskPaneToolbar taskPane;

		#endregion // Private Members 

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TaskPaneToolbarEventArgs"/> instance.
		/// </summary>
		/// <param name="toolbar"><see cref="TaskPaneToolbar"/> to be provided as a property of the event argument.</param>
		public TaskPaneToolbarEventArgs( UltraTaskPaneToolbar toolbar ) : base()
		{
			// The parameter name differs from the field name, but it is the same task pane toolbar
			// reference.
			this.taskPane = toolbar;
		}
		#endregion // Constructor

		#region UltraTaskPaneToolbar
		/// <summary>
		/// Returns <see cref="TaskPaneToolbar"/> object that is provided as a property of the event argument.
		/// </summary>
		public UltraTaskPaneToolbar TaskPaneToolbar											{ get { return this.taskPane; } }
		#endregion UltraTaskPaneToolbar
	}
	#endregion // TaskPaneToolbarEventArgs
}
