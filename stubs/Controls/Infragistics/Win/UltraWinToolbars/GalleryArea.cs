// Stand-in for the absent part of the controls library: the part of a gallery that shows an item.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The part of a gallery that shows an item.</summary>
	public enum GalleryArea
	{
		Preview,
		DropDown,
	}
}
