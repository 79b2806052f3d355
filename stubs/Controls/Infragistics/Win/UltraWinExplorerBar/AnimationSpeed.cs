// Stand-in for the absent part of the controls library: how fast the explorer bar animates.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>How fast the explorer bar animates a group's expansion or selection.</summary>
	public enum AnimationSpeed
	{
		Slow,
		Medium,
		Fast,
	}
}
