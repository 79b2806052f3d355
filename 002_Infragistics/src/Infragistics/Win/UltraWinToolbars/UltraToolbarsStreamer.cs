/*
 * Carries a toolbars manager's settings through .NET serialization. When saving, an instance built
 * with the manager hands all writing to the manager's SerializationHelper. When loading, the
 * private constructor walks each serialized entry, matches its name and stores the converted value
 * in an internal field for other code to read. The two paths do not meet in one instance: a loaded
 * streamer holds no manager, and a saving streamer fills none of the fields. Entries missing from
 * the stream leave their fields at the initial values declared below.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Permissions;

using Infragistics.Shared.Serialization;
using Infragistics.Shared;

using System.ComponentModel;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region UltraToolbarsStreamer
	/// <summary>
	/// Serializable object for UltraToolbarsManager
	/// </summary>
	[Serializable]
	[EditorBrowsable(EditorBrowsableState.Advanced)]
	public sealed class UltraToolbarsStreamer : ISerializable
	{
		#region Private Variables

		/// <summary>
		/// Set only by the internal constructor, so an instance built through the deserialization
		/// constructor leaves it null.
		/// </summary>
		private UltraToolbarsManager toolbarsManager;

		// general
		internal AppearanceHolder appearanceHolder;
		internal AppearanceHolder dockAreaAppearanceHolder;
		internal AppearanceHolder dockAreaVerticalAppearanceHolder;
		/// <summary>
		/// Fields with no initializer keep their type's default unless a matching entry is read,
		/// which is null for the holders and collections.
		/// </summary>
		internal AppearancesCollection appearances;
		internal DefaultableBoolean alwaysShowMenusExpanded;
		internal int floatingToolbarFadeDelay;        
		internal bool lockToolbars;        
		internal MenuAnimationStyle menuAnimationStyle;
		internal MenuSettings menuSettings;
		internal MergedToolsCollection mergedTools;
		internal OptionSetsCollection optionSets;
		internal DefaultableBoolean rightAlignedMenus;
		internal DefaultableBoolean showMenuShadows;
		internal bool showShortcutsInToolTips;        
		internal ToolbarStyle style;
		internal ToolbarsCollection toolbars;
		internal RootToolsCollection tools;
		internal bool useLargeImagesOnMenu;
		internal bool useLargeImagesOnToolbar;
		internal int horizontalToolbarGrabHandleWidth;
		internal AppearanceHolder horizontalToolbarGrabHandleAppearanceHolder;
		internal int verticalToolbarGrabHandleHeight;
		internal AppearanceHolder verticalToolbarGrabHandleAppearanceHolder;
		internal ToolbarSettings toolbarSettings;
		internal ToolTipDisplayStyle toolTipDisplayStyle;
		internal FormDisplayStyle formDisplayStyle;
		internal Ribbon ribbon;
		internal ToolbarTransitionAreas transitionAreas;
		internal MiniToolbar miniToolbar;
		internal NavigationToolbar navigationToolbar;

		/// <summary>
		/// These initial values are in place before the deserialization loop runs, and each
		/// matching value-typed read passes the field's current value to DeserializeProperty as its
		/// third argument.
		/// </summary>
		internal Color imageTransparentColor          = Color.Empty;
		internal bool mdiMergeable                    = true;
		internal bool showFontNamesInFont             = true;
		internal int showFullMenusDelay               = 5000;
		internal bool showQuickCustomizeButton        = true;        
		internal bool showToolTips                    = true;
		internal RuntimeCustomizationOptions runtimeCustomizationOptions = RuntimeCustomizationOptions.All;
		internal bool autoGenerateKeyTips             = true;
		private bool office2007UICompatibility		  = true;

		#endregion //Private Variables

		#region Constructor

		/// <summary>
		/// Used when the manager is being saved: the streamer only carries the manager reference,
		/// and all writing is left to GetObjectData.
		/// </summary>
		internal UltraToolbarsStreamer(UltraToolbarsManager toolbarsManager)
		{
			this.toolbarsManager = toolbarsManager;
		}

		/// <summary>
		/// Called by the serialization machinery for ISerializable types. Entries are walked by
		/// name rather than fetched with typed getters, so entries absent from the stream leave
		/// fields at their initial values, and names with no matching case are skipped without
		/// error.
		/// </summary>
		private UltraToolbarsStreamer(SerializationInfo info, StreamingContext context)
		{
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			while(infoEnum.MoveNext())
			{
				SerializationEntry entry = infoEnum.Current;

				// Matching is by exact, case-sensitive entry name.
				switch (entry.Name)
				{
					// general
					case "Appearance":
						// Object-valued entries pass null as the fallback argument, while
						// value-typed entries pass the field's current value.
						appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "Appearances":
						appearances = (AppearancesCollection)Utils.DeserializeProperty(entry, typeof(AppearancesCollection), null);
						break;
					case "AlwaysShowFullMenus":
						// This entry holds a plain bool that is mapped onto the three-state field:
						// true becomes DefaultableBoolean.True and false becomes
						// DefaultableBoolean.False, so this path never yields Default.
						alwaysShowMenusExpanded = (bool)Utils.DeserializeProperty(entry, typeof(bool), false) ? DefaultableBoolean.True : DefaultableBoolean.False;
						break;
					case "AlwaysShowMenusExpanded":
						// Both this case and AlwaysShowFullMenus assign the same field
						// unconditionally, so if both entries are present, whichever the
						// enumerator returns last decides the value.
						alwaysShowMenusExpanded = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), alwaysShowMenusExpanded);
						break;
					case "DockAreaAppearance":
						this.dockAreaAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "DockAreaVerticalAppearance":
						this.dockAreaVerticalAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "FloatingToolbarFadeDelay":
						// FloatingToolbarFadeDelay has no initializer, so its fallback argument is
						// 0 on the first read, whereas ShowFullMenusDelay below passes 5000.
						floatingToolbarFadeDelay = (int)Utils.DeserializeProperty(entry, typeof(int), floatingToolbarFadeDelay);
						break;
					case "FormDisplayStyle":
						formDisplayStyle = (FormDisplayStyle)Utils.DeserializeProperty(entry, typeof(FormDisplayStyle), formDisplayStyle);
						break;
					case "HorizontalToolbarGrabHandleAppearance":
						horizontalToolbarGrabHandleAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "HorizontalToolbarGrabHandleWidth":
						horizontalToolbarGrabHandleWidth = (int)Utils.DeserializeProperty(entry, typeof(int), horizontalToolbarGrabHandleWidth);
						break;
					case "ImageTransparentColor":
						imageTransparentColor = (Color)Utils.DeserializeProperty(entry, typeof(Color), imageTransparentColor);
						break;
					case "LockToolbars":
						lockToolbars = (bool)Utils.DeserializeProperty(entry, typeof(bool), lockToolbars);
						break;
					case "MdiMergeable":
						mdiMergeable = (bool)Utils.DeserializeProperty(entry, typeof(bool), mdiMergeable);
						break;
					case "MenuAnimationStyle":
						menuAnimationStyle = (MenuAnimationStyle)Utils.DeserializeProperty(entry, typeof(MenuAnimationStyle), menuAnimationStyle);
						break;
					case "MenuSettings":
						menuSettings = (MenuSettings)Utils.DeserializeProperty(entry, typeof(MenuSettings), null);
						break;
					case "MergedTools":
						mergedTools = (MergedToolsCollection)Utils.DeserializeProperty(entry, typeof(MergedToolsCollection), null);
						break;
					case "OptionSets":
						optionSets = (OptionSetsCollection)Utils.DeserializeProperty(entry, typeof(OptionSetsCollection), null);
						break;
					case "Ribbon":
						ribbon = (Ribbon)Utils.DeserializeProperty(entry, typeof(Ribbon), null);
						break;
					case "RightAlignedMenus":
						rightAlignedMenus = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), rightAlignedMenus);
						break;
					case "RuntimeCustomizationOptions":
						// The field starts as RuntimeCustomizationOptions.All, so that is the
						// fallback passed when this entry is read.
						runtimeCustomizationOptions = (RuntimeCustomizationOptions)Utils.DeserializeProperty(entry, typeof(RuntimeCustomizationOptions), runtimeCustomizationOptions);
						break;
					case "ShowFontNamesInFont":
						showFontNamesInFont = (bool)Utils.DeserializeProperty(entry, typeof(bool), showFontNamesInFont);
						break;
					case "ShowFullMenusDelay":
						showFullMenusDelay = (int)Utils.DeserializeProperty(entry, typeof(int), showFullMenusDelay);
						break;
					case "ShowMenuShadows":
						showMenuShadows = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), showMenuShadows);
						break;
					case "ShowQuickCustomizeButton":
						showQuickCustomizeButton = (bool)Utils.DeserializeProperty(entry, typeof(bool), showQuickCustomizeButton);
						break;
					case "ShowShortcutsInToolTips":
						showShortcutsInToolTips = (bool)Utils.DeserializeProperty(entry, typeof(bool), showShortcutsInToolTips);
						break;
					case "ShowToolTips":
						showToolTips = (bool)Utils.DeserializeProperty(entry, typeof(bool), showToolTips);
						break;
					case "Style":
						style = (ToolbarStyle)Utils.DeserializeProperty(entry, typeof(ToolbarStyle), style);
						break;
					case "Toolbars":
						toolbars = (ToolbarsCollection)Utils.DeserializeProperty(entry, typeof(ToolbarsCollection), null);
						break;
					case "ToolbarSettings":
						toolbarSettings = (ToolbarSettings)Utils.DeserializeProperty(entry, typeof(ToolbarSettings), null);
						break;
					case "Tools":
						// Tools and Toolbars arrive as whole collections, and this loop only
						// stores them without connecting them to any manager.
						tools = (RootToolsCollection)Utils.DeserializeProperty(entry, typeof(RootToolsCollection), null);
						break;
					case "UseLargeImagesOnMenu":
						useLargeImagesOnMenu = (bool)Utils.DeserializeProperty(entry, typeof(bool), useLargeImagesOnMenu);
						break;
					case "UseLargeImagesOnToolbar":
						useLargeImagesOnToolbar = (bool)Utils.DeserializeProperty(entry, typeof(bool), useLargeImagesOnToolbar);
						break;
					case "VerticalToolbarGrabHandleAppearance":
						verticalToolbarGrabHandleAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);
						break;
					case "VerticalToolbarGrabHandleHeight":
						verticalToolbarGrabHandleHeight = (int)Utils.DeserializeProperty(entry, typeof(int), verticalToolbarGrabHandleHeight);
						break;
					case "ToolTipDisplayStyle":
						this.toolTipDisplayStyle = (ToolTipDisplayStyle)Utils.DeserializeProperty(entry, typeof(ToolTipDisplayStyle), toolTipDisplayStyle);
						break;
					case "TransitionAreas":
						transitionAreas = (ToolbarTransitionAreas)Utils.DeserializeProperty(entry, typeof(ToolbarTransitionAreas), transitionAreas);
						break;
					case "AutoGenerateKeyTips":
						autoGenerateKeyTips = (bool)Utils.DeserializeProperty(entry, typeof(bool), autoGenerateKeyTips);
						break;
					case "Office2007UICompatibility":
						office2007UICompatibility = (bool)Utils.DeserializeProperty(entry, typeof(bool), office2007UICompatibility);
						break;
					case "MiniToolbar":
						miniToolbar = (MiniToolbar)Utils.DeserializeProperty(entry, typeof(MiniToolbar), miniToolbar);
						break;
					case "NavigationToolbar":
						navigationToolbar = (NavigationToolbar)Utils.DeserializeProperty(entry, typeof(NavigationToolbar), navigationToolbar);
						break;
				}
			}
		}

		#endregion // Constructor
		
		#region GetObjectData
		
		/// <summary>
		/// With LinkDemand, the immediate caller must hold the SerializationFormatter permission
		/// for the call to link.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// A streamer created by the deserialization constructor has no manager, so serializing
			// it again adds no entries to info.
			if (this.toolbarsManager == null )
				return;
			// The manager writes the entries itself, and only names matching the case labels in
			// the deserialization constructor are read back; any other names are ignored on load.
			this.toolbarsManager.SerializationHelper( info, context );
		}
		#endregion // GetObjectData
	}

	#endregion // UltraToolbarsStreamer
}
