// Stand-in for the absent part of the controls library: the border of a group box.
namespace Infragistics.Win.Misc
{
	/// <summary>The border of a group box (the stand-in draws the plain group-box border).</summary>
	public enum GroupBoxBorderStyle
	{
		None,
		HeaderSolid,
	}
}
