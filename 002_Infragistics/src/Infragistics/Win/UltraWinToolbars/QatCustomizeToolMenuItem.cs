/*
 * Supplies two menu item kinds for quick access toolbar (QAT) customization menus. The first is a
 * checkable entry per tool that toggles the tool's presence on the QAT. The second is a header
 * label that cannot be activated. QatCustomizeToolMenuItem reads the QAT's tool collection to
 * decide its checked state and tooltip text. On click it removes, restores or adds the tool and
 * then raises QuickAccessToolbarModified with the kind of change. QatCustomizeHeaderMenuItem
 * ignores drop-down requests, measures its text with font data resolved through the manager, and
 * renders through QatCustomizeHeaderUIElement.
 */
using System;
using System.Drawing;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
	#region QatCustomizeToolMenuItem

	internal class QatCustomizeToolMenuItem : SpecialToolMenuItem
	{
		#region Constructor

		internal QatCustomizeToolMenuItem(ToolBase tool) : base(tool) { }

		#endregion // Constructor

		#region Base overrides

		#region CanDisplayToolTip
		
		protected internal override bool CanDisplayToolTip { get { return true; } }

		#endregion // CanDisplayToolTip		

		#region CanSetToolWidth
		
		internal override bool CanSetToolWidth { get { return false; } }

		#endregion // CanSetToolWidth

		#region DisplayToolTip

		protected internal override void DisplayToolTip()
		{
			// The tooltip names the action a click would take: removal when the tool currently
			// shows as checked, addition otherwise. It is displayed here only when the manager's
			// ImmediateToolTipDisplayMode is on.
			string text = this.IsCheckedAsVisible ? UltraToolbarsManager.RemoveFromQatLiteral : UltraToolbarsManager.AddToQatLiteral;

			if (this.ToolbarsManager.ImmediateToolTipDisplayMode)
				this.ToolbarsManager.DisplayToolTip(text);
		}

		#endregion // DisplayToolTip

		#region OnClick

		protected internal override void OnClick()
		{
			UltraToolbarsManager owner = this.ToolbarsManager;
            
			if (owner != null)
			{
				QuickAccessToolbar qat = this.ToolbarsManager.Ribbon.QuickAccessToolbar;
				// Runs before the IndexOf lookup. A negative index means the key is not in the
				// QAT's tool collection, which is why every branch below tests index >= 0.
				qat.Tools.VerifyUncustomizedToolsCached(false);
				int index = qat.Tools.IndexOf(this.Tool.Key);

				// Open QAT submenus and ribbon focus are cleared before the collection is changed.
				qat.CloseOpenSubmenuTools(null);
				owner.Ribbon.ClearItemWithFocus();

				QuickAccessToolbarChangeType change;

				// if this tool is in the qat, remove it
				if (index >= 0 && qat.Tools[index].IsVisible(false))
				{
					// A root tool is removed from the collection outright. Any other tool stays in
					// the collection and is only hidden through the merged-context-menu visibility
					// setting.
					if (this.Tool.IsRootTool)
						qat.Tools.RemoveAt(index);
					else
						qat.SetMergedContextMenuToolVisibility(this.Tool, false);

					change = QuickAccessToolbarChangeType.ToolRemoved;
				}
				else if (index >= 0 && qat.Tools[index].ShouldSerializeRibbonCustomizedVisibility())
				{
					// Reached when the tool is in the collection but not visible and its
					// RibbonCustomizedVisibility would serialize. Resetting it to Default is
					// reported as ToolAdded, and DirtyAllMetrics makes the ribbon recompute its
					// layout.
					qat.Tools[index].RibbonCustomizedVisibility = DefaultableBoolean.Default;
					change = QuickAccessToolbarChangeType.ToolAdded;

					owner.Ribbon.DirtyAllMetrics();
				}
				else
				{
					// Reached when the key is absent, or when the tool is present and hidden with
					// no serializable customized visibility. A root tool is added by key; any
					// other tool is shown through the merged-context-menu setting.
					if (this.Tool.IsRootTool)
						qat.Tools.AddTool(this.Tool.Key);
					else
						qat.SetMergedContextMenuToolVisibility(this.Tool, true);

					change = QuickAccessToolbarChangeType.ToolAdded;
				}

				// Each path through the block raises the event exactly once, with the change kind
				// set by whichever branch ran.
				QuickAccessToolbarModifiedEventArgs eventArgs = new QuickAccessToolbarModifiedEventArgs(change, this.Tool);
				owner.FireEvent(ToolbarEventIds.QuickAccessToolbarModified, eventArgs);
			}
		}

		#endregion // OnClick

		#region IsCheckedAsVisible

		protected internal override bool IsCheckedAsVisible
		{ 
			get
			{
				// Exists is checked first so that the key indexer is only used for a tool actually
				// in the collection. A tool that is in the collection but hidden also reads as
				// unchecked.
				if (false == this.ToolbarsManager.Ribbon.QuickAccessToolbar.Tools.Exists(this.Tool.Key))
					return false;

				return this.ToolbarsManager.Ribbon.QuickAccessToolbar.Tools[this.Tool.Key].IsVisible(false);
			}				
		}

		#endregion // IsCheckedAsVisible

		#region ShortcutText

		/// <summary>
		/// Empty text, so no shortcut is shown beside the item.
		/// </summary>
		protected internal override string ShortcutText { get { return string.Empty; } }
		#endregion // ShortcutText 

		#region UIRole

		/// <summary>
		/// Returns the UIRole object (if any) associated with this item when used on the ribbon QAT palette. 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole 
		{ 
			get 
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemQatCustomizeTool) : null;
			}
		}
		#endregion // UIRole 

		#endregion // Base overrides
	}

	#endregion // QatCustomizeToolMenuItem

	#region QatCustomizeHeaderMenuItem

	internal class QatCustomizeHeaderMenuItem : MenuItemBase
	{
		#region Constructor

		internal QatCustomizeHeaderMenuItem(MenuAgentBase menuAgent) : base() { } 

		#endregion // Constructor
		
		#region Base overrides

		/// <summary>
		/// Returns false, so the header can never become the active item.
		/// </summary>
		protected internal override bool CanActivate { get { return false; } }
		
		protected internal override void DropDown(System.Windows.Forms.Control owningControl, Point point, Rectangle exclusionRect, DropDownPosition dropDownPosition, bool delay, bool closeIfAlreadyOpen, bool alignRight, bool autocloseDropdown)
		{
			// We're only a header with no associated menu so do nothing.
		}

		protected override UIElement GetMenuUIElement(UIElement parentElement, UIElement previousElement)
		{
			QatCustomizeHeaderUIElement element = previousElement as QatCustomizeHeaderUIElement;

			if (null == element)
				element = new QatCustomizeHeaderUIElement(parentElement, this);

			element.InitializeElement(this, parentElement);

			return element;
		}

		protected internal override Type GetMenuUIElementType()
		{
			return typeof(QatCustomizeHeaderUIElement);
		}
		
		/// <summary>
		/// Resolves only the font data, using the item's current active state, and measures Text
		/// with it through the ref overload below.
		/// </summary>
		protected internal override Size GetTextSize()
		{
			AppearanceData appearance = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.FontData;
			this.ResolveAppearance(ref appearance, ref flags, this.DrawAsActive);

			return this.GetTextSize(ref appearance);
		}

		protected internal override Size GetTextSize(ref AppearanceData appearance)
		{
			return this.MeasureString(ref appearance, null, this.Text);
		}
		
		internal override bool IsLabelHeader { get { return true; } }

		/// <summary>
		/// Any other instance of the same concrete type counts as the same item. This lets a
		/// rebuilt menu match its new header to the old one.
		/// </summary>
		internal override bool IsSameMenuItem(MenuItemBase menuItem)
		{
			if (null != menuItem)
				return menuItem.GetType() == this.GetType();

			return false;
		}

		protected internal override void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool drawAsActive)
		{		
			// Delegates resolution to the manager, passing this item's UIRole and its own
			// DrawAsActive value.
			this.ToolbarsManager.ResolvePopupItemAppearance(null, this.UIRole, ref appearance, ref requestedProps, this.DrawAsActive, this);
		}

		protected internal override string Text { get { return UltraToolbarsManager.QatCustomizeHeader; } }
		#endregion // Base overrides

		#region UIRole

		/// <summary>
		/// Returns the UIRole object (if any) associated with this item when used on the ribbon QAT palette. 
		/// </summary>
		public override Infragistics.Win.AppStyling.UIRole UIRole
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManager;
				return null != manager ? StyleUtils.GetRole(manager, StyleUtils.Role.MenuItemQatCustomizeHeader) : null;
			}
		}
		#endregion // UIRole
	}

	#region QatCustomizeHeaderUIElement

	/// <summary>
	/// The UIElement which corresponds to a 
	/// QatCustomizeHeaderMenuItem.
	/// </summary>
	public class QatCustomizeHeaderUIElement : PopupMenuItemUIElement
	{
		internal QatCustomizeHeaderUIElement(UIElement parent, MenuItemBase menuItem) : base(parent, menuItem) { }
	}

	#endregion // QatCustomizeHeaderUIElement

	#endregion // QatCustomizeHeaderMenuItem
}
