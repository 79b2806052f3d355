// Stand-in for the absent part of the controls library: the handle for resizing a drop-down.
namespace Infragistics.Win
{
	/// <summary>The handle for resizing a drop-down.</summary>
	public enum DropDownResizeHandleStyle
	{
		None,
	}
}
