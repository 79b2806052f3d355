using System.Windows.Forms;
namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolKeyPressEventArgs
	/// <summary>
	/// <see cref="UltraToolbarsManager.KeyPress"/> Event arguments.
	/// </summary>
	public class ToolKeyPressEventArgs : KeyPressEventArgs
	{
        /// <summary>
        /// Kept as passed; the Tool property maps it to UnderlyingTool on each read.
        /// </summary>
        private ToolBase tool;

		/// <summary>
        /// Initializes a new <see cref="ToolKeyPressEventArgs"/> instance.
        /// </summary>
        /// <param name="tool"><see cref="ToolEventArgs.Tool"></see></param>
        /// <param name="keyChar"><see cref="KeyPressEventArgs"/></param>
        public ToolKeyPressEventArgs(ToolBase tool, char keyChar)
            : base(keyChar)
        {
            this.tool = tool;
        }

        /// <summary>
        /// Gets the tool for which the event is raised.
        /// </summary>
        /// <remarks>
        /// If the tool is a <see cref="ColorPickerTool"/> or a <see cref="PopupGalleryTool"/>, we need to return the <see cref="ColorPickerTool.UnderlyingTool"/> or <see cref="PopupGalleryTool.UnderlyingTool"/> as that is the one added to the toolbars collection. If it is a <see cref="TaskPaneTool"/> or a <see cref="PopupControlContainerTool"/>, we need to return the 'UnderlyingTool' so that it can
        /// provide the extender object for its Control as this object is not cloned.
        /// </remarks>
        public ToolBase Tool
        {
			// Same mapping as ToolKeyEventArgs.Tool; a null tool here throws on access.
			get { return this.tool.UnderlyingTool; }
        }

	}
	#endregion ToolKeyPressEventArgs
}
