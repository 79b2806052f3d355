// Stand-in for the absent part of the controls library: whether the role tree shows a component role.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>Whether the role tree shows a component role.</summary>
	internal enum ComponentRoleFilterState
	{
		Shown,
		Hidden,
	}
}
