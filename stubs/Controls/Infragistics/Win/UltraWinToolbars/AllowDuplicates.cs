// Stand-in for the absent part of the controls library: whether a tools collection takes two tools with one key.
namespace Infragistics.Win.UltraWinToolbars
{
	public enum AllowDuplicates
	{
		/// <summary>A key is used once in the collection.</summary>
		Never,
		/// <summary>Several tools may have the same key (instances of one tool).</summary>
		Always
	}
}
