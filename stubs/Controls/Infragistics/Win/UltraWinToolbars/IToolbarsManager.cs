// Stand-in for the absent part of the controls library: what other controls ask of a form's toolbars manager.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What other controls (the status bar, the form manager) ask of a form's toolbars manager.</summary>
	public interface IToolbarsManager
	{
		/// <summary>The width of the form's border when the form is drawn rounded.</summary>
		int RoundedFormBorderWidth { get; }

		FormDisplayStyle FormDisplayStyle { get; }

		/// <summary>The form or container whose edges hold the manager's toolbars.</summary>
		System.Windows.Forms.Control DockWithinContainer { get; }

		ToolbarFormBorderStyle ToolbarFormBorderStyle { get; }

		/// <summary>Whether the form is the active window.</summary>
		bool IsFormActive { get; }

		/// <summary>Fills in the appearance of the form's border where it is asked for.</summary>
		void ResolveFormBorderAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}
}
