// Stand-in for the absent part of the controls library: whether the user may move an item of a grid-bag layout.
namespace Infragistics.Win.Layout
{
	/// <summary>Whether the user may move an item of a grid-bag layout (Default: as the owner decides).</summary>
	public enum GridBagLayoutAllowMoving
	{
		Default,
	}
}
