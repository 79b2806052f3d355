/*
 * Implements the drop-down button at the end of the quick access toolbar that opens the QAT
 * customization menu. CreateMenuAgent and RefreshDropDownContents both fill a menu agent through
 * the QAT's AddQatMenuItems. A refresh while the menu is open re-activates the equivalent of the
 * previously active item and repaints the popup. The tool sizes itself from the manager's
 * customize bitmaps, and it reports itself active and pressed while its menu is open. During
 * appearance resolution it supplies style-specific fore colors, plus system colors in high
 * contrast mode. A nested accessible object routes navigation and parent lookups through the
 * ribbon.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QatQuickCustomizeTool Class

	internal class QatQuickCustomizeTool : QuickCustomizeToolBase
	{
		#region Constructor
		
		internal QatQuickCustomizeTool(UltraToolbarBase toolbar) : 
			base(toolbar)
		{
		}
		#endregion
		#region Public Overrides

		#region MenuAgent

		#region CreateMenuAgent
		[StrongNameIdentityPermission( SecurityAction.InheritanceDemand, PublicKey="002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1" )]
		internal override MenuAgentBase CreateMenuAgent()
		{
			// The agent is bound to this tool and filled before it is returned, so callers receive
			// it already holding the QAT menu items.
			QatQuickCustomizeMenuAgent agent = new QatQuickCustomizeMenuAgent(this);

			this.AddMenuItemsToAgent(agent);

			return agent;
		}
			
		#endregion // CreateMenuAgent

		#region AddMenuItemsToAgent

		private void AddMenuItemsToAgent(MenuAgentBase menuAgent)
		{
			// Shared by creation and refresh, so both paths build the item set from the QAT in the
			// same way.
			this.ToolbarsManager.Ribbon.QuickAccessToolbar.AddQatMenuItems(menuAgent, this);
		}

		#endregion // AddMenuItemsToAgent

		#endregion // MenuAgent

		#region CalculateLogicalSizeOfToolInstance
		protected internal override System.Drawing.Size CalculateLogicalSizeOfToolInstance()
		{		
			// the ideal size is the size of the tool in a horizontal toolbar regardless
			// of the Settings.ShowFullModeOnVerticalToolbars property.
			UltraToolbarBase owningToolbar = this.OwningToolbarInternal;

			UltraToolbarsManager manager = this.ToolbarsManagerInControl;
			if (manager != null)
			{
				Image image = manager.GetCustomize2007Bitmap(owningToolbar);
				Image imageBumped = manager.GetCustomizeBumped2007Bitmap(owningToolbar);
				// Example: customize bitmaps of 7x5 and 9x5 with a resolved image height of 16
				// give 9x16. Adding 2 pixels per side makes that 13x20, and 15x20 when MSColors is
				// set.
				int width = Math.Max(image.Width, imageBumped.Width);
				int height = Math.Max(image.Height, imageBumped.Height);
				height = Math.Max(height, this.ImageSizeResolved.Height);
				// Add borders to the size
				width = width + 2 + 2;
				height = height + 2 + 2;
				if (manager.MSColors != null)
				{
					width += 2;
				}
				return new Size(width, height);
			}
			else
				return base.CalculateLogicalSizeOfToolInstance();
		}
		#endregion CalculateLogicalSizeOfToolInstance

		#region Clone
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// The clone is created for the same toolbar and copies this tool's state through
			// InitializeFrom.
			QatQuickCustomizeTool clone = new QatQuickCustomizeTool(this.Toolbar);
			clone.InitializeFrom(this, cloneNewInstance);
			return clone;
		}
		#endregion Clone

		#region DefaultToolTipText

		internal override string DefaultToolTipText
		{
			get 
			{
				// The bumped tooltip is used once the owning toolbar's tools have been bumped.
				if (this.Toolbar.ToolsHaveBeenBumped)
					return UltraToolbarsManager.QatQuickCustomizeToolTipBumped;

				return UltraToolbarsManager.QatQuickCustomizeToolTip;
			}
		}
		#endregion DefaultToolTipText

		#region DrawAsActive

		/// <summary>
		/// While the menu is open, the button reports itself active regardless of mouse state;
		/// IsPressed below does the same.
		/// </summary>
		protected internal override bool DrawAsActive 
		{
			get 
			{
				if (this.IsOpen)
					return true;

				return base.DrawAsActive; 
			}
		}

		#endregion DrawAsActive

		#region IsPressed

		protected internal override bool IsPressed
		{
			get
			{
				if (this.IsOpen)
					return true;

				return base.IsPressed;
			}
		}
		#endregion IsPressed

		#region GetToolbarUIElement
		protected internal override UIElement GetToolbarUIElement(ToolBase tool,
			UIElement parentElement,
			UIElement previousElement,
			bool drawAsActive,
			bool drawAsPressed)
		{

			QatQuickCustomizeToolUIElement x =  null;
			// Reuse requires the exact element type, not a subclass, and the same parent.
			// Otherwise a new element is created, and its constructor binds this tool.
			if (previousElement != null && previousElement.GetType() == typeof(QatQuickCustomizeToolUIElement))
				x = previousElement as QatQuickCustomizeToolUIElement;

			if (x == null||
				x.Parent != parentElement)
				x = new QatQuickCustomizeToolUIElement(parentElement, this);
			else
				x.Initialize(this);

			return x;
		}
	
		#endregion // GetToolbarUIElement

		#region GetToolbarUIElementType
		protected internal override System.Type GetToolbarUIElementType()
		{
			return typeof(QatQuickCustomizeToolUIElement);
		}
		#endregion GetToolbarUIElementType

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Returns false, so the tool is not shown on vertical toolbars.
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				return false;
			}
		}
		#endregion IsVisibleOnVerticalToolbars

		#region RefreshDropDownContents
		protected internal override void RefreshDropDownContents()
		{
			// The active item is captured before ReInitialize so that it can be matched against
			// the rebuilt items afterwards.
			MenuItemBase activeItem = this.MenuAgent.ActiveMenuItem;
			this.MenuAgent.ReInitialize();
			this.AddMenuItemsToAgent(this.MenuAgent);

			if (this.IsOpen)
			{
				// Preserve the active menu item if possible.
				//
				if (null != activeItem && null == this.MenuAgent.ActiveMenuItem)
					foreach (MenuItemBase menuItem in this.MenuAgent.MenuItems)
					{
						// IsSameMenuItem matches across instances, so the rebuilt counterpart of
						// the old active item is the one activated. The loop stops at the first
						// match.
						if (!menuItem.IsSameMenuItem(activeItem))
							continue;

						menuItem.Activate();
						break;
					}

				// The size is recomputed for the new item set before the child elements are
				// dirtied, and Update repaints the popup at once.
				this.MenuAgent.RecalculateDropdownSize();
				// Notify the new element that it needs to position/redraw.
				//
				this.MenuAgent.PopupControl.ControlElement.DirtyChildElements(true);
				this.MenuAgent.PopupControl.Update();
			}
		}
		#endregion // RefreshDropDownContents

		#region ResolveAppearancePhaseDefaults
		internal override void ResolveAppearancePhaseDefaults(
			ref ResolveAppearancePhaseInfo phaseInfo, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps)
		{
			// Each value set in this method has its flag cleared from requestedProps, so the base
			// call at the end does not resolve that property again.
			if (phaseInfo.Phase == AppearanceResolutionPhase.ToolOwner)
			{
				if (0 != (requestedProps & AppearancePropFlags.ForeColor))
				{
					// ScenicRibbon and Office2010 take colors from the scenic table, and every
					// other style from the Office 2007 table. Disabled tools get the disabled fore
					// color; enabled tools get the dark QAT glyph color.
					if (phaseInfo.Manager.StyleResolved == ToolbarStyle.ScenicRibbon || phaseInfo.Manager.StyleResolved == ToolbarStyle.Office2010)
						appearance.ForeColor = (!this.EnabledResolved) ? ScenicRibbonColorTable.Colors.ToolDisabledForecolor : ScenicRibbonColorTable.Colors.RibbonQATGlyphDark;
					else
						appearance.ForeColor = (!this.EnabledResolved) ? Office2007ColorTable.Colors.ToolDisabledForecolor : Office2007ColorTable.Colors.RibbonQATGlyphDark;

					requestedProps &= ~AppearancePropFlags.ForeColor;
				}

				if (Utilities.IsHighContrast)
				{
					// The back color is forced to the system control color only when the QAT sits
					// above the ribbon and the button is neither active nor pressed.
					if (0 != (requestedProps & AppearancePropFlags.BackColor) && this.ToolbarsManager.Ribbon.QuickAccessToolbar.Location == QuickAccessToolbarLocation.AboveRibbon && !this.DrawAsActive && !this.IsPressed)
					{
						appearance.BackColor = SystemColors.Control;
						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if (0 != (requestedProps & AppearancePropFlags.BorderColor))
					{
						appearance.BorderColor = SystemColors.ControlLightLight;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if (0 != (requestedProps & AppearancePropFlags.BorderColor2))
					{
						appearance.BorderColor2 = SystemColors.ControlDark;
						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
				}
			}
			
			// Force Highlighted state in High Contrast mode
			else if (Utilities.IsHighContrast && phaseInfo.Phase == AppearanceResolutionPhase.HotTrack)
			{
				// In the hot-track phase under high contrast, a pressed button gets a dark border
				// and any other a light one. BorderColor2 is dark in both cases.
				if (0 != (requestedProps & AppearancePropFlags.BorderColor))
				{
					if (this.IsPressed)
						appearance.BorderColor = SystemColors.ControlDark;
					else
						appearance.BorderColor = SystemColors.ControlLightLight;

					requestedProps &= ~AppearancePropFlags.BorderColor;
				}
				if (0 != (requestedProps & AppearancePropFlags.BorderColor2))
				{
					appearance.BorderColor2 = SystemColors.ControlDark;
					requestedProps &= ~AppearancePropFlags.BorderColor2;
				}
			}

			// Runs for every phase, so anything still requested is resolved by the base class.
			base.ResolveAppearancePhaseDefaults(ref phaseInfo, ref appearance, ref requestedProps);
		}
		#endregion // ResolveAppearancePhaseDefaults 

		#region UIRoleOnMenus

		/// <summary>
		/// Returns the MenuItemModificationUIRole object (if any) that is associated with this Tool when used on menus.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus { get { return null; } }
		#endregion // UIRoleOnMenus 

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns the MenuItemModificationUIRole object (if any) that is associated with this Tool when used on Ribbon groups.
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups { get { return null; } }
		#endregion // UIRoleOnRibbonGroups 

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns the ToolUIRole object that is associated with this Tool when used on toolbars (not ribbons).
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars 
		{ 
			get 
			{
				// Uses the manager hosted in the control; without one there is no role.
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				if (manager == null)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.QatItemQuickCustomize); 
			} 
		}

		#endregion // UIRoleOnToolbars 

		#region CreateAccessibilityInstance
		protected internal override AccessibleObject CreateAccessibilityInstance()
		{
			// The tool's accessibility instance is the AccessibleObject exposed by a new wrapper
			// built around this tool.
			return new QatQuickCustomizeToolAccessibleObject(this).AccessibleObject;
		}
		#endregion //CreateAccessibilityInstance

		#region QatQuickCustomizeToolAccessibleObject

		/// <summary>
		/// Custom implementation of ToolAccessibleObject for the QatQuickCustomizeTool class
		/// </summary>
		public class QatQuickCustomizeToolAccessibleObject : ToolAccessibleObject
		{
			#region Constructor
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="qatQuickCustomizeTool"></param>
			public QatQuickCustomizeToolAccessibleObject(QatQuickCustomizeTool qatQuickCustomizeTool) : base(qatQuickCustomizeTool)
			{
			}
			#endregion //Constructor	

			#region Name

			/// <summary>
			/// Gets/sets the string that identifies a ToolAccessibleObject.
			/// </summary>
			public override string Name
			{
				get
				{
					// A non-empty base name is returned as is. A null or empty name falls back to
					// the localized resource string.
					string name = base.Name;

					if (name != null && name.Length > 0)
						return name;

					return SR.GetString("AccessibleName_QatQuickCustomizeTool");
				}
				set
				{
					base.Name = value;
				}
			}
			#endregion //Name

			#region Navigate
			/// <summary>
			/// Navigates to another ToolAccessibleObject.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns></returns>
			public override AccessibleObject Navigate(AccessibleNavigation navdir)
			{
				// Directional and sequential moves are resolved by the ribbon from the
				// QATQuickCustomizeTool position. Child navigation and any other direction return
				// null.
				switch (navdir)
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
					case AccessibleNavigation.Next:
					case AccessibleNavigation.Previous:
						return this.Tool.ToolbarsManager.Ribbon.Navigate(RibbonAccessibleChildItem.QATQuickCustomizeTool, navdir);

					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
					default:
						return null;
				}
			}
			#endregion //Navigate

			#region Parent
			/// <summary>
			/// Gets the parent ToolAccessibleObject.
			/// </summary>
			public override AccessibleObject Parent
			{
				get
				{
					// The parent reported to accessibility clients is the ribbon's accessibility
					// object.
					return this.Tool.ToolbarsManager.Ribbon.AccessibilityObject;
				}
			}
			#endregion //Parent
		}
		#endregion //QatQuickCustomizeToolAccessibleObject	
		#endregion // Public Overrides

	} // end of QatQuickCustomizeTool Class
	#endregion // QatQuickCustomizeTool Class
}
