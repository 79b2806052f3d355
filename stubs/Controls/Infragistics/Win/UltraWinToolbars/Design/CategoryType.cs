// Stand-in for the absent part of the controls library: the kinds of entry of the customize dialog's category lists.
namespace Infragistics.Win.UltraWinToolbars.Design
{
	internal enum CategoryType
	{
		/// <summary>Every tool.</summary>
		AllCommands,
		/// <summary>The tools without a category.</summary>
		UnassignedCommands,
		/// <summary>The tools of one named category.</summary>
		Standard,
		/// <summary>Used in searches only: the entry of the named category given with it.</summary>
		UserDefined,
	}
}
