// Stand-in for the absent part of the controls library: the style roles that an assembly's components define.
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.AppStyling
{
	/// <summary>The UI roles and component roles that an assembly's components define.</summary>
	public abstract class AssemblyStyleInfo
	{
		public abstract UIRoleDefinition[] GetRoles();

		public abstract ComponentRoleDefinition[] GetComponents();
	}
}
