// Stand-in for the absent part of the controls library: the style settings of one kind of element.
namespace Infragistics.Win.AppStyling
{
	/// <summary>
	/// The style settings of one kind of element. No application style is loaded by the
	/// stand-in, so a role sets nothing: it leaves an appearance as it is and gives the default
	/// border and button styles.
	/// </summary>
	public class UIRole
	{
		public UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Default; }
		}

		public UIElementButtonStyle GetButtonStyle(ComponentRole componentRole)
		{
			return UIElementButtonStyle.Default;
		}

		/// <summary>Applies the role's appearance for the state (none is set, so nothing changes).</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, RoleState state)
		{
		}

		/// <summary>Whether the role has an appearance for the state (none is set).</summary>
		public bool HasAppearance(RoleState state)
		{
			return false;
		}

		public bool HasAppearancePropertyBeenSet(RoleState state, AppearancePropFlags props)
		{
			return false;
		}
	}
}
