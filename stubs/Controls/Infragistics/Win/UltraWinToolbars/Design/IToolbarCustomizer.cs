// Stand-in for the absent part of the controls library: what a toolbars manager asks of the customizer that is customizing it.
using System;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// The customizer of a toolbars manager in customize mode (the customize dialog at run time, the
	/// in-place customizer at design time). <see cref="ToolbarCustomizerBase"/> implements it.
	/// </summary>
	public interface IToolbarCustomizer
	{
		/// <summary>Closes the popups of the toolbars and tools.</summary>
		void CloseToolContextMenus();

		/// <summary>Whether the window handle belongs to the customizer.</summary>
		bool IsCustomizeDialogHandle(IntPtr handle);

		/// <summary>Whether the screen point lies over the customizer.</summary>
		bool IsPointOverCustomizer(System.Drawing.Point screenPt);

		/// <summary>Told that a new tool was added to the manager's tools.</summary>
		void OnNewToolAdded(ToolBase tool);

		/// <summary>Told that a ribbon tab was clicked.</summary>
		void OnTabClicked(RibbonTab tab);

		/// <summary>Told that the manager finished its initialization.</summary>
		void OnToolbarsManagerInitialized(UltraToolbarsManager manager);

		/// <summary>The object selected in the customizer (null when none).</summary>
		object SelectedObject { get; }
	}
}
