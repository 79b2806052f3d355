// Stand-in for the absent part of the controls library: the definition of a UI role.
namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The definition of a UI role (no style is loaded, so nothing reads its name, base role, states or properties).</summary>
	public class UIRoleDefinition
	{
		public UIRoleDefinition(string name, string baseRoleName, RoleState states, SupportedRoleProperties supportedProperties)
		{
		}
	}
}
