// Stand-in for the absent part of the controls library: the ids of the layout-manager properties in change notices.
namespace Infragistics.Win.Misc
{
	/// <summary>The ids of the layout-manager properties in property-change notices.</summary>
	public enum ControlLayoutManagerPropertyIds
	{
		Alignment,
		ContainerControl,
		ExpandToFitHeight,
		ExpandToFitWidth,
		HorizontalAlignment,
		HorizontalGap,
		Orientation,
		VerticalAlignment,
		VerticalGap,
		WrapItems,
	}
}
