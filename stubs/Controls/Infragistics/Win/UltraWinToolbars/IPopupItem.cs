// Stand-in for the absent part of the controls library: marks a tool whose popup another control may show (e.g. a gallery).
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A tool whose popup other controls may show by its key.</summary>
	public interface IPopupItem
	{
	}
}
