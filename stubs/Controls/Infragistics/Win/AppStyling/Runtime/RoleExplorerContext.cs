// Stand-in for the absent part of the controls library: what the role explorer has selected.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>What the role explorer has selected.</summary>
	internal enum RoleExplorerContext
	{
		None,
		Unknown,
		StyleSet,
		UIRole,
		ComponentRole,
		SharedObjectRole,
		Resource,
	}
}
