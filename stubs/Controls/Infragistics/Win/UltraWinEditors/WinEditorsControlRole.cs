// Stand-in for the absent part of the controls library: the style role of an editor control.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>The style role of an editor control, named after its kind.</summary>
	internal class WinEditorsControlRole : Infragistics.Win.AppStyling.ComponentRole
	{
		public WinEditorsControlRole(UltraControlBase control, StyleUtils.ComponentType componentType)
			: base(componentType.ToString())
		{
		}
	}
}
