// Stand-in for the absent part of the controls library: where an item sits in a grid-bag layout.
namespace Infragistics.Win.Layout
{
	/// <summary>Where an item sits in a grid-bag layout: its cell, span, share of extra space, fill and anchor.</summary>
	public interface IGridBagConstraint
	{
		/// <summary>The column of the item; <see cref="GridBagConstraint.Relative"/> places it after the previous item.</summary>
		int OriginX { get; }

		/// <summary>The row of the item; <see cref="GridBagConstraint.Relative"/> keeps the previous item's row.</summary>
		int OriginY { get; }

		int SpanX { get; }

		int SpanY { get; }

		float WeightX { get; }

		float WeightY { get; }

		GridBagFill Fill { get; }

		AnchorType Anchor { get; }

		Insets Insets { get; }
	}
}
