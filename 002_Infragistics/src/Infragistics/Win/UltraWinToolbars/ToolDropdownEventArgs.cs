namespace Infragistics.Win.UltraWinToolbars
{
	using System.Windows.Forms;

	/// <summary>
	/// Contains information for 
	/// <see cref="UltraToolbarsManager.BeforeToolDropdown">BeforeToolDropdown</see> event.
	/// </summary>
	public class ToolDropdownEventArgs : ToolEventArgs
	{
		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ToolDropdownEventArgs"/> instance.
		/// </summary>
		/// <param name="tool"><see cref="ToolEventArgs.Tool"></see></param>
		/// <param name="sourceControl">Source <see cref="Control"/>.</param>
		public ToolDropdownEventArgs( ToolBase tool, Control sourceControl ) : base( tool ) 
		{
			// Records which control the dropdown started from, since the same tool can live on
			// more than one control.
			this.sourceControl = sourceControl;
		}
		#endregion Constructor
	
		#region SourceControl
		/// <summary>
		/// Returns the source <see cref="Control"/> from which the drop down occurred.
		/// </summary>
		public Control SourceControl											{ get{ return this.sourceControl; } }
		#endregion SourceControl
 
		#region Private Members 

		/// <summary>
		/// Declared after its use, which C# allows for fields; it is set only in the constructor.
		/// </summary>
		private	Control sourceControl;

		#endregion Private Members	
	}
}
