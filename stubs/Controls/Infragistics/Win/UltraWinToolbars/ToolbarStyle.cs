// Stand-in for the absent part of the controls library: the look of a toolbars manager and its tools.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The look of a toolbars manager and its tools.</summary>
	public enum ToolbarStyle
	{
		Default,
		Office2000,
		OfficeXP,
		Office2003,
		VisualStudio2005,
		Office2007,
		WindowsVista,
		Office2010,
		ScenicRibbon,
		Scenic,
		VisualStudio2008,
		Office2007Ribbon,
		Office2010Ribbon,
		IntuitUI,
		Windows7,
		Windows7Taskbar,
		Office2013,
		VisualStudio2012Light,
		VisualStudio2012Dark,
		VisualStudio2013,
		VS2005,
		IG2007,
		IE70,
	}
}
