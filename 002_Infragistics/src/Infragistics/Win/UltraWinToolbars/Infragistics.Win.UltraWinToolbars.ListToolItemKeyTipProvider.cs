/*
 * Supplies key tip behavior for one item of a list tool shown on a menu. Caption, key tip text and
 * enabled state are read from the item, and activating the key tip makes the item the list tool's
 * selected item. Visibility and location are asked of the list tool. When the tool displayed at
 * construction time is not the list tool instance itself, those two queries first call
 * AttachToUnderlyingTool on it and afterwards call the same method on the tool it returned. The
 * owning control comes from the menu item's UI element.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class ListToolItemKeyTipProvider : IKeyTipProvider
	{
		private ListToolItem listToolItem;
		private ListTool listToolInstance;
		private ListToolMenuItem listToolMenuItem;
		private ToolBase toolBeingDisplayed;
		
		public ListToolItemKeyTipProvider(ListToolItem listToolItem, ListTool listToolInstance, ListToolMenuItem listToolMenuItem)
		{
			// Read once here, so a later change to the list tool's displayed tool does not reach
			// IsVisible or Location.
			this.toolBeingDisplayed = listToolInstance.ToolBeingDisplayed;
			this.listToolInstance = listToolInstance;
			this.listToolItem = listToolItem;
			this.listToolMenuItem = listToolMenuItem;
		}

		#region IKeyTipProvider Members

		bool IKeyTipProvider.Activate()
		{
			this.listToolInstance.SetSelectedItem(this.listToolItem);
			return true;
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.TopLeft; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return null; }
		}

		string IKeyTipProvider.Caption
		{
			get { return this.listToolItem.Text; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		/// <summary>
		/// Compares references, so two providers built for the same item are not equal.
		/// </summary>
		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			return provider == this;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return null;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return this.listToolItem.Enabled; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get
			{
				if (this.toolBeingDisplayed != this.listToolInstance)
				{
					ToolBase tool = this.toolBeingDisplayed.UnderlyingTool;

					if (tool != null)
					{
						ToolBase proxy = null;

						// The finally makes the second AttachToUnderlyingTool call run even if
						// IsDisplayed throws; with no underlying tool the code falls through to
						// the plain query.
						try
						{
							proxy = this.toolBeingDisplayed.AttachToUnderlyingTool();
							return this.listToolInstance.IsDisplayed(this.listToolItem);
						}
						finally
						{
							if (proxy != null)
								proxy.AttachToUnderlyingTool();
						}
					}
				}

				return this.listToolInstance.IsDisplayed(this.listToolItem);
			}
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.listToolItem.KeyTip; }
		}

		System.Drawing.Point IKeyTipProvider.Location
		{
			get 
			{
				if (this.toolBeingDisplayed != this.listToolInstance)
				{
					ToolBase tool = this.toolBeingDisplayed.UnderlyingTool;

					if (tool != null)
					{
						ToolBase proxy = null;

						try
						{
							proxy = this.toolBeingDisplayed.AttachToUnderlyingTool();
							return this.listToolInstance.GetKeyTipLocation(this.listToolItem);
						}
						finally
						{
							if (proxy != null)
								proxy.AttachToUnderlyingTool();
						}
					}
				}

				return this.listToolInstance.GetKeyTipLocation(this.listToolItem);
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			// Taken from the item's Text through Caption, not from KeyTip.
			get { return Utilities.GetFirstMnemonicChar( ((IKeyTipProvider)this).Caption); }
		}

		System.Windows.Forms.Control IKeyTipProvider.OwningControl
		{
			get 
			{
				UIElement mui = this.listToolMenuItem.UIElement;

				if (mui != null)
					return mui.Control;

				return null;
			}
		}

		#endregion
	}
}
