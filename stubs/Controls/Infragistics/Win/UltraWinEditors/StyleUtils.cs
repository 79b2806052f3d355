// Stand-in for the absent part of the controls library: the style helpers of the editor controls.
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The style helpers of the editor controls: their style roles and the cache of resolved
	/// values kept on the control's <see cref="ComponentRole"/>.
	/// </summary>
	internal static class StyleUtils
	{
		/// <summary>The editor controls that have a style role.</summary>
		internal enum ComponentType
		{
			UltraPictureBox,
		}

		/// <summary>The cache indexes of resolved values.</summary>
		internal enum CachedProperty
		{
			ImageTransparentColor,
		}

		/// <summary>The role of the control's main element (null when the control has no style role).</summary>
		internal static UIRole GetMainRole(UltraControlBase control)
		{
			ComponentRole role = control.ComponentRole;
			return role == null ? null : role.GetRole(0);
		}

		internal static ResolutionOrderInfo GetResolutionOrder(UltraControlBase control)
		{
			ComponentRole role = control.ComponentRole;
			return role == null ? new ResolutionOrderInfo(ResolutionOrder.ControlOnly) : role.GetResolutionOrderInfo();
		}

		/// <summary>Whether the mouse is over the control.</summary>
		internal static bool IsHottracking(UltraControlBase control)
		{
			return control.ClientRectangle.Contains(control.PointToClient(System.Windows.Forms.Control.MousePosition));
		}

		/// <summary>The border style: the control's when set, else the role's when set, else <paramref name="defaultStyle"/>.</summary>
		internal static UIElementBorderStyle GetResolvedBorderStyle(UltraControlBase control, UIRole role, UIElementBorderStyle controlStyle, UIElementBorderStyle defaultStyle)
		{
			if (controlStyle != UIElementBorderStyle.Default)
				return controlStyle;
			if (role != null && role.BorderStyle != UIElementBorderStyle.Default)
				return role.BorderStyle;
			return defaultStyle;
		}

		internal static bool GetCachedPropertyVal(UltraControlBase control, CachedProperty prop, out object value)
		{
			ComponentRole role = control.ComponentRole;
			if (role != null)
				return role.GetCachedProperty((int)prop, out value);
			value = null;
			return false;
		}

		/// <summary>Resolves the value (the control's when not the default, else <paramref name="resolveVal"/>) and caches it.</summary>
		internal static object CachePropertyValue(UltraControlBase control, CachedProperty prop, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole role = control.ComponentRole;
			if (role != null)
				return role.CachePropertyValue(null, controlVal, defVal, resolveVal, (int)prop);
			return object.Equals(controlVal, defVal) ? resolveVal : controlVal;
		}

		internal static void DirtyCachedPropertyVals(UltraControlBase control)
		{
			ComponentRole role = control.ComponentRole;
			if (role != null)
				role.ClearCachedPropertyValues();
		}
	}
}
