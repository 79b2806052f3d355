#region Infragistics Source Cleanser Generated Header (01/13/2012 4:13:40 PM)
#region Using directives
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Reflection;
using System.Resources;

using Infragistics.Win;
using Infragistics.Shared;
using EmbeddableImageRenderer = Infragistics.Win.EmbeddableImageRenderer;

using Infragistics.Win.AppStyling.Definitions;

#endregion // Using directives
#endregion // Infragistics Source Cleanser Generated Header (01/13/2012 4:13:40 PM)

using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinExplorerBar
{
    /// <summary> 
    /// Helper class for the AppStyling
    /// </summary>
    internal sealed class StyleUtils
    {
        #region Role enum

        /// <summary>
        /// The role enum.
        /// </summary>
        internal enum Role
        {
            /// <summary>
            /// The control area element.
            /// </summary>
            ControlArea,

            /// <summary>
            /// The group header element.
            /// </summary>
            GroupHeader,

            /// <summary>
            /// The group item area inner element.
            /// </summary>
            GroupItemAreaInner,

            /// <summary>
            /// The group item area outer element.
            /// </summary>
            GroupItemAreaOuter,

            /// <summary>
            /// The item element.
            /// </summary>
            Item,

            /// <summary>
            /// The button base element.
            /// </summary>
            ButtonBase,

            /// <summary>
            /// The navigation splitter element.
            /// </summary>
            NavigationSplitter,

            /// <summary>
            /// The navigation overflow button area element.
            /// </summary>
            NavigationOverflowButtonArea,
            
            /// <summary>
            /// The navigation overflow button element.
            /// </summary>
            NavigationOverflowButton,
            
            /// <summary>
            /// The navigation overflow quick customize button element.
            /// </summary>
            NavigationOverflowQuickCustomizeButton,

            /// <summary>
            /// The item scroll button element.
            /// </summary>
            ItemScrollButton,

            /// <summary>
            /// The navigation pane header element.
            /// </summary>
            NavigationPaneHeader,

            /// <summary>
            /// The navigation pane expansion button element.
            /// </summary>
            NavigationPaneExpansionButton,

            /// <summary>
            /// The navigation pane collapsed group area element.
            /// </summary>
            NavigationPaneCollapsedGroupArea
        }

        #endregion // Role enum

        #region CustomProperty enum

        /// <summary>
        /// The custom property enum.
        /// </summary>
        internal enum CustomProperty
        {
            /// <summary>
            /// UI element custom property name: ExpansionButtonCollapsedImage
            /// Data type: System.Drawing.Image
            /// </summary>
            ExpansionButtonCollapsedImage,

            /// <summary>
            /// UI element custom property name: ExpansionButtonExpandedImage
            /// Data type: System.Drawing.Image
            /// </summary>
            ExpansionButtonExpandedImage,

            /// <summary>
            /// UI element custom property name: ItemHotTrackStyle
            /// Data type: ItemHotTrackStyle
            /// </summary>
            ItemHotTrackStyle,

            /// <summary>
            /// LastValue aliases the last real member so callers can size or bound per-property
            /// storage; it must move whenever a custom property is appended.
            /// </summary>
            LastValue = ItemHotTrackStyle
        }

        #endregion // CustomProperty enum

        #region CachedProperty enum

        /// <summary>
        /// The cached property enum
        /// </summary>
        internal enum CachedProperty
        {
            /// <summary>
            /// UI element cached property name: ItemHotTrackBorderStyle
            /// Data type: Infragistics.Win.UIElementBorderStyle
            /// </summary>
            ItemHotTrackBorderStyle = 3,
            /// <summary>
            /// CachedProperty starts at 3 so its ids follow the three CustomProperty ids (0 to 2)
            /// and share one cache index space in ComponentRole; a new custom property would
            /// overlap this id unless it is renumbered.
            /// </summary>
            LastValue = ItemHotTrackBorderStyle
        }

        #endregion // CachedProperty enum

        #region Private Members

        /// <summary>
        /// Roles data.
        /// Role enum + Role name + Base role name + Array of role states + Supported role properties
        /// </summary>
        private static object[] ROLES = new object[]
                                            {
                                                StyleUtils.Role.ControlArea, "ExplorerBarControlArea", "ControlArea", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.BorderStyle, 
                                                StyleUtils.Role.GroupHeader, "ExplorerBarGroupHeader", "Header", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Expanded, RoleState.EditMode }, SupportedRoleProperties.ButtonStyle, 
                                                StyleUtils.Role.GroupItemAreaInner, "ExplorerBarGroupItemAreaInner", "Base", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.None,
                                                StyleUtils.Role.GroupItemAreaOuter, "ExplorerBarGroupItemAreaOuter", "Base", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.BorderStyle, 
                                                StyleUtils.Role.Item, "ExplorerBarItem", "Base", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.EditMode, RoleState.Checked }, SupportedRoleProperties.None,
                                                StyleUtils.Role.ButtonBase, "ExplorerBarButton", "Button", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None, 
                                                StyleUtils.Role.NavigationSplitter, "ExplorerBarNavigationSplitter", "SplitterBar", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None, 
                                                StyleUtils.Role.NavigationOverflowButtonArea, "ExplorerBarNavigationOverflowButtonArea", "Base", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
                                                StyleUtils.Role.NavigationOverflowButton, "ExplorerBarNavigationOverflowButton", "ExplorerBarButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active, RoleState.Selected }, SupportedRoleProperties.None,
                                                StyleUtils.Role.NavigationOverflowQuickCustomizeButton, "ExplorerBarNavigationOverflowQuickCustomizeButton", "ExplorerBarButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked, RoleState.Active }, SupportedRoleProperties.None,
                                                StyleUtils.Role.ItemScrollButton, "ExplorerBarItemScrollButton", "ExplorerBarButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked }, SupportedRoleProperties.None, 
                                                StyleUtils.Role.NavigationPaneHeader, "ExplorerBarNavigationPaneHeader", "ExplorerBarGroupHeader", new RoleState[] { RoleState.Normal }, SupportedRoleProperties.None,
                                                StyleUtils.Role.NavigationPaneExpansionButton, "ExplorerBarNavigationPaneExpansionButton", "ExplorerBarButton", new RoleState[] { RoleState.Normal, RoleState.HotTracked }, SupportedRoleProperties.ButtonStyle, 
                                                StyleUtils.Role.NavigationPaneCollapsedGroupArea, "ExplorerBarNavigationPaneCollapsedGroupArea", "Base", new RoleState[] { RoleState.Normal, RoleState.HotTracked }, SupportedRoleProperties.None,
                                            };

        ///<summary>
        ///Custom property data.
        /// control prop name + value data type + default value data type + converter TypeConverter + constraint
        ///</summary>
        private static object[] CUSTOMPROPS = new object[] 
        {
            //UI element role: ControlArea
            "ExpansionButtonCollapsedImage", typeof(System.Drawing.Image), null, null, null,
            //UI element role: ControlArea
            "ExpansionButtonExpandedImage", typeof(System.Drawing.Image), null, null, null,
            //UI element role: ControlArea
            "ItemHotTrackStyle", typeof(ItemHotTrackStyle), ItemHotTrackStyle.Default, null, null
        };

        /// <summary>
        /// Number of steps in CUSTOMPROPERTIES arrays
        /// </summary>
        internal const int CUSTOMPROPS_STEP = 5;
        /// <summary>
        /// Offset to CUSTOMPROPS for the custom property name
        /// </summary>
        internal const int CUSTOMPROPS_NAME = 0;
        /// <summary>
        /// Offset to CUSTOMPROPS for the custom property type
        /// </summary>
        internal const int CUSTOMPROPS_TYPE = 1;
        /// <summary>
        /// Offset to CUSTOMPROPS for the default value
        /// </summary>
        internal const int CUSTOMPROPS_DEFAULTVALUE = 2;
        /// <summary>
        /// Offset to CUSTOMPROPS for the converter
        /// </summary>
        internal const int CUSTOMPROPS_CONVERTER = 3;
        /// <summary>
        /// Offset to CUSTOMPROPS for the value constraint
        /// </summary>
        internal const int CUSTOMPROPS_VALUECONSTRAINT = 4;

        /// <summary>
        /// Filled lazily by GetCustomPropertyNames and never cleared, since CUSTOMPROPS is fixed
        /// for the life of the process.
        /// </summary>
        private static String[] cachedCustomPropertyNames = null;

        /// <summary>
        /// Number of steps in ROLES arrays
        /// </summary>
        internal const int ROLES_STEP = 5;
        /// <summary>
        /// Offset to ROLES for the role enum
        /// </summary>
        internal const int ROLES_ROLE_ENUM = 0;
        /// <summary>
        /// Offset to ROLES for the role name
        /// </summary>
        internal const int ROLES_ROLE_NAME = 1;
        /// <summary>
        /// Offset to ROLES for the base role name
        /// </summary>
        internal const int ROLES_BASE_ROLE_NAME = 2;
        /// <summary>
        /// Offset to ROLES for the collection of role states.
        /// </summary>
        internal const int ROLES_STATES = 3;
        /// <summary>
        /// Offset to ROLES for the supported role properties
        /// </summary>
        internal const int ROLES_SUPPORTED_PROPS = 4;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Private so the class is used only through its static members.
        /// </summary>
        private StyleUtils() { }

        #endregion Constructor

        #region Methods

        #region Internal Methods

        /// <summary>
        /// Gets a value indicating whether we should use the control related AppStyleInfo.
        /// </summary>
        /// <param name="explorerBar">The explorer bar.</param>
        /// <returns>True if we should use control related info.</returns>
        internal static bool UseControlInfo(UltraExplorerBar explorerBar)
        {
            // A null explorer bar yields ResolutionOrder.None, so this never throws for a missing
            // control.
            ResolutionOrderInfo resOrder = StyleUtils.GetResolutionOrder(explorerBar);
            return resOrder.UseControlInfo;
        }

        /// <summary>
        /// Gets the info which tells us the resolution order for the component.
        /// </summary>
        /// <param name="explorerBar">The explorer bar.</param>
        /// <returns>The ResolutionOrderInfo instance.</returns>
        internal static ResolutionOrderInfo GetResolutionOrder(UltraExplorerBar explorerBar)
        {
            // A null control resolves with no style sources rather than failing.
            if (explorerBar == null)
                return new ResolutionOrderInfo(ResolutionOrder.None);

            // ComponentRole is used without a null check here, unlike the caching methods below.
            ComponentRole compRole = explorerBar.ComponentRole;

            return compRole.GetResolutionOrderInfo();
        }

        /// <summary>
        /// Given the role a specific element is requesting, get UIRole.
        /// </summary>
        /// <param name="explorerBar">The control.</param>
        /// <param name="role">UI element role.</param>
        /// <returns>UIRole or null.</returns>
        internal static UIRole GetRole(UltraExplorerBar explorerBar, Role role)
        {
            // Returns null so callers such as GetRoleBorderStyle fall back to their own defaults.
            if (explorerBar == null)
                return null;

            ComponentRole compRole = explorerBar.ComponentRole;

            // The role id passed is the Role enum value, so Role's member order must match the
            // order of names the component role was built from (see
            // GetRoleNamesInEnumOrderForCaching).
            return compRole.GetRole((int)role);
        }

        /// <summary>
        /// Given the role a specific element is requesting, get UIRole and the ResolutionOrderInfo object.
        /// </summary>
        /// <param name="explorerBar">The control.</param>
        /// <param name="role">UI element role.</param>
        /// <param name="resOrder">ResolutionOrder object tells in what order (App/Control styles) properties should be resolved.</param>
        /// <returns>UIRole or null.</returns>
        internal static UIRole GetRole(UltraExplorerBar explorerBar, Role role, out ResolutionOrderInfo resOrder)
        {
            // The out value must be set on every path, so a None resolution order is returned
            // along with the null role.
            if (explorerBar == null)
            {
                resOrder = new ResolutionOrderInfo(ResolutionOrder.None);
                return null;
            }

            ComponentRole compRole = explorerBar.ComponentRole;

            // The resolution order is read before the role so both come from the same
            // ComponentRole.
            resOrder = compRole.GetResolutionOrderInfo();

            return compRole.GetRole((int)role);
        }

        /// <summary>
        /// Gets the cached property value.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="prop">The cached property.</param>
        /// <param name="val">out param - the cached value.</param>
        /// <returns>Returns true if cached value was found</returns>
        internal static bool GetCachedPropertyVal(UltraExplorerBar explorerBar, CachedProperty prop, out object val)
        {
            // CachedProperty ids are passed straight through as ints, the same index space the
            // custom properties use.
            return GetCachedPropertyVal(explorerBar, (int)prop, out val);
        }

        /// <summary>
        /// Gets the cached property value.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="prop">The cached property.</param>
        /// <param name="val">out param - the cached value.</param>
        /// <returns>Returns true if cached value was found</returns>
        private static bool GetCachedPropertyVal(UltraExplorerBar explorerBar, int prop, out object val)
        {
            // explorerBar must not be null here; only a missing ComponentRole is tolerated.
            ComponentRole compRole = explorerBar.ComponentRole;

            if (compRole != null)
                return compRole.GetCachedProperty(prop, out val);

            // Without a component role nothing is cached, so the caller always recomputes the
            // value.
            val = null;
            return false;
        }

        /// <summary>
        /// Gets the cached property value from the UIRole. Caches a new value if not found in the UIRole.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="prop">The custom property.</param>
        /// <param name="controlVal">The value from the control.</param>
        /// <param name="defVal">The default value for the property.</param>
        /// <param name="resolveVal">If not default and control value is equal to the default value, this is the value we should use.</param>
        /// <returns>The cached property value.</returns>
        internal static object GetCachedPropertyVal(UltraExplorerBar explorerBar, CustomProperty prop, object controlVal, object defVal, object resolveVal)
        {
            object val;
            // On a cache miss the value is resolved and stored, so later calls return it until
            // DirtyCachedPropertyVals runs.
            if (!StyleUtils.GetCachedPropertyVal(explorerBar, (int)prop, out val))
                val = StyleUtils.CachePropertyValue(explorerBar, prop, controlVal, defVal, resolveVal);

            return val;
        }

        /// <summary>
        /// Caches the cached property value.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="prop">The cached property.</param>
        /// <param name="role">The UIRole to consult.</param>
        /// <param name="controlVal">The value from the control.</param>
        /// <param name="resolveVal">If not default and control value is equal to the default value, this is the value we should use.</param>
        /// <returns>The cached property value.</returns>
        internal static object CacheBorderStylePropertyValue(UltraExplorerBar explorerBar, CachedProperty prop, Role role, UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal)
        {
            // The border style of the role is the style value; with no role it is Default, which
            // the component role then weighs against the control value.
            UIElementBorderStyle styleVal = StyleUtils.GetRoleBorderStyle(explorerBar, role);
            return CachePropertyValue(explorerBar, prop, styleVal, controlVal, UIElementBorderStyle.Default, resolveVal);
        }

        /// <summary>
        /// Caches the cached property value.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="prop">The cached property.</param>
        /// <param name="styleValue">The value from the style.</param>
        /// <param name="controlVal">The value from the control.</param>
        /// <param name="defVal">The default value for the property.</param>
        /// <param name="resolveVal">If not default and control value is equal to the default value, this is the value we should use.</param>
        /// <returns>The cached property value.</returns>
        internal static object CachePropertyValue(UltraExplorerBar explorerBar, CachedProperty prop, object styleValue, object controlVal, object defVal, object resolveVal)
        {
            // explorerBar must not be null; a missing ComponentRole falls back to control-only
            // resolution.
            ComponentRole compRole = explorerBar.ComponentRole;

            if (compRole != null)
                return compRole.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);
            
            // With no style available the style value is ignored entirely.
            return ResolveValueHelper(controlVal, defVal, resolveVal);
        }

        /// <summary>
        /// Substitutes resolveVal only when the control still holds the default. For example, with
        /// defVal Default, resolveVal Solid and val Default the result is Solid, but with val
        /// Raised it stays Raised.
        /// </summary>
        private static object ResolveValueHelper(object val, object defVal, object resolveVal)
        {
            // defVal and resolveVal are compared by reference, so boxed value types never match
            // each other and the substitution is attempted; val is compared by value with Equals.
            if (defVal != resolveVal && object.Equals(val, defVal))
                return resolveVal;

            return val;
        }

        /// <summary>
        /// Caches the custom property value.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="prop">The custom property.</param>
        /// <param name="controlVal">The value from the control.</param>
        /// <param name="defVal">The default value for the property.</param>
        /// <param name="resolveVal">If not default and control value is equal to the default value, this is the value we should use.</param>
        /// <returns>The cached property value.</returns>
        internal static object CachePropertyValue(UltraExplorerBar explorerBar, CustomProperty prop, object controlVal, object defVal, object resolveVal)
        {
            // explorerBar must not be null.
            ComponentRole compRole = explorerBar.ComponentRole;
            if (compRole != null)
            {
                // The property name comes from CUSTOMPROPS by the enum's ordinal, so the enum
                // order and the table order must stay aligned.
                string propName = GetCustomPropertyName(prop);
                object styleVal = null;
                // A style that does not define the property leaves styleVal null, so the control
                // value and default decide.
                if (compRole.HasProperty(propName))
                    styleVal = compRole.GetProperty(propName);

                return compRole.CachePropertyValue(styleVal, controlVal, defVal, resolveVal, (int)prop);
            }

            // No component role means no style, so only the control value and default apply.
            return ResolveValueHelper(controlVal, defVal, resolveVal);
        }

        /// <summary>
        /// Given the UI role that a specific element is requesting, get border style.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="eRole">The role to get UIRole.</param>
        /// <returns>The UIElementBorderStyle.</returns>
        internal static UIElementBorderStyle GetRoleBorderStyle(UltraExplorerBar explorerBar, Role eRole)
        {
            UIRole role = GetRole(explorerBar, eRole);

            if (role == null)
                return UIElementBorderStyle.Default;
            else
                return role.BorderStyle;
        }

        /// <summary>
        /// Clears every cached value at once; it must run whenever the style or the control's
        /// settings change, or stale values keep being returned.
        /// </summary>
        internal static void DirtyCachedPropertyVals(UltraExplorerBar explorerBar)
        {
            ComponentRole compRole = explorerBar.ComponentRole;

            if (compRole != null)
                compRole.ClearCachedPropertyValues();
        }

        /// <summary>
        /// Each CUSTOMPROPS entry spans five slots, so 15 slots give 3 names.
        /// </summary>
        private static string[] GetCustomPropertyNames()
        {

            // No locking is used; concurrent first calls would each build an identical array.
            if (cachedCustomPropertyNames != null)
                return cachedCustomPropertyNames;

            String[] returnArray = new string[CUSTOMPROPS.Length / StyleUtils.CUSTOMPROPS_STEP];

            for (int i = 0; i < CUSTOMPROPS.Length; i += StyleUtils.CUSTOMPROPS_STEP)
            {
                // Slot i holds the name, and i / 5 gives the index, matching the CustomProperty
                // ordinal.
                returnArray[i / StyleUtils.CUSTOMPROPS_STEP] = (String)CUSTOMPROPS[i];
            }
            cachedCustomPropertyNames = returnArray;
            return returnArray;
        }

        internal static string GetCustomPropertyName(CustomProperty prop)
        {
            // An ordinal outside 0 to 2 throws IndexOutOfRangeException.
            return GetCustomPropertyNames()[(int)prop];
        }

        /// <summary>
        /// A fresh definition array is built on every call, one entry per five-slot CUSTOMPROPS
        /// record, in table order.
        /// </summary>
        internal static AppStyleProperty[] GetCustomPropertyDefinitions()
        {
            ArrayList returnArray = new ArrayList();
             

            for (int j = 0; j < CUSTOMPROPS.Length; j += StyleUtils.CUSTOMPROPS_STEP)
            {
                string name = (string)CUSTOMPROPS[StyleUtils.CUSTOMPROPS_NAME + j];
                System.Type type = (System.Type)CUSTOMPROPS[StyleUtils.CUSTOMPROPS_TYPE + j];
                object defValue = CUSTOMPROPS[StyleUtils.CUSTOMPROPS_DEFAULTVALUE + j];
                // Null converter and constraint entries cast to null without error.
                AppStylePropertyConverter converter = (AppStylePropertyConverter)CUSTOMPROPS[StyleUtils.CUSTOMPROPS_CONVERTER + j];
                ValueConstraint constraint = (ValueConstraint)CUSTOMPROPS[StyleUtils.CUSTOMPROPS_VALUECONSTRAINT + j];

                AppStyleProperty custProp = new AppStyleProperty(name, type, converter);
                custProp.DefaultValue = defValue;
                custProp.Constraint = constraint;
                returnArray.Add(custProp);
            }

            return (AppStyleProperty[])returnArray.ToArray(typeof(AppStyleProperty));
        }

        /// <summary>
        /// A null role leaves appData and flags unchanged.
        /// </summary>
        internal static void ResolveAppearance(UIRole role, RoleState state, ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (role != null)
                role.ResolveAppearance(ref appData, ref flags, state);
        }

        /// <summary>
        /// With no role there is no styled appearance for any state.
        /// </summary>
        internal static bool HasAppearance(UIRole role, RoleState state)
        {
            if (role != null)
                return role.HasAppearance(state);

            return false;
        }

        #region GetRolesHelper

        /// <summary>
        /// Only definitions are built; the names output is null.
        /// </summary>
        internal static UIRoleDefinition[] GetRoleDefinitions()
        {
            string[] roleNames;
            UIRoleDefinition[] roleDefs;

            GetRolesHelper(out roleNames, out roleDefs, false, true);

            return roleDefs;
        }

        /// <summary>
        /// Only names are built, in ROLES table order; the definitions output is null.
        /// </summary>
        internal static string[] GetRoleNames()
        {
            string[] roleNames;
            UIRoleDefinition[] roleDefs;

            GetRolesHelper(out roleNames, out roleDefs, true, false);

            return roleNames;
        }

        /// <summary>
        /// Places each name at its Role ordinal instead of its table position, so the result lines
        /// up with the ids passed to GetRole even if ROLES is reordered.
        /// </summary>
        internal static string[] GetRoleNamesInEnumOrderForCaching()
        {
            string[] returnValue = new string[ROLES.Length / StyleUtils.ROLES_STEP];

            for (int i = 0; i < ROLES.Length; i += StyleUtils.ROLES_STEP)
            {
                Role key = (Role)ROLES[i];
                string roleName = (string)ROLES[i + StyleUtils.ROLES_ROLE_NAME];
                int index = (int)key;
                // Out-of-range ordinals are skipped and the first entry for a duplicate role wins;
                // a role that is never listed leaves a null slot.
                if (index >= 0 && 
                    index < returnValue.Length &&
                    returnValue[index] == null)
                    returnValue[index] = roleName;
                
            }
            return returnValue;
        }

        /// <summary>
        /// Either output that was not requested is returned as null.
        /// </summary>
        internal static void GetRolesHelper(out string[] roleNames, out UIRoleDefinition[] roleDefs, bool getRoleNames, bool getRoleDefs)
        {
            ArrayList roleDefsList = getRoleDefs ? new ArrayList() : null;
            ArrayList roleNamesList = getRoleNames ? new ArrayList() : null;

            for (int i = 0; i < ROLES.Length; i += StyleUtils.ROLES_STEP)
            {
                Role role = (Role)ROLES[i];
                string roleName = (string)ROLES[i + StyleUtils.ROLES_ROLE_NAME];
                string baseRoleName = (string)ROLES[i + StyleUtils.ROLES_BASE_ROLE_NAME];
                RoleState[] states = (RoleState[])ROLES[i + StyleUtils.ROLES_STATES];
                SupportedRoleProperties supportedProps = (SupportedRoleProperties)ROLES[i + StyleUtils.ROLES_SUPPORTED_PROPS];

                // The RoleState values are combined as bit flags. For example, an item's Normal,
                // HotTracked, Active, EditMode and Checked states OR into one mask of supported
                // states.
                RoleState styles = (RoleState)0;
                for (int j = 0; j < states.Length; j++)
                {
                    styles |= states[j];
                }

                if (roleDefsList != null)
                    roleDefsList.Add(new UIRoleDefinition(roleName, baseRoleName, styles, supportedProps));
                if (roleNamesList != null)
                    roleNamesList.Add(roleName);
            }

            roleDefs = roleDefsList == null ? null : (UIRoleDefinition[])roleDefsList.ToArray(typeof(UIRoleDefinition));
            roleNames = roleNamesList == null ? null : (string[])roleNamesList.ToArray(typeof(string));
        }

        #endregion GetRolesHelper

        /// <summary>
        /// Merges in the appearance properties from the UIRole if it's role property within the application style.
        /// </summary>
        /// <param name="explorerBar">The UltraExplorerBar.</param>
        /// <param name="appearance">The appearance object.</param>
        /// <param name="requestedProps">The requested appearance properties.</param>
        /// <param name="role">The element's role.</param>
        /// <param name="roleState">The element's UI role state.</param>
        internal static void MergeAppearanceFromApplication(UltraExplorerBar explorerBar, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, Role role, RoleState roleState)
        {
            // A null control or a missing role leaves the appearance and flags untouched.
            UIRole uiRole = GetRole(explorerBar, role);

            if (uiRole != null)
                uiRole.ResolveAppearance(ref appearance, ref requestedProps, roleState);
        }

        #endregion // Internal Methods

        #endregion Methods


    }
}
