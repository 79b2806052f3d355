// Stand-in for the absent part of the controls library: the look of the tabs.
namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>The look of the tabs.</summary>
	public enum TabStyle
	{
		Default,
		Custom,
		PropertyPage,
		PropertyPage2003,
		VisualStudio,
		VisualStudio2005,
		VisualStudio2010,
		VS2005TabbedDocument,
		VS2005TabbedWindow,
		Office2007Ribbon,
		Office2010Ribbon,
		Office2013Ribbon,
	}
}
