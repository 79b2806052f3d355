// Stand-in for the absent part of the controls library: what shows the dialog that customizes the ribbon and its quick access toolbar.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What shows the dialog that customizes the ribbon and its quick access toolbar.</summary>
	public interface IRibbonCustomizationProvider
	{
		bool AllowQATCustomizationResolved { get; }

		bool AllowRibbonCustomizationResolved { get; }

		/// <summary>Shows the dialog over a copy of the manager; OK applies the copy's layout.</summary>
		DialogResult ShowCustomizationDialog(UltraToolbarsManager toolbarsManager, RibbonCustomizationType customizationType);
	}
}
