// Stand-in for the absent part of the controls library: the look of a button element.
namespace Infragistics.Win
{
	/// <summary>The look of a button element.</summary>
	public enum UIElementButtonStyle
	{
		Default,
		Button,
		Button3D,
		Button3DOldStyle,
		ButtonSoft,
		Borderless,
		FlatBorderless,
		PopupSoftBorderless,
		OfficeXPToolbarButton,
		Office2003ToolbarButton,
		Office2007CaptionButton,
		Office2007RibbonButton,
		Office2010Button,
		Office2010RibbonButton,
		Office2010RibbonFourStateButton,
		Office2010ToolbarButton,
		ScenicRibbonButton,
		VisualStudio2005Button,
		WindowsVistaButton,
		WindowsVistaToolbarButton,
	}
}
