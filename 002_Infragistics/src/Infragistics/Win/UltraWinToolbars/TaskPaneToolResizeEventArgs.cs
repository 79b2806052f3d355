using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Provides information for the <see cref="UltraToolbarsManager.TaskPaneToolMaximizing"/> event.
	/// </summary>
	public class TaskPaneToolResizeEventArgs : ToolEventArgs
	{
		/// <summary>
		/// Control and ContentAreaSize are read-only, while NewControlSize is writable so a handler
		/// can choose the final size.
		/// </summary>
		private	Control			control;
		private	Size			contentAreaSize;
		private	Size			newControlSize;

		/// <summary>
		/// Initializes a new <see cref="TaskPaneToolResizeEventArgs"/> instance.
		/// </summary>
		/// <param name="tool">Reference to the <see cref="TaskPaneTool"/>.</param>
		/// <param name="control">The <see cref="Control"/> in the <see cref="TaskPaneTool"/> control collection that is being resized.</param>
		/// <param name="contentAreaSize">The maximum <see cref="Control"/> size.</param>
		/// <param name="newControlSize">Initial control <see cref="Control"/> size.
		/// </param>
		public TaskPaneToolResizeEventArgs( TaskPaneTool tool, Control control, Size contentAreaSize, Size newControlSize ) : base( tool )
		{
			this.control = control;
			this.contentAreaSize = contentAreaSize;
			// Starts as the proposed size; whatever a handler leaves here is the value read back
			// after the event.
			this.newControlSize = newControlSize;
		}

		/// <summary>
		/// Returns the <see cref="Control"/> being resized.
		/// </summary>
		public Control Control
		{
			get
			{
				return this.control;
			}
		}

		/// <summary>
		/// Returns the maximum size of the <see cref="Control"/>.
		/// </summary>
		public Size ContentAreaSize
		{
			get
			{
				return this.contentAreaSize;
			}
		}

		/// <summary>
		/// Gets or sets the control size.
		/// </summary>
		public Size NewControlSize
		{
			get
			{
				return this.newControlSize;
			}
			set
			{
				// No clamping against ContentAreaSize happens here, so a handler may set a size
				// larger than the content area.
				this.newControlSize = value;
			}
		}
	}
}
