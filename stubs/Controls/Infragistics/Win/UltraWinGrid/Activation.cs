// Stand-in for the absent part of the controls library: whether a grid cell can be entered and edited.
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a grid cell can be entered and edited.</summary>
	public enum Activation
	{
		/// <summary>The cell can be entered and edited.</summary>
		AllowEdit = 0,
		/// <summary>The cell can be entered but not edited.</summary>
		NoEdit = 1,
	}
}
