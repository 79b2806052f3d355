// Stand-in for the absent part of the controls library: helpers that the toolbars objects share (plain where they draw).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.FormattedLinkLabel;

namespace Infragistics.Win.UltraWinToolbars
{
	internal static class ToolbarsManagerUtilities
	{
		// The most characters a key tip can have.
		private const int MaxKeyTipLength = 3;

		internal static bool IsNullOrEmpty(string value)
		{
			return value == null || value.Length == 0;
		}

		/// <summary>Makes an empty key tip null and refuses one that is longer than three characters or holds a blank.</summary>
		internal static void ValidateKeyTip(ref string value)
		{
			if (IsNullOrEmpty(value))
			{
				value = null;
				return;
			}
			if (value.Length > MaxKeyTipLength)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_KeyTipTooLong"), "value");
			for (int i = 0; i < value.Length; i++)
			{
				if (char.IsWhiteSpace(value[i]) || char.IsControl(value[i]))
					throw new ArgumentException(SR.GetString("LE_ArgumentException_KeyTipInvalidChar"), "value");
			}
			value = value.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
		}

		internal static void SetAppearanceHolderCollection(AppearanceHolder holder, UltraToolbarsManager manager)
		{
			if (holder != null)
				holder.Collection = manager == null ? null : manager.Appearances;
		}

		internal static ParsedFormattedTextValue ParseFormattedText(string text, bool throwOnError)
		{
			Exception error;
			ParsedFormattedTextValue parsed = ParsedFormattedTextValue.Parse(text, ParsedFormattedTextValue.ValueType.FormattedText, out error);
			if (error != null && throwOnError)
				throw error;
			return parsed;
		}

		internal static string GetLocalizedShortcutString(Shortcut shortcut)
		{
			if (shortcut == Shortcut.None)
				return string.Empty;
			return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
		}

		internal static string GetName(Control control)
		{
			return control == null ? null : control.Name;
		}

		internal static bool FocusControl(Control control)
		{
			return control != null && control.Focus();
		}

		internal static bool ContainsFocus(ControlContainerTool tool)
		{
			return tool != null && tool.Control != null && tool.Control.ContainsFocus;
		}

		internal static Form ActiveForm
		{
			get { return Form.ActiveForm; }
		}

		internal static void ActivateForm(Form form)
		{
			if (form != null)
				form.Activate();
		}

		internal static Form GetMdiParent(Form form)
		{
			return form == null ? null : form.MdiParent;
		}

		internal static Control ControlFromHandle(IntPtr handle)
		{
			return Control.FromHandle(handle);
		}

		internal static Point PointFromLParam(IntPtr lParam)
		{
			int value = unchecked((int)lParam.ToInt64());
			return new Point((short)(value & 0xFFFF), (short)((value >> 16) & 0xFFFF));
		}

		internal static void SetControlCapture(Control control, bool capture)
		{
			if (control != null)
				control.Capture = capture;
		}

		internal static void SetCursorPosition(Point point)
		{
			Cursor.Position = point;
		}

		internal static void VerifyPermission(System.Security.CodeAccessPermission permission)
		{
			permission.Demand();
		}

		internal static bool ShouldToolbarsManagerRenderCustomGlassArea(FormDisplayStyle formDisplayStyle)
		{
			return false;
		}

		// Plain: the glass area is not drawn.
		internal static bool DrawRegionedAreaForGlass(UltraToolbarsDockArea dockArea, UIElement element, ref UIElementDrawParams drawParams)
		{
			return false;
		}

		// Plain: the icon strip of a menu keeps the menu's own back colour.
		internal static void DrawIconAreaBackColor(ref UIElementDrawParams drawParams, bool isToolbar, Rectangle invalidRect, Rectangle rect, MenuAgentBase menuAgent, UIElement element)
		{
		}

		internal static void DrawIconAreaImageBackground(ref UIElementDrawParams drawParams, bool isToolbar, bool enabled, Rectangle invalidRect, Rectangle rect, MenuAgentBase menuAgent, UIElement element)
		{
		}

		/// <summary>Adds the menu items of the tools, reusing the old item of a tool where there is one.</summary>
		internal static void PopulateMenuItemsCollection(MenuItemsCollection menuItems, ToolsCollection tools, MenuItemBase[] oldMenuItems)
		{
			foreach (ToolBase tool in tools)
			{
				MenuItemBase item = null;
				if (oldMenuItems != null)
				{
					foreach (MenuItemBase oldItem in oldMenuItems)
					{
						if (oldItem != null && oldItem.Tool == tool)
						{
							item = oldItem;
							break;
						}
					}
				}
				if (item != null)
					menuItems.Add(item);
			}
		}
	}
}
