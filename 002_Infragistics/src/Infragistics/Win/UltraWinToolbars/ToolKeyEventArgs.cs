using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.KeyDown"/> and 
	/// <see cref="UltraToolbarsManager.KeyUp"/> events.
	/// </summary>
	/// <seealso cref="UltraToolbarsManager.KeyDown"/>
	/// <seealso cref="UltraToolbarsManager.KeyUp"/>
	public class ToolKeyEventArgs : KeyEventArgs
	{
		#region Private Variables

		/// <summary>
		/// Holds the tool as passed; Tool returns its UnderlyingTool rather than this reference.
		/// </summary>
		private ToolBase tool;
		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="ToolKeyEventArgs"/> instance.
		/// </summary>
		/// <param name="tool"><see cref="ToolEventArgs.Tool"></see></param>
        /// <param name="keyData"><see cref="KeyEventArgs"/></param>
		public ToolKeyEventArgs( ToolBase tool, Keys keyData ) : base( keyData )
		{
			this.tool = tool;
		}

		#endregion // Constructor

		#region Tool

		/// <summary>
		/// Gets the tool for which the event is raised.
		/// </summary>
		/// <remarks>
		/// If the tool is a <see cref="ColorPickerTool"/> or a <see cref="PopupGalleryTool"/>, we need to return the <see cref="ColorPickerTool.UnderlyingTool"/> or <see cref="PopupGalleryTool.UnderlyingTool"/> as that is the one added to the toolbars collection. If it is a <see cref="TaskPaneTool"/> or a <see cref="PopupControlContainerTool"/>, we need to return the 'UnderlyingTool' so that it can
		/// provide the extender object for its Control as this object is not cloned.
		/// </remarks>
		public ToolBase Tool
		{
			// Throws NullReferenceException if the constructor received a null tool, since no
			// check is made before dereferencing.
			get { return this.tool.UnderlyingTool; }
		}
		#endregion // ToolProperty
	}
}
