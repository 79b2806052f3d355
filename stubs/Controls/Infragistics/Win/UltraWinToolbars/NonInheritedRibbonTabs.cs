// Stand-in for the absent part of the controls library: the ribbon tabs that a form does not inherit from its base form.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The ribbon tabs that a form does not inherit from its base form (kept by the ribbon for the designer).</summary>
	public class NonInheritedRibbonTabs
	{
	}
}
