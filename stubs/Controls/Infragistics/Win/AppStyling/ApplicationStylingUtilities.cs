// Stand-in for the absent part of the controls library: helpers that apply an application style's role to an appearance.
namespace Infragistics.Win.AppStyling
{
	/// <summary>Applies an application style's role to an appearance.</summary>
	public static class ApplicationStylingUtilities
	{
		/// <summary>The appearance properties of the foreground: colours of the text and the font.</summary>
		public const AppearancePropFlags ForegroundPropFlags = AppearancePropFlags.ForeColor | AppearancePropFlags.ForeColorDisabled | AppearancePropFlags.FontData;

		/// <summary>Applies the role's appearance for the state (nothing when there is no role).</summary>
		public static void ResolveAppearance(UIRole role, RoleState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (role != null)
				role.ResolveAppearance(ref appearance, ref requestedProps, state);
		}
	}
}
