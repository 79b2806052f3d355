// Stand-in for the absent part of the controls library: the grid's application-style roles (plain: the grid's component role gives the roles; none means control settings only).
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	internal static class StyleUtils
	{
		// The grid's style roles, in the order of its component role's role list.
		internal enum Role
		{
			GridControlArea = 0,
			ComboControlArea,
			Row
		}

		internal static Role GetControlAreaRole(UltraGridLayout layout)
		{
			return layout.Grid is UltraCombo ? Role.ComboControlArea : Role.GridControlArea;
		}

		internal static UIRole GetRole(UltraGridLayout layout, Role role)
		{
			ResolutionOrderInfo order;
			return GetRole(layout, role, out order);
		}

		internal static UIRole GetRole(UltraGridLayout layout, Role role, out ResolutionOrderInfo resolutionOrder)
		{
			ComponentRole componentRole = layout.Grid != null ? layout.Grid.ComponentRole : null;
			if (componentRole == null)
			{
				resolutionOrder = new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
				return null;
			}
			resolutionOrder = componentRole.GetResolutionOrderInfo();
			return componentRole.GetRole((int)role);
		}

		internal static void ResolveAppearance(UIRole role, RoleState roleState, ref AppearanceData appData, ref ResolveAppearanceContext context)
		{
			ResolveAppearance(role, roleState, ref appData, ref context.UnresolvedProps);
		}

		internal static void ResolveAppearance(UIRole role, RoleState roleState, ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (role != null)
				role.ResolveAppearance(ref appData, ref flags, roleState);
		}
	}
}
