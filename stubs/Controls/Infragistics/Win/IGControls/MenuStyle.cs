// Stand-in for the absent part of the controls library: the look of a context menu.
namespace Infragistics.Win.IGControls
{
	/// <summary>The look of a context menu (the stand-in shows the plain WinForms menu in every style).</summary>
	public enum MenuStyle
	{
		Office2000,
		OfficeXP,
		Office2003,
		Office2007,
		VisualStudio2005,
	}
}
