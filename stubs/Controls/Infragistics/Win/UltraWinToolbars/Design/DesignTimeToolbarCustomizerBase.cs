// Stand-in for the absent part of the controls library: the base of the customizers that change a manager's layout.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The base of the customizers that let the user change the manager's layout (the customize
	/// dialog's and the designer's): it keeps the object last clicked as the selected object.
	/// </summary>
	internal abstract class DesignTimeToolbarCustomizerBase : ToolbarCustomizerBase
	{
		private object lastSelectedObject;

		protected DesignTimeToolbarCustomizerBase()
		{
		}

		/// <summary>Whether the customizer works on the design surface.</summary>
		protected abstract bool IsDesignMode { get; }

		/// <summary>The control that the customizer's own windows are shown in.</summary>
		protected abstract Control DockWithinContainer { get; }

		/// <summary>The object last clicked (a tool, toolbar, ribbon tab or group, …).</summary>
		internal object LastSelectedObject
		{
			get { return this.lastSelectedObject; }
			set { this.lastSelectedObject = value; }
		}

		/// <summary>The selected object: the one last clicked.</summary>
		public override object SelectedObject
		{
			get { return this.lastSelectedObject; }
		}

		/// <summary>The placeholder of a new tool being added (null when none).</summary>
		internal NewToolPlaceHolderTool PlaceHolderTool { get; set; }

		/// <summary>The tool whose caption is being edited in place (null when none).</summary>
		internal ToolBase ToolBeingEdited { get; set; }

		/// <summary>
		/// Called when a tool's customize context menu drops down. The stand-in shows no such menu
		/// (<see cref="ToolbarCustomizerBase.DisplayToolContextMenu"/> shows nothing), so the three
		/// context-menu notifications are not called by it.
		/// </summary>
		protected virtual void OnToolContextMenuDropDown(object sender, ToolDropdownEventArgs e)
		{
		}

		/// <summary>Called when a tool's customize context menu closes.</summary>
		protected virtual void OnToolContextMenuCloseup(object sender, ToolDropdownEventArgs e)
		{
		}

		/// <summary>Called when a tool of the customize context menu is clicked.</summary>
		protected virtual void OnToolContextMenuClick(object sender, ToolClickEventArgs e)
		{
		}
	}
}
