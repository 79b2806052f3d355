/*
 * Resolves the appearance of several ribbon areas: the Quick Access Toolbar top and bottom areas,
 * the ribbon area, the tab area and the tab header area. It also manages keyboard focus, tab
 * selection, contextual tab group membership and bringing a group into view. Each appearance
 * resolver works the same way: an application-style role and the control's own appearance settings
 * are layered in the order the resolution order gives. Then defaults for the resolved ToolbarStyle
 * fill whatever is still requested, and requestedProps loses a bit each time a property is filled.
 * Focus and selection go through the shared itemWithFocus and selectedTab fields, and
 * isSettingSelectingTab is raised while a selection is in progress.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Windows.Forms;
using Infragistics.Shared;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.Design;
using System.ComponentModel.Design;

using System.Drawing.Design;
using System.Security.Permissions;

using Infragistics.Win.UltraWinTabs;

using Infragistics.Win.UltraWinTabControl;

using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Runtime;
using System.Text;
using Infragistics.Win.UltraWinToolbars.Logging;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Toolbar component responsible for providing Office2007 style Ribbon UI.
	/// </summary>
	public partial class Ribbon : SubObjectBase, ISerializable, IDeserializationCallback, IKeyTipContainer
	{
		#region Internal methods

		#region ResolveQatTopAreaAppearance

		/// <summary>
		/// Fills the Quick Access Toolbar top-area appearance. requestedProps is a bitmask of
		/// properties the caller still needs. Each stage writes a property only if its bit is still
		/// set and the value has not been set, so earlier stages win over later ones. When a stage
		/// fills a property it clears that bit with XOR, which is valid only because the bit was
		/// just tested as set. The order is: style role and control settings, then glass overrides,
		/// then per-style defaults, then the inactive-caption blend.
		/// </summary>
		internal void ResolveQatTopAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// The resolution order says whether the app-style role is applied before the control
			// settings, after them, or both, and whether control settings are used at all.
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			// The role can be null, so both role passes check for null before resolving through
			// it.
			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarTop);
			if (order.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// The control-level TopArea appearance from the QAT settings is merged between the two
			// possible style passes, so a "before" style value takes priority over it.
			if (order.UseControlInfo)
				this.QuickAccessToolbar.Settings.MergeAppearance(QuickAccessToolbarSettings.AppearanceIds.TopArea, ref appearance, ref requestedProps);

			if (order.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// for certain appearance properties, we'll use the standard values when we are on the glass
			if (this.IsOnGlassArea)
			{
				// Tinting needs the ribbon to be docked in a Form that is maximized. Any other
				// container, or a null manager, leaves useTinting false.
				Form contextForm = this.ToolbarsManager != null ? this.ToolbarsManager.DockWithinContainer as Form : null;
				bool useTinting = contextForm != null && contextForm.WindowState == FormWindowState.Maximized;

				if (useTinting)
				{
					// if we are running on win7, do not perform tinting when the 
					// form is maximized
					Version version = Environment.OSVersion.Version;
					// Trace: version 6.1 gives Major 6 and Minor 1, which is true; 6.0 gives
					// false; 10.0 is true through Major > 6. On those systems a maximized form is
					// not tinted.
					bool isWin7OrHigher = version.Major > 6 ? true : version.Major == 6 ? version.Minor >= 1 : false;

					if (isWin7OrHigher)
						useTinting = false;
				}

				// On glass, the back alpha becomes UseAlphaLevel when tinting, so the AlphaLevel
				// below takes effect. Otherwise it becomes Transparent so the glass shows through.
				// This happens only if no earlier stage set it.
				if ((requestedProps & AppearancePropFlags.BackColorAlpha) != 0 &&
						!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColorAlpha))
				{
					if (useTinting)
						appearance.BackColorAlpha = Alpha.UseAlphaLevel;
					else
						appearance.BackColorAlpha = Alpha.Transparent;

					// indicate that the value was resolved
					requestedProps ^= AppearancePropFlags.BackColorAlpha;
				}

				// Tinting supplies a flat back color, no gradient, an alpha level and two fixed
				// border colors. Each is filled only if it is still requested and unset.
				if (useTinting)
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Color.FromArgb(104, 119, 133);

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					// AlphaLevel is filled only when BackColorAlpha ended up as UseAlphaLevel,
					// whether that came from the step above or from an earlier style or control
					// source.
					if ((requestedProps & AppearancePropFlags.AlphaLevel) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.AlphaLevel) &&
							appearance.BackColorAlpha == Alpha.UseAlphaLevel)
					{
						appearance.AlphaLevel = 200;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.AlphaLevel;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Color.FromArgb(78, 83, 93);

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						appearance.BorderColor2 = Color.FromArgb(105, 113, 130);

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}
				}
				else
				{
					// Without tinting on glass, only the border colors get glass defaults; back
					// colors fall through to the per-style defaults below.
					if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Color.FromArgb(157, 165, 177);

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						// BorderColor2 copies whatever BorderColor holds at this point, which may
						// be a style or control value or the fixed color assigned just above.
						appearance.BorderColor2 = appearance.BorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}
				}
			}

			// now cascade in any color information we don't have.
			ToolbarStyle toolbarStyle = this.ToolbarsManager.StyleResolved;
			// Per-style defaults fill anything still requested. A ToolbarStyle value with no case
			// here leaves the remaining bits set for the caller.
			switch (toolbarStyle)
			{
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
				{
					// OfficeXP uses a lightened version of the manager's default back color, and
					// Office2000 uses it unchanged. The same color serves for both back and
					// border.
					Color defColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP ? UltraToolbarsManager.LightenColor(this.ToolbarsManager.DefaultBackColor) : this.ToolbarsManager.DefaultBackColor;

					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = defColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					// This branch tests the BorderColor3DBase request bit together with whether
					// BorderColor has been set. It then writes BorderColor and clears only the
					// BorderColor3DBase bit.
					if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = defColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor3DBase;
					}
					break;
				}

				// Office2003, VisualStudio2005 and WindowsVista share a vertical gradient from the
				// MSColors light toolbar color to the dark one.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				case ToolbarStyle.WindowsVista:
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = this.MSColors.ToolbarGradientLight;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = this.MSColors.ToolbarGradientDark;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						// Office2003 borders use the dark gradient color. VisualStudio2005 and
						// WindowsVista use the popup menu border color.
						Color borderColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 ? this.MSColors.ToolbarGradientDark : this.MSColors.PopupMenuBorder;
						appearance.BorderColor = borderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;
				}
				// The Office2007 colors come from its color table. BackColor takes the gradient's
				// dark color and BackColor2 the light one.
				case ToolbarStyle.Office2007:
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2007ColorTable.Colors.RibbonQATTopBackColorGradientDark;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.RibbonQATTopBackColorGradientLight;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						// In high-contrast mode the glass gradient is replaced by a flat fill. The
						// bit is cleared in either case.
						if (Utilities.IsHighContrast)
							appearance.BackGradientStyle = GradientStyle.None;
						else
						appearance.BackGradientStyle = GradientStyle.GlassTop20;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Office2007ColorTable.Colors.RibbonQATBorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonQATLowerBorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}
					break;
				}
				// ScenicRibbon sets both back colors to the same table color with no gradient, so
				// the area is flat. Its border colors are left unresolved here.
				case ToolbarStyle.ScenicRibbon:
				{
					if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonQATTopBackColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackColor2) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = ScenicRibbonColorTable.Colors.RibbonQATTopBackColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}
					break;
				}
				// Office2010 follows the same flat pattern as ScenicRibbon, using its own color
				// table.
				case ToolbarStyle.Office2010:
				{
					if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2010ColorTable.Colors.RibbonQATTopBackColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackColor2) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2010ColorTable.Colors.RibbonQATTopBackColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}
					break;
				}
			}

			// cascade in some colors when drawing in Office2007 style, but not as the 
			// active (in an Office2007 form) and not on glass
			//
			if (!this.DrawCaptionAsActive && this.Style == RibbonStyle.Office2007 && !this.IsOnGlassArea)
			{
				// The blend runs only for the Office2007 ribbon style when the caption is drawn
				// inactive and the ribbon is not on glass. The caption-area colors are resolved
				// into a fresh AppearanceData with their own flags, so that call touches neither
				// the caller's appearance nor requestedProps.
				AppearanceData tempAppData = new AppearanceData();
				AppearancePropFlags tempFlags = AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor |
												AppearancePropFlags.BackColor2 | AppearancePropFlags.BorderColor2;

				this.ResolveCaptionAreaAppearance(ref tempAppData, ref tempFlags);

				// Each color the caption resolution produced is mixed into the resolved color,
				// weighted 0.6 for the QAT color and 0.4 for the caption color. This step does not
				// check requestedProps or HasPropertyBeenSet on appearance, so it also changes
				// colors that came from the app style or the control settings.
				if (tempAppData.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					appearance.BackColor = DrawUtility.CombineRgbColors(appearance.BackColor, 0.6m, tempAppData.BackColor, 0.4m);

				if (tempAppData.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					appearance.BackColor2 = DrawUtility.CombineRgbColors(appearance.BackColor2, 0.6m, tempAppData.BackColor2, 0.4m);

				if (tempAppData.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					appearance.BorderColor = DrawUtility.CombineRgbColors(appearance.BorderColor, 0.6m, tempAppData.BorderColor, 0.4m);

				if (tempAppData.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					appearance.BorderColor2 = DrawUtility.CombineRgbColors(appearance.BorderColor2, 0.6m, tempAppData.BorderColor2, 0.4m);
			}
		}

		#endregion // ResolveQatTopAreaAppearance

		#region ResolveQatBottomAreaAppearance

		/// <summary>
		/// Resolves the QAT bottom-area appearance with the same layering as the top area. There is
		/// no glass handling and no inactive-caption blend.
		/// </summary>
		internal void ResolveQatBottomAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);

			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.QuickAccessToolbarBottom);
			if (order.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo)
				this.QuickAccessToolbar.Settings.MergeAppearance(QuickAccessToolbarSettings.AppearanceIds.BottomArea, ref appearance, ref requestedProps);

			if (order.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// now cascade in any color information we don't have.
			ToolbarStyle toolbarStyle = this.ToolbarsManager.StyleResolved;
			// WindowsVista has no case in this switch, so for the bottom area it gets no style
			// defaults and any still-requested bits stay set.
			switch (toolbarStyle)
			{
				case ToolbarStyle.Office2000:
				case ToolbarStyle.OfficeXP:
				{
					// OfficeXP lightens the default back color and Office2000 uses it unchanged.
					// This matches the top-area handling, including the BorderColor3DBase bit
					// test.
					Color defColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.OfficeXP ? UltraToolbarsManager.LightenColor(this.ToolbarsManager.DefaultBackColor) : this.ToolbarsManager.DefaultBackColor;

					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = defColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor3DBase) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = defColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor3DBase;
					}
					break;
				}
				// Office2003 and VisualStudio2005 use the MSColors vertical gradient. The border
				// color is the dark gradient color for Office2003 and the popup menu border color
				// otherwise.
				case ToolbarStyle.Office2003:
				case ToolbarStyle.VisualStudio2005:
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = this.MSColors.ToolbarGradientLight;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = this.MSColors.ToolbarGradientDark;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						Color borderColor = this.ToolbarsManager.StyleResolved == ToolbarStyle.Office2003 ? this.MSColors.ToolbarGradientDark : this.MSColors.PopupMenuBorder;
						appearance.BorderColor = borderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;
				}
				// The Office2007 bottom area uses a vertical dark-to-light gradient, and both
				// border colors take the same table color.
				case ToolbarStyle.Office2007:
				{
					if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2007ColorTable.Colors.RibbonQATBottomBackColorGradientDark;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if ((requestedProps & AppearancePropFlags.BackColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor2))
					{
						appearance.BackColor2 = Office2007ColorTable.Colors.RibbonQATBottomBackColorGradientLight;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor2;
					}

					if ((requestedProps & AppearancePropFlags.BackGradientStyle) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.Vertical;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Office2007ColorTable.Colors.RibbonQATBottomBorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}

					if ((requestedProps & AppearancePropFlags.BorderColor2) != 0 &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor2))
					{
						appearance.BorderColor2 = Office2007ColorTable.Colors.RibbonQATBottomBorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor2;
					}
					break;
				}
				// The ScenicRibbon bottom area gets a flat back color and a border color.
				// BackColor2 and BorderColor2 are not filled.
				case ToolbarStyle.ScenicRibbon:
				{
					if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = ScenicRibbonColorTable.Colors.RibbonQATBottomBackColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if (0 != (requestedProps & AppearancePropFlags.BorderColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = ScenicRibbonColorTable.Colors.RibbonQATBottomBorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;
				}
				// The Office2010 bottom area mirrors the ScenicRibbon case, using the Office2010
				// color table.
				case ToolbarStyle.Office2010:
				{
					if (0 != (requestedProps & AppearancePropFlags.BackColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
					{
						appearance.BackColor = Office2010ColorTable.Colors.RibbonQATBottomBackColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackColor;
					}

					if (0 != (requestedProps & AppearancePropFlags.BackGradientStyle) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BackGradientStyle))
					{
						appearance.BackGradientStyle = GradientStyle.None;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BackGradientStyle;
					}

					if (0 != (requestedProps & AppearancePropFlags.BorderColor) &&
							!appearance.HasPropertyBeenSet(AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = Office2010ColorTable.Colors.RibbonQATBottomBorderColor;

						// indicate that the value was resolved
						requestedProps ^= AppearancePropFlags.BorderColor;
					}
					break;
				}
			}
		}

		#endregion // ResolveQatBottomAreaAppearance

		#region ResolveRibbonAreaAppearance

		/// <summary>
		/// Resolves the ribbon area from its style role and, if one exists, the control's
		/// RibbonAreaAppearance. The back color is always forced to transparent when it is still
		/// requested.
		/// </summary>
		internal void ResolveRibbonAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			// The out parameter replaces the order obtained on the previous line, so the role
			// lookup decides the order used below.
			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.Ribbon, out order);

			if (order.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo && this.HasRibbonAreaAppearance)
				this.RibbonAreaAppearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			// the back color is ignored
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				// Only the request bit is tested, not HasPropertyBeenSet. A back color that is
				// still requested becomes Transparent even if a value is present in appearance.
				appearance.BackColor = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor;
			}
		}

		#endregion // ResolveRibbonAreaAppearance

		#region ResolveTabAreaAppearance

		/// <summary>
		/// Resolves the tab area with the same role/control layering. A back color still unset
		/// afterwards depends on whether the ribbon is on glass.
		/// </summary>
		internal void ResolveTabAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			ResolutionOrderInfo order = StyleUtils.GetResolutionOrder(this.ToolbarsManager);
			UIRole uiRole = StyleUtils.GetRole(this.ToolbarsManager, StyleUtils.Role.RibbonTabItemArea, out order);

			if (order.UseStyleBefore && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);

			if (order.UseControlInfo && this.HasTabAreaAppearance)
				this.TabAreaAppearance.MergeData(ref appearance, ref requestedProps);

			if (order.UseStyleAfter && uiRole != null)
				uiRole.ResolveAppearance(ref appearance, ref requestedProps, RoleState.Normal);
									
			if ((requestedProps & AppearancePropFlags.BackColor) != 0 &&
				!appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				// On glass, except for the Office2010 ribbon style, the back color comes from the
				// caption area in its current active state. That call uses a local flags variable,
				// so requestedProps keeps its BackColor bit in this branch.
				if (this.IsOnGlassArea && this.Style != RibbonStyle.Office2010)
				{
					// when on glass we need to resolve a specific colors
					AppearancePropFlags flags = AppearancePropFlags.BackColor;
					this.ResolveCaptionAreaAppearance(this.DrawCaptionAsActive, false, ref appearance, ref flags);
				}
				else
				{
					// Off glass, or under Office2010, the tab area is transparent and the request
					// is marked resolved.
					appearance.BackColor = Color.Transparent;
					requestedProps ^= AppearancePropFlags.BackColor;
				}
			}
		}

		#endregion // ResolveTabAreaAppearance

		#region ResolveTabHeaderAreaAppearance

		// There is no area above the tabs, so we just map the colors to what had
		// previously been used.
		//
		internal static void ResolveTabHeaderAreaAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// the back color is ignored
			if ((requestedProps & AppearancePropFlags.BackColor) != 0)
			{
				// This method reads no instance state and handles only the back color. It forces
				// the back color to Transparent when requested, and every other requested bit
				// stays set for the caller.
				appearance.BackColor = Color.Transparent;
				requestedProps ^= AppearancePropFlags.BackColor;
			}
		}

		#endregion // ResolveTabHeaderAreaAppearance

		#region SetItemWithFocus
		/// <summary>
		/// Moves keyboard focus between ribbon items. The field is updated first, so code run by
		/// Deactivate or Activate sees the new focus. The previous item is deactivated and
		/// repainted, then the new one is activated and repainted. Passing null clears focus.
		/// Passing the item that already has focus deactivates it and then activates it again.
		/// </summary>
		internal void SetItemWithFocus(RibbonItem newItemWithFocus)
		{
			RibbonItem prevItem = this.itemWithFocus;
			this.itemWithFocus = newItemWithFocus;

			if (prevItem != null)
			{
				prevItem.Deactivate();
				prevItem.Invalidate();
			}

			if (newItemWithFocus != null)
			{
				newItemWithFocus.Activate();
				newItemWithFocus.Invalidate();
			}				
		}
		#endregion // SetItemWithFocus

		#region SetNestedItemWithFocus
		/// <summary>
		/// Sends focus to the object that owns the item: the ribbon, a group, or a tab.
		/// newItemWithFocus must not be null because its ItemType is read at once.
		/// </summary>
		internal void SetNestedItemWithFocus(RibbonItem newItemWithFocus, bool bringIntoView)
		{
			RibbonGroup group = null;

			switch (newItemWithFocus.ItemType)
			{
				case RibbonItemType.RibbonTool:
				{
					// A tool whose context is not a ToolBase, or that is not owned by a ribbon
					// group, gets focus directly at the ribbon level.
					ToolBase tool = newItemWithFocus.Context as ToolBase;
					if (tool == null ||
						false == tool.OwnerIsRibbonGroup)
					{
						this.SetItemWithFocus(newItemWithFocus);
						return;
					}

					group = tool.OwningRibbonGroup;
					break;
				}
				case RibbonItemType.RibbonGroupDialogBoxLauncher:
				{
					// A dialog box launcher's context is its group. If the cast yields null, the
					// null check below falls back to ribbon-level focus.
					group = newItemWithFocus.Context as RibbonGroup;
					break;
				}
				// A group drop-down button is handed to the owning group's tab, so its context
				// must be a RibbonGroup with a tab.
				case RibbonItemType.RibbonGroupDropDownButton:
				{
					((RibbonGroup)newItemWithFocus.Context).Tab.SetNestedItemWithFocus(newItemWithFocus, bringIntoView);
					return;
				}
				default:
				{
					this.SetItemWithFocus(newItemWithFocus);
					return;
				}
			}

			if (group == null)
			{
				this.SetItemWithFocus(newItemWithFocus);
				return;
			}

			// The group takes over focus and, if bringIntoView is set, scrolling.
			group.SetNestedItemWithFocus(newItemWithFocus, bringIntoView);
		}
		#endregion // SetNestedItemWithFocus

		#region SetSelectedTab

		/// <summary>
		/// Selects a tab without forcing events to be skipped.
		/// </summary>
		internal void SetSelectedTab( RibbonTab tab, bool expandRibbonIfCollapsed )
		{
			this.SetSelectedTab(tab, expandRibbonIfCollapsed, false);
		}

		internal void SetSelectedTab( RibbonTab tab, bool expandRibbonIfCollapsed, bool forceSkipEvents )
		{
			// The previous flag value is saved and restored, so a nested call made during
			// selection does not clear the flag the outer call set.
			bool restoreFlag = this.isSettingSelectingTab;
			this.isSettingSelectingTab = true;

			try
			{
				RibbonTab prevSelectedTab = this.SelectedTab;

				// When the ribbon is expanded, the tab popup is open, or skipping is forced,
				// selection goes through the tab manager. The local field is updated only if the
				// tab manager actually accepted the tab.
				if ( this.IsMinimized == false || this.IsTabPopupOpen || forceSkipEvents )
				{
					this.InitializeTabManagerSelectedTab(tab, forceSkipEvents);
					if (tab == this.TabManager.SelectedTabItem)
					{
						// keep the local variable in sync so that the tab selected
						// events are raised
						//
						this.selectedTab = tab;
						
						// The previous tab's hosted controls are hidden only when the selection
						// really changed to a different tab.
						if (null != prevSelectedTab &&
							prevSelectedTab != tab)
							prevSelectedTab.HideContainedControls();

						// invalidate the area above the ribbon tabs because of the selected tab's tab item area region
						UIElement tabAreaUIElement = this.GetRibbonElement(typeof(RibbonTabAreaUIElement));
						// The tab area's child elements are marked dirty so the region above the
						// tabs is rebuilt for the newly selected tab.
						if (tabAreaUIElement != null)
							tabAreaUIElement.DirtyChildElements();
					}
				}
				else
				{
					// When minimized with no popup open, the tab manager is bypassed and the
					// Before/After events are raised here. A cancel from a handler is honored only
					// when the Office2007 resolution is not enforced.
					if ( this.selectedTab != tab )
					{
						UltraToolbarsManager toolbarsManager = this.ToolbarsManager;
						if ( toolbarsManager != null )
						{
							BeforeRibbonTabSelectedEventArgs e = new BeforeRibbonTabSelectedEventArgs(tab);
							toolbarsManager.FireEvent(ToolbarEventIds.BeforeRibbonTabSelected, e);

							// never allow this event to be cancelled if we are enforcing the office 2007 style
							if (toolbarsManager.EnforceOffice2007Resolution || !e.Cancel)
							{
								this.selectedTab = tab;
								toolbarsManager.FireEvent(ToolbarEventIds.AfterRibbonTabSelected, new RibbonTabEventArgs(tab));
							}
						}
						else
							this.selectedTab = tab;
					}
				}
				
				// The tab is scrolled into view only when this call changed the selection to it.
				if (this.selectedTab == tab && 
					this.selectedTab != prevSelectedTab)
					this.BringIntoView(tab, false, false);

				if ( expandRibbonIfCollapsed &&	this.IsMinimized )
				{
					// Because && binds tighter than ||, the ribbon drops down when there is no tab
					// menu agent, or when the agent is neither opening nor open. This avoids
					// starting a second drop-down.
					if (this.tabMenuAgent == null || false == this.tabMenuAgent.IsOpening && false == this.tabMenuAgent.IsOpen)
						this.DropDown();
				}
			}
			finally
			{
				// The flag is restored in finally, so an exception from an event handler still
				// leaves it as it was.
				this.isSettingSelectingTab = restoreFlag;
			}

			// This runs after the finally block, so it is skipped if an exception escapes. It
			// fires even when the selection did not change or was cancelled.
			this.NotifyPropChange(PropertyIds.SelectedTab);
		}
		#endregion // SetSelectedTab

		#region SelectTabViaDesigner

		/// <summary>
		/// Designer selection goes only through the tab manager and raises none of the runtime
		/// tab-selection events.
		/// </summary>
		internal void SelectTabViaDesigner(ITabItem tabItem)
		{						
			// whereas the runtime holds on to a reference to the selected tab, the designer
			// actually uses the tab manager's selected tab to keep the selection in synch
			//
			this.InitializeTabManagerSelectedTab(tabItem, false);

			// The customize dialog is notified only while customizing and when the tab manager
			// actually has a selected tab.
			if (null != this.TabManager.SelectedTabItem && this.toolbarsManager != null && this.toolbarsManager.Customizing)
				this.toolbarsManager.CustomizeDialog.OnTabClicked(this.SelectedTab);
		}

		#endregion //SelectTabViaDesigner	
    
		#region ToggleItemWithFocus

		/// <summary>
		/// Turns keyboard focus on if nothing has focus, otherwise off. It returns whether an item
		/// got focus, and always returns true when focus is cleared.
		/// </summary>
		internal bool ToggleItemWithFocus()
		{
			if (this.itemWithFocus == null)
			{
				RibbonItem itemToActivate = null;

				// The first choice is the selected tab, but only when the ribbon is expanded and
				// has at least one visible tab.
				if (this.IsMinimized == false && this.Tabs.VisibleTabsCount > 0 && this.SelectedTab != null)
					itemToActivate = new RibbonItem( RibbonItemType.TabItem, this.SelectedTab );

				if (null == itemToActivate)
				{
					// The fallbacks run in order: the application menu when that file-menu style
					// is in effect, then the system menu in the caption, then a QAT item.
					if (this.FileMenuStyleResolved == FileMenuStyle.ApplicationMenu)
						itemToActivate = new RibbonItem(RibbonItemType.ApplicationMenu, this);
					else if (this.IsSystemMenuVisibleInCaption(true))
						itemToActivate = new RibbonItem(RibbonItemType.SystemMenu, this);
					else
						itemToActivate = this.CreateQatItem(true, null, true, true);
				}					

				// The last resort is a tab item toolbar item. If that is also null, focus stays
				// empty and the method returns false.
				if( itemToActivate == null )
					itemToActivate = this.CreateTabItemToolbarItem(true, null);
				
				this.SetItemWithFocus(itemToActivate);
				return this.itemWithFocus != null;
			}
			
			this.SetItemWithFocus(null);
			return true;
		}

		#endregion //ToggleItemWithFocus

		#region VerifyContextualTabs

		/// <summary>
		/// Repairs contextual tab group membership in two passes. The first removes stale tabs from
		/// each group's list, and the second re-links each tab to its group.
		/// </summary>
		internal void VerifyContextualTabs()
		{
			for (int i = 0; i < this.ContextualTabGroups.Count; i++)
			{
				ContextualTabGroup tabGroup = this.ContextualTabGroups[i];

				// verify that all tabs in the group have an association
				for (int j = tabGroup.Tabs.Count - 1; j >= 0; j--)
				{
					// The inner loop runs backwards so that RemoveAt does not shift an unvisited
					// entry into the current index. A tab is dropped if it has a negative Index or
					// now points to a different group.
					if (tabGroup.Tabs[j].Index < 0 || tabGroup.Tabs[j].ContextualTabGroup != tabGroup)
						tabGroup.Tabs.RemoveAt(j);
				}
			}

			// now double-check each tab that is associated with a tab group to make sure that
			// it is in that group
			for (int i = 0; i < this.Tabs.Count; i++)
			{
				RibbonTab tab = this.Tabs[i];

				ContextualTabGroup tabGroup = tab.ContextualTabGroup;
				if (tabGroup != null)
				{
					// A tab whose group has a negative Index or belongs to another ribbon loses
					// its group reference, and the loop moves on.
					if (tabGroup.Index < 0 || tabGroup.Ribbon != this)
					{
						tab.ContextualTabGroup = null;
						continue;
					}

					// A negative position in the group means the tab is missing from the group's
					// list, so it is appended. This restores the link the first pass may have cut
					// from the other side.
					if (tab.ContextualTabGroupIndex < 0)
					{
						tabGroup.Tabs.Add(tab);
					}
				}
			}

		}

		#endregion //VerifyContextualTabs

		#region VerifySelectedTab

		/// <summary>
		/// Chooses a valid selected tab and assigns it through the SelectedTab property, not the
		/// field. A missing, foreign, removed or disposed tab is replaced by the first visible tab,
		/// or by null when no tab is visible.
		/// </summary>
		internal void VerifySelectedTab()
		{
			RibbonTab test = this.SelectedTab;

			if (this.SelectedTab == null || this.SelectedTab.Ribbon != this || this.SelectedTab.Index < 0 || this.SelectedTab.Disposed)
			{
				if (this.Tabs.VisibleTabsCount > 0)
					test = (RibbonTab)this.TabManager.FirstVisibleTabItem;
				else
					test = null;
			}
			else if (this.SelectedTab.VisibleResolved == false)
			{
				// in design mode, you are still allowed to hide a tab.  if the tab is the
				// selected tab, we will move to the next tab (or previous tab)
				if (this.IsDesignMode)
				{
					// When a hidden selected tab is found in design mode, selection moves to the
					// next visible tab, then to the previous one if the next is missing or is the
					// designer's add-tab.
					test = (RibbonTab)this.TabManager.GetNextVisibleTabItem(this.SelectedTab, false);

					if (test == null || test == this.DesignerAddTab)
						test = (RibbonTab)this.TabManager.GetPreviousVisibleTabItem(this.SelectedTab, false);
				}
				else
					test = (RibbonTab)this.TabManager.FirstVisibleTabItem;
			}

			// The designer's add-tab placeholder is never left selected. For example, if it is the
			// only visible tab, the selection becomes null.
			if (test == this.DesignerAddTab)
				test = null;

			this.SelectedTab = test;
		}

		#endregion //VerifySelectedTab

		#endregion // Internal methods

		#region Private methods

		#region BringIntoView (RibbonGroup)

		/// <summary>
		/// Checks the group before scrolling. The checks run in order: null group, foreign group,
		/// hidden group, hidden ribbon, then missing or hidden tab. Only the first failure is
		/// reported.
		/// </summary>
		private void BringIntoView(RibbonGroup group, bool canThrowExceptions)
		{
			Exception exception = null;

			if (group == null)
				exception = new ArgumentNullException("group");
			else if (group.Ribbon != this)
				exception = new ArgumentException(LocalizedText.GetString("Ribbon_SpecifiedItemDoesNotBelongToRibbon"));
			else if (group.VisibleResolved == false)
				exception = new ArgumentException(LocalizedText.GetString("Ribbon_SpecifiedGroupIsHidden"));
			else if (this.VisibleResolved == false)
				exception = new InvalidOperationException(LocalizedText.GetString("Ribbon_MustBeVisible"));
			else if (group.Tab == null || group.Tab.VisibleResolved == false)
			{
				// A group with no tab or a hidden tab is accepted when it has an underlying group.
				// Otherwise an ArgumentException is prepared.
				if (group.UnderlyingGroup == null)
					exception = new ArgumentException(LocalizedText.GetString("Ribbon_TabIsHidden"));
			}

			if (exception != null)
			{
				// When canThrowExceptions is false, a failed check makes the method return
				// silently without scrolling.
				if (canThrowExceptions)
					throw exception;
				return;
			}


			// A collapsed group is represented by its drop-down button element, so that is the
			// element brought into view.
			UIElement groupUIElement = group.Layout.IsCollapsed ? group.DropDownButtonUIElement : group.UIElement;
			RibbonLayoutItemBase groupItem = group.Layout;

			// The element, the group's layout item and the group are passed on to the general
			// BringIntoView overload, with no further item.
			BringIntoView(groupUIElement, groupItem, group, null);
		} 
		#endregion // BringIntoView (RibbonGroup)

		#endregion // Private methods
	}
}
