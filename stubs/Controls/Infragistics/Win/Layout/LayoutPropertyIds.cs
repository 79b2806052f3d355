// Stand-in for the absent part of the controls library: the ids of the layout-constraint properties in change notices.
namespace Infragistics.Win.Layout
{
	/// <summary>The ids of the layout-constraint properties in property-change notices.</summary>
	public enum LayoutPropertyIds
	{
		OriginX,
		OriginY,
		SpanX,
		SpanY,
		WeightX,
		WeightY,
		Fill,
		Anchor,
		Insets,
	}
}
