/*
 * Provides a ribbon menu item that opens the ribbon customization dialog for the Quick Access
 * Toolbar. GetMenuUIElement reuses the previous element or creates a new one. The flag passed at
 * construction picks the menu text. A click first closes any open submenus and the drop-down and
 * clears ribbon focus, and only then shows the dialog.
 */
using System;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeQATMenuItem Class

	internal class CustomizeQATMenuItem : RibbonMenuItemBase
	{
		/// <summary>
		/// Set only by the constructor. When true, Text returns MoreCommandsLiteral instead of
		/// CustomizeQATLiteral.
		/// </summary>
		private bool hasContextMenuTools = false;

		internal CustomizeQATMenuItem(bool isFirstInGroup, bool hasContextMenuTools)
			: base(isFirstInGroup)
		{
			this.hasContextMenuTools = hasContextMenuTools;
		}

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			// A previous element of a different type gives null here, so a new element is created.
			// The element is reinitialized with this item and parent whether it was reused or new.
			CustomizeQATUIElement buttonUIElement = previousElement as CustomizeQATUIElement;

			if (null == buttonUIElement)
			{
				buttonUIElement = new CustomizeQATUIElement(parentElement, this);
			}

			buttonUIElement.InitializeElement(this, parentElement);

			return buttonUIElement;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(CustomizeQATUIElement);
		}

		protected internal override void OnClick()
		{
			ToolbarsManager.CloseAllOpenToolbarSubmenus();

			this.MenuAgent.CloseDropDown(false);
			ToolbarsManager.Ribbon.ClearItemWithFocus();

			ToolbarsManager.Ribbon.ShowRibbonCustomizationDialog(RibbonCustomizationType.QuickAccessToolbar);
		}
		
		protected internal override string Text
		{
			get
			{
				if (this.hasContextMenuTools)
					return UltraToolbarsManager.MoreCommandsLiteral;

				return UltraToolbarsManager.CustomizeQATLiteral;
			}
		}

		/// <summary>
		/// Returns the related UIRole that is involved in styling.
		/// </summary>
		public override UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;

				// Returns no role when the item has no manager.
				if (null == manager)
					return null;

				return StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemCustomizeQAT);
			}
		}
	}

	#endregion CustomizeQATMenuItem Class

	#region CustomizeQATMenuItemUIElement Class
	/// <summary>
	/// UIElement that represents the CustomizeQATMenuItem.
	/// </summary>
	public class CustomizeQATUIElement : PopupMenuItemUIElement
	{
		internal CustomizeQATUIElement(UIElement parent, MenuItemBase menuItem)
			: base(parent, menuItem)
		{
		}
	}

	#endregion CustomizeQATMenuItemUIElement Class
}
