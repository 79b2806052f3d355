/*
 * Describes the status bar's app-styling roles and custom properties, and caches resolved style
 * values for each status bar. GetRoleInfo and GetCustomPropertiesInfo hold flat tables with a
 * fixed number of slots per entry; GetRoleNames, GetRoleDefinitions, GetCustomProperties and
 * GetCustomPropertyName walk or index them using the STEP and offset constants. The Cache methods
 * take a role's or custom property's style value, together with the control's own value, a default
 * and a resolve value, and hand them to the status bar's ComponentRole, which stores the result
 * under the integer value of a CachedProperty or CustomProperty. GetCachedPropertyVal reads an
 * entry back, and DirtyCachedPropertyVals clears them all so the next read recomputes. With no
 * ComponentRole, values are resolved on the spot and nothing is cached.
 */
using System;
using System.Collections;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinStatusBar
{
/// <summary>
/// Holds only static members; the private constructor below keeps it from being instantiated.
/// </summary>
internal class StyleUtils
{
	/// <summary>
	/// Role name given to the first entry of the role table, so the StatusBar role appears under
	/// this name in GetRoleNames and GetRoleDefinitions.
	/// </summary>
	internal const string UltraStatusBarRoleName = "UltraStatusBar";

	#region RoleInfo/GetRoleInfo
	/// <summary>
	/// Each role takes five consecutive slots in the GetRoleInfo array, so role n starts at n * 5.
	/// For example, Panel (1) has its enum at index 5 and its name at index 6.
	/// </summary>
	internal const int ROLES_STEP = 5;
	/// <summary>
	/// Offsets within one five-slot role entry; they must follow the slot order that GetRoleInfo
	/// writes.
	/// </summary>
	internal const int ROLES_ROLE_ENUM = 0;
	internal const int ROLES_ROLE_NAME = 1;
	internal const int ROLES_BASE_ROLE_NAME = 2;
	internal const int ROLES_STATES = 3;
	internal const int ROLES_SUPPORTED_PROPS = 4;

	/// <summary>
	/// Builds a new array on every call, with five slots per role. Twenty-two roles give 110 slots.
	/// GetRoleNames keeps this order, so a role's position here is also its position in the names
	/// array.
	/// </summary>
	private static object[] GetRoleInfo()
	{
		//	FORMAT :
		//	1) Role Enum
		//	2) Role Name
		//	3) Base Role Name
		//	4) Array of applicable RoleStates
		//	5) SupportedRoleProperties flags
		
		return new object[] {

								// Please note that the order of the roles in this array MUST match the 
								// order of the role enums.

								//
								// StatusBar role: 
								// ~~~
								//
								// |--------------------------------------|
								// | Role Name			Control Element |
								// |--------------------------------------|
								// | StatusBar			ControlAreas	|
								// |--------------------------------------|
								//
								Role.StatusBar,
								StyleUtils.UltraStatusBarRoleName,
								"ControlArea",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,
                                                               

								//
								// Panel role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	Panel			UIElement	    | StatusBarPanel     |
								// |--------------------------------------|
								//
								Role.Panel,
								"StatusBarPanel",
								"Base",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


                                //
                                // ButtonElement role:
                                // ~~~
                                //
                                // |--------------------------------------|--------------------|
                                // | Role Name			Control Element |				 |
                                // |--------------------------------------|
                                // | Button			UIElementButton	    | StatusBar Button   |
                                // |--------------------------------------|
                                //
                                Role.Button,
                                "StatusBarButton",
                                "Button",
                                new RoleState[] {   RoleState.Normal, 
                                                    RoleState.HotTracked, 
                                                    RoleState.Pressed },
                                SupportedRoleProperties.ButtonStyle,


                                //
                                // PanelButtonElement role:
                                // ~~~
                                //
                                // |--------------------------------------|--------------------|
                                // | Role Name						Control Element |				 |
                                // |--------------------------------------|
                                // |	PanelButtonElement				UIElement	    | StatusBarPanelButton |
                                // |--------------------------------------|
                                //
                                Role.PanelButtonElement,
								"StatusBarPanelButton",
                                "StatusBarButton",
                                new RoleState[] {   RoleState.Normal, 
                                                    RoleState.HotTracked, 
                                                    RoleState.Pressed },
                                SupportedRoleProperties.ButtonStyle,


                                //
                                // PanelStateButtonElement role:
                                // ~~~
                                //
                                // |--------------------------------------|--------------------|
                                // | Role Name						Control Element |				 |
                                // |--------------------------------------|
                                // |	PanelStateButtonElement				UIElement	    | StatusBarPanelStateButton |
                                // |--------------------------------------|
                                //
                                Role.PanelStateButtonElement,
								"StatusBarPanelStateButton",
                                "StatusBarButton",
                                new RoleState[] {   RoleState.Normal, 
                                                    RoleState.HotTracked, 
                                                    RoleState.Pressed,
                                                    RoleState.Unchecked,
                                                    RoleState.Checked,
                                                    RoleState.Indeterminate },
                                SupportedRoleProperties.ButtonStyle,


                                //
                                // PanelMdiButton role:
                                // ~~~
                                //
                                // |--------------------------------------|--------------------|
                                // | Role Name						Control Element |				 |
                                // |--------------------------------------|
                                // |	MdiSystemMenuButton				UIElement	    | StatusBarMdiSystemMenuButton |
								// |	MdiListButton					UIElement	    | StatusBarMdiListButton |
								// |	MdiMinimizeButton				UIElement	    | StatusBarMdiMinimizeButton |
								// |	MdiRestoreButton				UIElement	    | StatusBarMdiRestoreButton |
								// |	MdiCloseButton					UIElement	    | StatusBarMdiCloseButton |
                                // |--------------------------------------|
                                //
                                Role.PanelMdiButton,
                                "StatusBarMdiButton",
                                "StatusBarButton",
                                new RoleState[] {   RoleState.Normal, 
                                                    RoleState.HotTracked, 
                                                    RoleState.Pressed,
                                                    RoleState.Unchecked,
                                                    RoleState.Checked,
                                                    RoleState.Indeterminate },
                                SupportedRoleProperties.ButtonStyle,



								//
								// SizeGrip role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	SizeGrip		UIElement	    | StatusBarSizeGrip  |
								// |--------------------------------------|
								//
								Role.SizeGrip,
								"StatusBarSizeGrip",
								"Base",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.None,


								//
								// AutoStatusText role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelSutoStatusText   UIElement	    | StatusBarAutoStatusTextPanel |
								// |--------------------------------------|
								//
								Role.PanelAutoStatusText,
								"StatusBarAutoStatusTextPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// ButtonPanel role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	ButtonPanel		UIElement	    | StatusBarButtonPanel |
								// |--------------------------------------|
								//
								Role.PanelButton,
								"StatusBarButtonPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle,

								
								//
								// CharacterPosition role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	CharacterPosition	UIElement	    | StatusBarCharacterPositionPanel |
								// |--------------------------------------|
								//
								Role.PanelCharacterPosition,
								"StatusBarCharacterPositionPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// CursorPosition role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	CursorPosition	UIElement	    | StatusBarCursorPositionPanel |
								// |--------------------------------------|
								//
								Role.PanelCursorPosition,
								"StatusBarCursorPositionPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// ControlContainer role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	ControlContainer UIElement	    | StatusBarControlContainerPanel |
								// |--------------------------------------|
								//
								Role.PanelControlContainer,
								"StatusBarControlContainerPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// DatePanel role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	Date			UIElement	    | StatusBarDatePanel |
								// |--------------------------------------|
								//
								Role.PanelDate,
								"StatusBarDatePanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// KeyState role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |	KeyState		UIElement	    | StatusBarKeyStatePanel |
								// |-
								Role.PanelKeyState,
								"StatusBarKeyStatePanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,
								  

								//
								// Marquee role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelMarquee			UIElement	    | StatusBarMarqueePanel |
								// |--------------------------------------|
								//
								Role.PanelMarquee,
								"StatusBarMarqueePanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// MdiList role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelMdiList		UIElement	    | StatusBarMdiListPanel |
								// |--------------------------------------|
								//
								Role.PanelMdiList,
								"StatusBarMdiListPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// Progress role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelProgress			UIElement	    | StatusBarProgressPanel |
								// |--------------------------------------|
								//
								Role.PanelProgress,
								"StatusBarProgressPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// StateButton role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |Panel	StateButton			UIElement	    | StatusBarStateButtonPanel |
								// |--------------------------------------|
								//
								Role.PanelStateButton,
								"StatusBarStateButtonPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle | SupportedRoleProperties.ButtonStyle,


								//
								// Text role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelText				UIElement	    | StatusBarTextPanel |
								// |--------------------------------------|
								//
								Role.PanelText,
								"StatusBarTextPanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// Time role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelTime				UIElement	    | StatusBarTimePanel |
								// |--------------------------------------|
								//
								Role.PanelTime,
								"StatusBarTimePanel",
								"StatusBarPanel",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.BorderStyle,


								//
								// PanelSplitter role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |PanelSplitter			UIElement	    | StatusBarPanelSplitterBar |
								// |--------------------------------------|
								//
								Role.PanelSplitter,
								"StatusBarPanelSplitterBar",
								"SplitterBar",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.None,


								//
								// ProgressBar role:
								// ~~~
								//
								// |--------------------------------------|--------------------|
								// | Role Name			Control Element |				 |
								// |--------------------------------------|
								// |Progress Bar			UIElement	    | StatusBarProgressBar |
								// |--------------------------------------|
								//
								Role.ProgressBar,
								"StatusBarProgressBar",
								"Base",
								new RoleState[] { Infragistics.Win.AppStyling.RoleState.Normal },
								SupportedRoleProperties.None,
							};
	}
	#endregion // GetRoleInfo
	#region PropertyInfo/GetPropertyInfo
	/// <summary>
	/// The integer value of each member is passed as an index to ComponentRole.GetRole. Member n
	/// corresponds to the nth five-slot entry of GetRoleInfo.
	/// </summary>
	internal enum Role
	{
		StatusBar,
		Panel,
        Button,
		PanelButtonElement,
        PanelStateButtonElement,
        PanelMdiButton,
        SizeGrip,
		PanelAutoStatusText,
		PanelButton,
		PanelCharacterPosition,
		PanelCursorPosition,
		PanelControlContainer,
		PanelDate,
		PanelKeyState,
		PanelMarquee,
		PanelMdiList,
		PanelProgress,
		PanelStateButton,
		PanelText,
		PanelTime,
		PanelSplitter,
		/// <summary>
		/// Last member, value 21, which gives 22 roles in total, matching the 22 names GetRoleNames
		/// returns.
		/// </summary>
		ProgressBar
	}

	/// <summary>
	/// Each custom property takes six consecutive slots in the GetCustomPropertiesInfo array. For
	/// example, ViewStyle (1) has its name at 1 * 6 = 6.
	/// </summary>
	internal const int PROPS_STEP = 6;
	/// <summary>
	/// Offsets within one six-slot property entry, read by GetCustomProperties.
	/// </summary>
	internal const int PROPS_PROP_NAME = 0;
	internal const int PROPS_PROP_TYPE = 1;
	internal const int PROPS_PROP_DEFAULT = 2;
	internal const int PROPS_PROP_CONVERTER = 3;
	internal const int PROPS_PROP_CONSTRAINT = 4;
	internal const int PROPS_PROP_DESC = 5;

	#region Enumeration
#pragma warning disable 0618

	/// <summary>
	/// Indices of the cached role-based border and button style values. They share one
	/// ComponentRole cache with CustomProperty, because both are cast to int and passed as the
	/// cache index.
	/// </summary>
	internal enum CachedProperty
	{
        /// <summary>
        /// Starts at 2 so the values run from 2 to 18 and never collide with CustomProperty's 0 and
        /// 1. If CustomProperty gains members, this start must move up.
        /// </summary>
        BorderStatusBar = 2,
        ButtonStyleMdiList,
        ButtonStyleStateButtonPanel,
		ButtonStyleButtonPanel,
		BorderPanelAutoStatusText,
		BorderPanelButton,
		BorderPanelCharacterPosition,
		BorderPanelCursorPosition,
		BorderPanelControlContainer,						
		BorderPanelDate,
		BorderPanelKeyState,
		BorderPanelMarquee,
		BorderPanelMdiList,
		BorderPanelProgress,
		BorderPanelStateButton,
		BorderPanelText,
		BorderPanelTime,

		/// <summary>
		/// An alias for the highest index, not an extra slot. It must be moved if a member is added
		/// after BorderPanelTime.
		/// </summary>
		LastValue = BorderPanelTime,
	}

    /// <summary>
    /// Each value indexes both the shared cache and the six-slot table in GetCustomPropertiesInfo.
    /// Members must therefore stay in the same order as the table entries: SizeGripVisible at slot
    /// 0, ViewStyle at slot 6.
    /// </summary>
    internal enum CustomProperty
    {
        SizeGripVisible = 0,
        ViewStyle,

        /// <summary>
        /// OutputUnsetCachedProps uses this bound to tell whether a cache index belongs to
        /// CustomProperty (at or below it) or to CachedProperty (above it).
        /// </summary>
        LastValue = ViewStyle,
    }

	
	#endregion // Enumeration
	#endregion // PropertyInfo/GetPropertyInfo

	#region constructors
	static StyleUtils()
	{
	}

	/// <summary>
	/// Private, so no instance can be created; every member is static.
	/// </summary>
	private StyleUtils()
	{
	}
	#endregion constructors

	#region CacheXXXPropertyValue methods
	/// <summary>
	/// Reads the role's border style through GetRoleBorderStyle, which yields Default when the role
	/// is null. It then caches that style value alongside the control value, with Default as the
	/// default value. Without a ComponentRole, a control value of Default is replaced by
	/// resolveVal, and any other control value is returned as is.
	/// </summary>
	internal static object CacheBorderStylePropertyValue(UltraStatusBar statusBar, CachedProperty prop, Role role, 
		UIElementBorderStyle controlVal, UIElementBorderStyle resolveVal )
	{
	   // Compute the style prop value
	   // 
		UIElementBorderStyle StyleValue = StyleUtils.GetRoleBorderStyle( statusBar, role );


		// cache the value (which will also cache the appropriate default val and aply the param to it to update ifits default vlaue) and explicitly pass in 
		// our default, we are doing border styles
		return StyleUtils.CachePropertyValue( statusBar,
			prop,
			StyleValue, 
			controlVal,
			UIElementBorderStyle.Default,
			resolveVal );
	}

	/// <summary>
	/// Takes the button style straight from the UIRole and passes the component role to
	/// GetButtonStyle, whereas GetRoleButtonStyle passes null. The result is cached with Default as
	/// the default value.
	/// </summary>
	internal static object CacheButtonStylePropertyValue(UltraStatusBar statusBar, CachedProperty prop, Role role,
		UIElementButtonStyle controlVal, UIElementButtonStyle resolveVal )
	{
        UIElementButtonStyle styleValue = StyleUtils.GetRole(statusBar, role).GetButtonStyle(statusBar.ComponentRole);

        // cache the value (which will also cache the appropriate default val and aply the param to it to update ifits default vlaue) and explicitly pass in 
        // our default, we are doing button styles
        return StyleUtils.CachePropertyValue( statusBar,
            prop,
            styleValue,
            controlVal,
            UIElementButtonStyle.Default,
            resolveVal );
	}

	/// <summary>
	/// With a ComponentRole, the style, control, default and resolve values are handed over to be
	/// stored under (int)prop. Otherwise the value is only resolved, so a later
	/// GetCachedPropertyVal for the same prop still reports a miss.
	/// </summary>
	internal static object CachePropertyValue( UltraStatusBar statusBar, StyleUtils.CachedProperty prop, object styleValue, 
		object controlVal, object defVal, object resolveVal )
	{
        // The type pattern fails both when statusBar is null and when it has no ComponentRole, and
        // both cases fall through to plain resolution.
        if (statusBar?.ComponentRole is ComponentRole role)
            return role.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);

        return ResolveValueHelper(controlVal, defVal, resolveVal);
	}

	/// <summary>
	/// Returns resolveVal in place of a value that equals defVal by object.Equals, and otherwise
	/// returns val. For example, val Default with defVal Default gives resolveVal, while any other
	/// val is returned unchanged. A null val with a null defVal also counts as equal.
	/// </summary>
	private static object ResolveValueHelper( object val, object defVal, object resolveVal )
	{
        if ( defVal != resolveVal && object.Equals ( val, defVal ) )
			return resolveVal;

		return val;
	}

	/// <summary>
	/// The CustomProperty counterpart of the overload above, for a caller that already has the
	/// style value. The index comes from CustomProperty, so it lands in slots 0 and 1 of the shared
	/// cache.
	/// </summary>
	internal static object CachePropertyValue( UltraStatusBar statusBar, StyleUtils.CustomProperty prop, object styleValue, 
		object controlVal, object defVal, object resolveVal )
	{
        if (statusBar?.ComponentRole is ComponentRole role)
            return role.CachePropertyValue(styleValue, controlVal, defVal, resolveVal, (int)prop);

        return ResolveValueHelper(controlVal, defVal, resolveVal);
	}

	/// <summary>
	/// Looks up the style value itself, using the custom property's name from the property table.
	/// If the role does not define that property, the style value passed on is null.
	/// </summary>
	internal static object CachePropertyValue( UltraStatusBar statusBar, StyleUtils.CustomProperty prop, 
		object controlVal, object defVal, object resolveVal )
	{
        if (statusBar?.ComponentRole is ComponentRole role)
        {
			// The name is read from slot prop * 6 of the custom property table, for example
			// "ViewStyle" for index 1.
			string propName = StyleUtils.GetCustomPropertyName(prop);
			object styleVal = null;
			if (role.HasProperty(propName))
				styleVal = role.GetProperty(propName);

            return role.CachePropertyValue(styleVal, controlVal, defVal, resolveVal, (int)prop);
        }
        
        return ResolveValueHelper(controlVal, defVal, resolveVal);
	}

	#endregion //CacheXXXPropertyValue methods

	#region DebugOutputProperties

	/// <summary>
	/// Calls to this method are compiled out unless DEBUG is defined. It collects a comma-separated
	/// list of every cache index the role reports as unset, skipping the one currently being set.
	/// </summary>
	[Conditional ("DEBUG")]
	internal static void OutputUnsetCachedProps(Infragistics.Win.AppStyling.ComponentRole role, int indexBeingSet)
    {
        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        // loop through the 'CachedProperties' bubbling up unset variables
        for (int i = 0; i < role.PropertiesCacheCount; i++)
        {
            object val;

            if (i == indexBeingSet)
                continue;

            // GetCachedProperty returns false for an index that holds no value yet, and only those
            // indices are listed.
            if (false == role.GetCachedProperty(i, out val))
            {
                if (sb.Length > 0)
                    sb.Append(",");


				Enum t;
				// Indices above 1 are read as CachedProperty and the rest as CustomProperty. For
				// example, i = 5 appends ButtonStyleButtonPanel and i = 1 appends ViewStyle.
				if (i > (int)StyleUtils.CustomProperty.LastValue)
					t = (CachedProperty)i;
				else
					t = (CustomProperty)i;

                sb.Append(t);
            }
        }
    }
    #endregion // DebugOutputProperties

	#region DirtyCachedPropertyVals
	/// <summary>
	/// Clears every cached entry of the status bar's component role, so the next read of any
	/// property misses and recomputes. It does nothing when the status bar or its role is null.
	/// </summary>
	internal static void DirtyCachedPropertyVals(UltraStatusBar statusBar)
    {
        statusBar?.ComponentRole?.ClearCachedPropertyValues();
    }
	#endregion // DirtyCachedPropertyVals

	#region GetCachedPropertyVal
    /// <summary>
    /// Typed wrapper that funnels into the int overload, so custom and cached properties share one
    /// cache lookup.
    /// </summary>
    internal static bool GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CustomProperty prop, out object val)
    {
        return GetCachedPropertyVal(statusBar, (int)prop, out val);
    }

    /// <summary>
    /// Typed wrapper for role-based cached properties, using indices 2 through 18.
    /// </summary>
    internal static bool GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CachedProperty prop, out object val)
    {
        return GetCachedPropertyVal(statusBar, (int)prop, out val);
    }

    /// <summary>
    /// Reports a miss with a null value when there is no ComponentRole. Callers then compute the
    /// value each time.
    /// </summary>
    private static bool GetCachedPropertyVal(UltraStatusBar statusBar, Int32 prop, out object val)
    {
        if (statusBar?.ComponentRole is ComponentRole role)
            return role.GetCachedProperty(prop, out val);

        val = null;
        return false;
    }

	/// <summary>
	/// Returns the cached value for the custom property, or on a miss computes it through the
	/// name-based CachePropertyValue overload, which also stores it when a ComponentRole exists.
	/// Without a ComponentRole, every call recomputes.
	/// </summary>
	internal static object GetCachedPropertyVal(UltraStatusBar statusBar, StyleUtils.CustomProperty prop, 
		object controlVal, object defVal, object resolveVal )
	{
		// see if we have a cached val
		object val;
        if (false == GetCachedPropertyVal(statusBar, prop, out val))
        {
			// if no cahced val, cache this guy up
            val = StyleUtils.CachePropertyValue(statusBar, prop, controlVal, defVal, resolveVal);
        }

		return val;
	}	
	#endregion // GetCachedPropertyVal

    #region GetCustomPropertyName
    /// <summary>
    /// Rebuilds the property table on each call and reads the name slot of the requested entry. For
    /// example, ViewStyle gives index 1 * 6 = 6.
    /// </summary>
    internal static string GetCustomPropertyName(CustomProperty prop)
    {
        object[] propertiesInfo = StyleUtils.GetCustomPropertiesInfo();
        return (string)propertiesInfo[(int)prop * PROPS_STEP];
    }
    #endregion //GetCustomPropertyName

    #region GetCustomPropertyInfo
	/// <summary>
	/// Six slots per property, in CustomProperty order. The converter and constraint slots hold
	/// null here. The last slot is a resource key that GetCustomProperties passes to SR.GetString.
	/// </summary>
	private static object[] GetCustomPropertiesInfo()
	{
		//	FORMAT :
		//	1)  Prop Name
		//	2)  Prop Type
		//	3)  Default Value
		//	4)	Type Converter
		//	5)  SR Constraint
		//	6)  SR Description

		return new object[] 
		{
			//
			// SizeGripVisible:
			//
			"SizeGripVisible", 
			typeof(DefaultableBoolean), 
			DefaultableBoolean.Default,  
			null,
			null,
			"LD_UltraStatusBar_P_SizeGripVisible",

          // ViewStyle --------------------------
            "ViewStyle",
            typeof(ViewStyle),
            ViewStyle.Default,
            null,
            null,
            "LD_UltraStatusBar_P_ViewStyle",
		};
	}


	#endregion // GetCustomPropertyInfo

    #region GetRoleZZZ/Utils
    /// <summary>
    /// Falls back to Default when no UIRole is returned for the given role.
    /// </summary>
    internal static UIElementBorderStyle GetRoleBorderStyle(UltraStatusBar statusBar, StyleUtils.Role eRole)
    {
		UIRole role = StyleUtils.GetRole(statusBar, eRole);

		return role == null ? UIElementBorderStyle.Default : role.BorderStyle;
    }

    /// <summary>
    /// Falls back to Default when no UIRole is found. Otherwise it asks the role for its button
    /// style, passing null in place of a component role.
    /// </summary>
    internal static UIElementButtonStyle GetRoleButtonStyle(UltraStatusBar statusBar, StyleUtils.Role eRole)
    {
		UIRole role = StyleUtils.GetRole(statusBar, eRole);

		return role == null ? UIElementButtonStyle.Default : role.GetButtonStyle(null);
    }
    #endregion // GetRoleZZZ/Utils
	
	#region GetRole

	/// <summary>
	/// Resolves the role through the status bar that owns the panel.
	/// </summary>
	internal static UIRole GetRole(UltraStatusPanel panel, StyleUtils.Role role)
	{
		ResolutionOrderInfo resolutionOrder;
		return GetRole(panel, role, out resolutionOrder);		
	}

	/// <summary>
	/// Reads the owning status bar from the panel, so the panel must not be null.
	/// </summary>
	internal static UIRole GetRole(UltraStatusPanel panel, StyleUtils.Role role, out ResolutionOrderInfo resOrder)
	{
		UltraStatusBar ultraStatusBar = panel.UltraStatusBar;

		UIRole uiRole = StyleUtils.GetRole(ultraStatusBar, role, out resOrder);
		return uiRole;
	}

	internal static UIRole GetRole(UltraStatusBar statusBar, StyleUtils.Role role)
	{
		ResolutionOrderInfo resolutionOrder;
		return GetRole(statusBar, role, out resolutionOrder);		
	}

	/// <summary>
	/// The role enum's integer value is the index into the component role's roles. The resolution
	/// order is returned alongside it. The status bar and its ComponentRole are used without a null
	/// check, so callers must supply both.
	/// </summary>
	internal static UIRole GetRole(UltraStatusBar statusBar, StyleUtils.Role role, out ResolutionOrderInfo resOrder)
	{
		ComponentRole compRole = statusBar.ComponentRole;
		
		// Get the proper UIRole instance
		//
		int enumIndex = (int)role;

		resOrder = compRole.GetResolutionOrderInfo();
		return compRole.GetRole(enumIndex);
	}
	#endregion // GetRole

	#region GetRoleNames
	/// <summary>
	/// Returns one name per five-slot entry, in table order, with 110 / 5 = 22 names. Each name
	/// goes to position i / 5. For example, i = 10 puts "StatusBarButton" at position 2.
	/// </summary>
	internal static string[] GetRoleNames()
	{
		object[] roleInfo = StyleUtils.GetRoleInfo();

		// Integer division by the step gives the number of roles, which relies on the table length
		// being an exact multiple of five.
		string[] roleNames = new string[roleInfo.Length / StyleUtils.ROLES_STEP];

		for (int i = 0; i < roleInfo.Length; i += StyleUtils.ROLES_STEP)
		{
			string roleName = (string)roleInfo[i + StyleUtils.ROLES_ROLE_NAME];
			roleNames[i / StyleUtils.ROLES_STEP] = roleName;
		}

		return roleNames;
	}
	#endregion // GetRoleNames

    /// <summary>
    /// Turns each six-slot block of the custom property table into an AppStyleProperty, keeping
    /// table order. Null converter and constraint slots cast to null references. Each description
    /// is the localized string for the stored resource key.
    /// </summary>
    internal static AppStyleProperty[] GetCustomProperties()
    {
    	object[] propertyInfo = GetCustomPropertiesInfo();
		System.Collections.ArrayList properties = new System.Collections.ArrayList();
		
		for(int i = 0; i < propertyInfo.Length; i += StyleUtils.PROPS_STEP)
		{
            string propertyName = (string)propertyInfo[StyleUtils.PROPS_PROP_NAME + i];
            Type propertyType = (Type)propertyInfo[StyleUtils.PROPS_PROP_TYPE + i];
            object propertyDefault = propertyInfo[StyleUtils.PROPS_PROP_DEFAULT + i];
            AppStylePropertyConverter converter = (AppStylePropertyConverter)propertyInfo[StyleUtils.PROPS_PROP_CONVERTER + i];
			ValueConstraint valueConstraint = (ValueConstraint)propertyInfo[StyleUtils.PROPS_PROP_CONSTRAINT + i];
			string description = (string)propertyInfo[StyleUtils.PROPS_PROP_DESC + i];

			AppStyleProperty sp = new AppStyleProperty(propertyName, propertyType, converter);
			sp.DefaultValue = propertyDefault;
			sp.Constraint = valueConstraint;
			sp.Description = SR.GetString(description);
			
			properties.Add(sp);
		}

        // Copies the list into a typed array so its length equals the number of table entries,
        // which is two here.
        return (AppStyleProperty[])properties.ToArray(typeof(AppStyleProperty));
	}

	/// <summary>
	/// Builds one UIRoleDefinition per five-slot role entry, in table order. Each definition
	/// carries the role name, the base role name, the supported properties, and all listed states
	/// merged into one flags value.
	/// </summary>
	internal static UIRoleDefinition[] GetRoleDefinitions()
	{
		System.Collections.ArrayList roleDefinitions = new System.Collections.ArrayList();
 		
		object[] roleInfo = StyleUtils.GetRoleInfo();

		for (int i = 0; i < roleInfo.Length; i += StyleUtils.ROLES_STEP)
		{
			StyleUtils.Role roleEnum = (StyleUtils.Role)roleInfo[i + StyleUtils.ROLES_ROLE_ENUM];
			string roleName = (string)roleInfo[i + StyleUtils.ROLES_ROLE_NAME];
			string baseRoleName = (string)roleInfo[i + StyleUtils.ROLES_BASE_ROLE_NAME];

			// Get the role states supported by this role.
			
			RoleState[] roleStates = (RoleState[])roleInfo[i + StyleUtils.ROLES_STATES];
			SupportedRoleProperties supportedProps = (SupportedRoleProperties)roleInfo[i + StyleUtils.ROLES_SUPPORTED_PROPS];
			// Starts from no flags so that the OR loop yields exactly the listed states. For
			// example, PanelStateButtonElement combines its six states into one value.
			RoleState combinedStates = (RoleState)0;

			for (int j = 0; j < roleStates.Length; j++)			
				combinedStates |= roleStates[j];
			
			// Create a new role definition.
			//
			roleDefinitions.Add( new UIRoleDefinition( roleName, baseRoleName, combinedStates, supportedProps ) );
        }
		
		return (UIRoleDefinition[])roleDefinitions.ToArray( typeof( UIRoleDefinition ) );
	}

	/// <summary>
	/// Returns the ViewStyle custom property when it is set to something other than Default. If it
	/// is unset or Default, the component's app-styling view style is mapped to the unqualified
	/// ViewStyle type. Returns null when the object has no ComponentRole.
	/// </summary>
	internal static object GetViewStyle(ISupportAppStyling stylableObj, CustomProperty viewStyleProp)
	{
		ComponentRole component = stylableObj.ComponentRole;
		object styleVal = null;
		if ( component != null )
		{
			// get the current value
			string propName = StyleUtils.GetCustomPropertyName(viewStyleProp);
			// Only a property the component role actually defines is read; otherwise styleVal
			// stays null and the fallback mapping below applies.
			if (component.HasProperty(propName))
				styleVal = component.GetProperty(propName);

            // The AppStyling data structure is used to cache the resolved value for this property so there is no reason
            // to resolve this property every time ResolveProperties is called.
            if (styleVal == null || styleVal.Equals(ViewStyle.Default))
            {
				// if nothing asssigned, get the default value
                Infragistics.Win.AppStyling.ViewStyle viewStyle = component.ViewStyle;
                // Converts between the two ViewStyle types case by case. The unqualified ViewStyle
                // here is distinct from the fully qualified AppStyling enum.
                switch (viewStyle)
                {
                    case Infragistics.Win.AppStyling.ViewStyle.Standard:
                        styleVal = ViewStyle.Standard;
                        break;
                    case Infragistics.Win.AppStyling.ViewStyle.Office2007:
                        styleVal = ViewStyle.Office2007;
                        break;
                    case Infragistics.Win.AppStyling.ViewStyle.VisualStudio2005:
                        styleVal = ViewStyle.VisualStudio2005;
                        break;
                    case Infragistics.Win.AppStyling.ViewStyle.Office2003:
                        styleVal = ViewStyle.Office2003;
                        break;
                    // Any other component view style leaves styleVal unchanged, so the caller
                    // receives null or Default.
                    default:
                        break;
                }
            }
		}

		return styleVal;
	}
	
}
}
