// Stand-in for the absent part of the controls library: what part of the ribbon a customization provider changes.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>What part of the ribbon a customization provider changes.</summary>
	public enum RibbonCustomizationType
	{
		Ribbon,
		QuickAccessToolbar,
	}
}
