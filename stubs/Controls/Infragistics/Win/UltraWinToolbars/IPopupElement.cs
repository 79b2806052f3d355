// Stand-in for the absent part of the controls library: an element that drops a popup down.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>An element that drops its tool's popup down.</summary>
	public interface IPopupElement
	{
		void ShowDropdown( bool delay );
	}
}
