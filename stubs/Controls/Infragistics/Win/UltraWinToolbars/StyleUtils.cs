// Stand-in for the absent part of the controls library: the toolbars' application-style roles (plain: the manager's component role gives the roles; none means control settings only).
using System;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static class StyleUtils
	{
		// The toolbars' style roles, in the order of the component role's role list.
		internal enum Role
		{
			ApplicationMenu2010ContentArea,
			ApplicationMenu2010Header,
			ButtonEmbeddableElementHorizontal,
			MainMenubarHorizontal,
			MainMenubarVertical,
			Menu,
			MenuCheckMark,
			MenuItemAddRemoveToolPopup,
			MenuItemButton,
			MenuItemCustomizeQAT,
			MenuItemCustomizeRibbon,
			MenuItemLabel,
			MenuItemLabelHeader,
			MenuItemMaskedEdit,
			MenuItemMinimizeRibbon,
			MenuItemProgressBar,
			MenuItemQatAddRemove,
			MenuItemQatCustomizeHeader,
			MenuItemQatCustomizeTool,
			MenuItemQatPosition,
			MenuItemTaskPane,
			MenuScrollButtonDown,
			MenuScrollButtonUp,
			PopupGalleryHeader,
			PopupGalleryItemArea,
			PopupMenuResizeHandle,
			QatCustomizeMenu,
			QatItemQuickCustomize,
			QatQuickCustomizeToolbar,
			QuickAccessToolbarBottom,
			QuickAccessToolbarTop,
			QuickCustomizeToolbar,
			Ribbon,
			RibbonCaptionArea,
			RibbonCaptionCloseButton,
			RibbonCaptionContextHelpButton,
			RibbonCaptionMaximizeButton,
			RibbonCaptionMinimizeButton,
			RibbonCaptionRestoreButton,
			RibbonContextualTabGroupCaption,
			RibbonGroup,
			RibbonGroupCaption,
			RibbonGroupCollapsed,
			RibbonGroupDropDown,
			RibbonGroupItemButtonGroup,
			RibbonGroupItemLabel,
			RibbonGroupItemMaskedEdit,
			RibbonGroupItemProgressBar,
			RibbonPagerButtonLeft,
			RibbonPagerButtonRight,
			RibbonTabItem,
			RibbonTabItemArea,
			RibbonTabPage,
			RibbonTabPageDropDown,
			TaskPaneToolbar,
			ToolProgressHorizontal,
			ToolProgressVertical,
			ToolbarCloseButton,
			ToolbarDockAreaBottom,
			ToolbarDockAreaFloating,
			ToolbarDockAreaLeft,
			ToolbarDockAreaRight,
			ToolbarDockAreaTop,
			ToolbarEditAreaProgressBar,
			ToolbarFloatingCaption,
			ToolbarHorizontal,
			ToolbarItemQuickCustomize,
			ToolbarLabel,
			ToolbarLabelVertical,
			ToolbarMaskedEditHorizontal,
			ToolbarMaskedEditVertical,
			ToolbarVertical,
		}

		// The custom properties that a style can set on the manager, in the order of the cache slots.
		internal enum CustomProperty
		{
			Style,
			AlwaysShowMenusExpanded,
			RecentHistoryButtonOffset,
		}

		internal static ResolutionOrderInfo GetResolutionOrder(UltraToolbarsManager manager)
		{
			if (manager == null || manager.ComponentRole == null)
				return new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
			return manager.ComponentRole.GetResolutionOrderInfo();
		}

		internal static UIRole GetRole(UltraToolbarsManager manager, Role role)
		{
			ResolutionOrderInfo order;
			return GetRole(manager, role, out order);
		}

		internal static UIRole GetRole(UltraToolbarsManager manager, Role role, out ResolutionOrderInfo order)
		{
			order = GetResolutionOrder(manager);
			if (manager == null || manager.ComponentRole == null)
				return null;
			return manager.ComponentRole.GetRole((int)role);
		}

		internal static RoleState GetRoleState(RibbonTab.AppearanceResolutionPhase phase)
		{
			switch (phase)
			{
				case RibbonTab.AppearanceResolutionPhase.Active:
					return RoleState.Active;
				case RibbonTab.AppearanceResolutionPhase.Selected:
					return RoleState.Selected;
				case RibbonTab.AppearanceResolutionPhase.HotTrack:
					return RoleState.HotTracked;
				case RibbonTab.AppearanceResolutionPhase.HotTrackSelected:
					return RoleState.HotTrackSelected;
				default:
					return RoleState.Normal;
			}
		}

		internal static bool GetCachedPropertyVal(UltraToolbarsManager manager, CustomProperty prop, out object val)
		{
			ComponentRole componentRole = manager.ComponentRole;
			if (componentRole != null)
				return componentRole.GetCachedProperty((int)prop, out val);
			val = null;
			return false;
		}

		internal static object CachePropertyValue(UltraToolbarsManager manager, CustomProperty prop, object controlVal, object defVal, object resolveVal)
		{
			ComponentRole componentRole = manager.ComponentRole;
			if (componentRole != null)
			{
				string name = prop.ToString();
				object styleVal = componentRole.HasProperty(name) ? componentRole.GetProperty(name) : null;
				return componentRole.CachePropertyValue(styleVal, controlVal, defVal, resolveVal, (int)prop);
			}
			if (!object.Equals(defVal, resolveVal) && object.Equals(controlVal, defVal))
				return resolveVal;
			return controlVal;
		}

		internal static void DirtyCachedPropertyVals(UltraToolbarsManager manager)
		{
			if (manager != null && manager.ComponentRole != null)
				manager.ComponentRole.ClearCachedPropertyValues();
		}

		internal static string[] GetRoleNames()
		{
			return Enum.GetNames(typeof(Role));
		}

		// The names in Role order, so that GetRole((int)role) finds its own name.
		internal static string[] GetSortedRoleNamesForCaching()
		{
			return Enum.GetNames(typeof(Role));
		}

		internal static UIRoleDefinition[] GetRoleDefinitions()
		{
			string[] names = GetRoleNames();
			UIRoleDefinition[] definitions = new UIRoleDefinition[names.Length];
			// Every role here gets the same definition: one parent, only the Normal state and no
			// supported properties. In the library the role definitions differ from role to role,
			// for instance in the states they support.
			for (int i = 0; i < names.Length; i++)
				definitions[i] = new UIRoleDefinition(names[i], "Base", RoleState.Normal, SupportedRoleProperties.None);
			return definitions;
		}

		internal static AppStyleProperty[] GetCustomProperties()
		{
			return new AppStyleProperty[]
			{
				new AppStyleProperty(CustomProperty.Style.ToString(), typeof(ToolbarStyle), null),
				new AppStyleProperty(CustomProperty.AlwaysShowMenusExpanded.ToString(), typeof(DefaultableBoolean), null),
				new AppStyleProperty(CustomProperty.RecentHistoryButtonOffset.ToString(), typeof(int), null),
			};
		}
	}
}
