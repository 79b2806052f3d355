// Stand-in for the absent part of the controls library: the style helpers shared by the controls (the roles of the progress bar in its hosts).
using System.ComponentModel;

namespace Infragistics.Win.AppStyling
{
	/// <summary>The style roles that components take from their <see cref="ComponentRole"/>.</summary>
	public static class StyleUtils
	{
		/// <summary>The UI roles of a progress bar shown in another control.</summary>
		public enum Role
		{
			ToolbarEditAreaProgressBar,
			MenuItemProgressBar,
			RibbonGroupItemProgressBar,
			ToolProgressHorizontal,
			ToolProgressVertical,
		}

		/// <summary>The UI role of the component's style role (null when the component has none).</summary>
		public static UIRole GetRole(IComponent component, Role role)
		{
			ComponentRole componentRole = GetComponentRole(component);
			return componentRole == null ? null : componentRole.GetRole((int)role);
		}

		/// <summary>The component's resolution order (its own settings only, when it has no style role).</summary>
		public static ResolutionOrderInfo GetResolutionOrder(IComponent component)
		{
			ComponentRole componentRole = GetComponentRole(component);
			return componentRole == null ? new ResolutionOrderInfo(ResolutionOrder.ControlOnly) : componentRole.GetResolutionOrderInfo();
		}

		private static ComponentRole GetComponentRole(IComponent component)
		{
			ISupportAppStyling styled = component as ISupportAppStyling;
			return styled == null ? null : styled.ComponentRole;
		}
	}
}
