// Stand-in for the absent part of the controls library: the explorer bar's helper methods.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// The explorer bar's helpers: appearance merging, margins, finding a group's element, the
	/// order of the context menu entries, focus and edit mode. Themed colours are plain system
	/// colours.
	/// </summary>
	internal static class UltraExplorerBarUtility
	{
		/// <summary>The light highlight colour of the XP look.</summary>
		internal static Color XPHighlightLightColor
		{
			get { return SystemColors.ControlLightLight; }
		}

		/// <summary>Sets the colour property <paramref name="prop"/> when it is still requested, and clears it from the request.</summary>
		internal static void SetAppearanceColor(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop, Color color)
		{
			if ((requestedProps & prop) == 0)
				return;
			switch (prop)
			{
				case AppearancePropFlags.BackColor:
					appearance.BackColor = color;
					break;
				case AppearancePropFlags.BackColor2:
					appearance.BackColor2 = color;
					break;
				case AppearancePropFlags.BorderColor:
					appearance.BorderColor = color;
					break;
				case AppearancePropFlags.BorderColor2:
					appearance.BorderColor2 = color;
					break;
				case AppearancePropFlags.ForeColor:
					appearance.ForeColor = color;
					break;
				default:
					return;
			}
			requestedProps &= ~prop;
		}

		/// <summary>Sets the transparency property <paramref name="prop"/> when it is still requested, and clears it from the request.</summary>
		internal static void SetAppearanceAlpha(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags prop, Alpha alpha)
		{
			if ((requestedProps & prop) == 0)
				return;
			switch (prop)
			{
				case AppearancePropFlags.BackColorAlpha:
					appearance.BackColorAlpha = alpha;
					break;
				case AppearancePropFlags.BorderAlpha:
					appearance.BorderAlpha = alpha;
					break;
				default:
					return;
			}
			requestedProps &= ~prop;
		}

		/// <summary>Merges only the properties <paramref name="props"/> (that are still requested) of the appearance.</summary>
		internal static void MergeAppearance(AppearanceBase source, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, AppearancePropFlags props)
		{
			if (source == null)
				return;
			AppearancePropFlags merge = requestedProps & props;
			if (merge == 0)
				return;
			AppearancePropFlags rest = requestedProps & ~props;
			source.MergeData(ref appearance, ref merge);
			requestedProps = rest | merge;
		}

		internal static Rectangle RectMinusMargins(Rectangle rect, Margins margins)
		{
			return rect - margins;
		}

		internal static Rectangle RectMinusPadding(Rectangle rect, Padding padding)
		{
			if (padding == null)
				return rect;
			return new Rectangle(rect.X + padding.Left, rect.Y + padding.Top,
				Math.Max(0, rect.Width - padding.Left - padding.Right),
				Math.Max(0, rect.Height - padding.Top - padding.Bottom));
		}

		/// <summary>The element of the group in the explorer bar's element tree (null when none shows it).</summary>
		internal static GroupUIElement GetGroupUIElement(UltraExplorerBarGroup group)
		{
			UltraExplorerBar explorerBar = group != null ? group.ExplorerBar : null;
			if (explorerBar == null || explorerBar.UIElement == null)
				return null;
			return explorerBar.UIElement.GetDescendant(typeof(GroupUIElement), group) as GroupUIElement;
		}

		/// <summary>The width left for a header's text: the group's width less the header's borders and image.</summary>
		internal static int GetWidthAvailableForHeaderText(UltraExplorerBarGroup group, int width, ref AppearanceData appearance, bool isNavigationPaneHeader)
		{
			UltraExplorerBar explorerBar = group.ExplorerBar;
			int available = width;
			if (explorerBar != null)
			{
				Size imageSize = group.IsDisplayingLargeHeaderImages ? explorerBar.ImageSizeLarge : explorerBar.ImageSizeSmall;
				if (appearance.Image != null)
					available -= imageSize.Width;
				available -= explorerBar.Metrics.Header.BorderThickness.Left + explorerBar.Metrics.Header.BorderThickness.Right;
			}
			return Math.Max(1, available);
		}

		/// <summary>The width left for an item's text: its group's item area less the item's image and text padding.</summary>
		internal static int GetWidthAvailableForItemText(UltraExplorerBarItem item, ref AppearanceData appearance)
		{
			UltraExplorerBar explorerBar = item.ExplorerBar;
			int available = item.Group != null ? item.Group.ItemAreaWidth : 0;
			if (explorerBar != null)
			{
				available -= item.ImageSize.Width;
				Padding padding = explorerBar.Metrics.Item.GetTextPadding(item);
				if (padding != null)
					available -= padding.Left + padding.Right;
			}
			return Math.Max(1, available);
		}

		/// <summary>Makes the colour transparent in the element's image.</summary>
		internal static void ApplyTransparentColor(ImageUIElement imageElement, Color transparentColor)
		{
			if (imageElement == null || transparentColor == Color.Transparent || transparentColor.IsEmpty)
				return;
			ColorMap map = new ColorMap();
			map.OldColor = transparentColor;
			map.NewColor = Color.Transparent;
			imageElement.ColorMaps = new ColorMap[] { map };
		}

		/// <summary>The position of a default context menu entry among the others.</summary>
		internal static int ContextMenuItemTypeToMergeOrder(ContextMenuItemType type)
		{
			return (int)type;
		}

		/// <summary>The target of the weak reference (null when there is none or it is gone).</summary>
		internal static object GetWeakReferenceTarget(WeakReference reference)
		{
			return reference != null ? reference.Target : null;
		}

		/// <summary>Gives the control the focus (when it can take it).</summary>
		internal static void FocusControl(Control control)
		{
			if (control != null && control.CanFocus)
				control.Focus();
		}

		/// <summary>The bounds of the control in the explorer bar's coordinates (empty when it is not inside it).</summary>
		internal static Rectangle GetControlBounds(UltraExplorerBar explorerBar, Control control)
		{
			if (explorerBar == null || control == null || !explorerBar.Contains(control))
				return Rectangle.Empty;
			return explorerBar.RectangleToClient(control.RectangleToScreen(control.ClientRectangle));
		}

		// The themed colours of the looks that follow the operating system's theme: plain system colours.

		internal static Color GetThemedBackgroundGradient(UltraExplorerBar explorerBar)
		{
			return SystemColors.Control;
		}

		internal static Color GetThemedBackgroundGradient2(UltraExplorerBar explorerBar)
		{
			return SystemColors.Control;
		}

		internal static GradientStyle GetThemedBackgroundGradientStyle(UltraExplorerBar explorerBar)
		{
			return GradientStyle.None;
		}

		internal static Color GetThemedGroupBorderColor(UltraExplorerBar explorerBar)
		{
			return SystemColors.ControlDark;
		}

		internal static Color GetThemedGroupFillColor(UltraExplorerBar explorerBar)
		{
			return SystemColors.Window;
		}

		internal static Color GetThemedGroupHeaderColor(UltraExplorerBar explorerBar)
		{
			return SystemColors.ControlText;
		}

		internal static Color GetThemedActiveGroupHeaderColor(UltraExplorerBar explorerBar)
		{
			return SystemColors.HotTrack;
		}

		/// <summary>
		/// Puts the editor in edit mode on the embeddable element below <paramref name="element"/>
		/// (the text of a group header or an item), with the explorer bar listening to its events;
		/// nothing happens when no such element shows.
		/// </summary>
		internal static void EnterEditMode(UltraExplorerBar explorerBar, EmbeddableEditorBase editor, UIElement element)
		{
			if (editor == null || element == null)
				return;
			EmbeddableUIElementBase embeddable = element as EmbeddableUIElementBase ?? element.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
			if (embeddable == null)
				return;
			explorerBar.HookIntoEditorEvents(editor);
			if (!editor.EnterEditMode(embeddable))
				explorerBar.UnHookFromEditorEvents(editor);
		}
	}
}
