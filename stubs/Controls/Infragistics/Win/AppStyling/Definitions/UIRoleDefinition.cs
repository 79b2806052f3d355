// Stand-in for the absent part of the controls library: the definition of a UI role.
namespace Infragistics.Win.AppStyling.Definitions
{
	/// <summary>The definition of a UI role: its name, the role it is based on, its states and properties.</summary>
	public class UIRoleDefinition
	{
		private readonly string name;
		private readonly RoleState states;
		private readonly SupportedRoleProperties supportedProperties;

		public UIRoleDefinition(string name, string baseRoleName, RoleState states, SupportedRoleProperties supportedProperties)
		{
			this.name = name;
			this.states = states;
			this.supportedProperties = supportedProperties;
		}

		public string Name
		{
			get { return this.name; }
		}

		public RoleState States
		{
			get { return this.states; }
		}

		public SupportedRoleProperties SupportedProperties
		{
			get { return this.supportedProperties; }
		}
	}
}
