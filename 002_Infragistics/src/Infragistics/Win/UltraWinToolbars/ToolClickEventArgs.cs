namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolClickEventArgs
	/// <summary>
	/// Contains information for the following events. 
	/// <p class="body">
	/// <br><see cref="UltraToolbarsManager.ToolClick">ToolClick</see></br>
	/// <br><see cref="UltraToolbarsManager.BeforeToolCloseup">BeforeToolCloseup</see></br>
	/// <br><see cref="UltraToolbarsManager.BeforeToolDropdown">BeforeToolDropdown</see></br>
	/// </p>
	/// </summary>
	public class ToolClickEventArgs : ToolEventArgs
	{
		#region Private Members 

		/// <summary>
		/// May be null when the clicked tool is not a list tool or no list item was involved.
		/// </summary>
		private	ListToolItem	listToolItem;

		#endregion // Private Members	

		#region Constructor

        /// <summary>
        /// Initializes a new <see cref="ToolClickEventArgs"/> instance.
        /// </summary>
		/// <param name="tool"><see cref="ToolEventArgs.Tool"></see></param>
		/// <param name="listToolItem"><see cref="ListToolItem"/> of the <see cref="ListTool"/>, which was changed.</param>
		public ToolClickEventArgs( ToolBase tool, ListToolItem listToolItem ) : base( tool )
        {
			// The tool is stored by the base class; only the list item is kept here.
			this.listToolItem			=	listToolItem;
        }
		#endregion // Constructor

		#region ListToolItem
		/// <summary>
		/// <see cref="ListToolItem"/> of the <see cref="ListTool"/>, which was changed. 
		/// </summary>
		public ListToolItem ListToolItem										{ get{ return listToolItem; } }
		#endregion // ListToolItem

	}
	#endregion ToolClickEventArgs
}
