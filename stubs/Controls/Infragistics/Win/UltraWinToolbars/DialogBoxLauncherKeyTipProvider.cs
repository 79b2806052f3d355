// Stand-in for the absent part of the controls library: the key tip of a ribbon group's dialog box launcher.
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The key tip of a ribbon group's dialog box launcher: the launcher tool's own key tip,
	/// shown on the launcher button in the group's caption.
	/// </summary>
	internal class DialogBoxLauncherKeyTipProvider : IKeyTipProvider
	{
		private ToolBase tool;
		private RibbonGroup group;

		internal DialogBoxLauncherKeyTipProvider(ToolBase tool, RibbonGroup group)
		{
			this.tool = tool;
			this.group = group;
		}

		private IKeyTipProvider ToolProvider
		{
			get { return this.tool; }
		}

		private UIElement LauncherElement
		{
			get
			{
				UIElement groupElement = this.group.UIElement;
				return groupElement == null ? null : groupElement.GetDescendant(typeof(RibbonGroupDialogBoxLauncherUIElement));
			}
		}

		bool IKeyTipProvider.Activate()
		{
			return this.ToolProvider.Activate();
		}

		ContentAlignment IKeyTipProvider.Alignment
		{
			get { return ContentAlignment.TopCenter; }
		}

		string IKeyTipProvider.AutoGeneratePrefix
		{
			get { return this.ToolProvider.AutoGeneratePrefix; }
		}

		string IKeyTipProvider.Caption
		{
			get { return this.ToolProvider.Caption; }
		}

		bool IKeyTipProvider.DeactivateParentContainersOnActivate
		{
			get { return true; }
		}

		bool IKeyTipProvider.Equals(IKeyTipProvider provider)
		{
			DialogBoxLauncherKeyTipProvider other = provider as DialogBoxLauncherKeyTipProvider;
			return other != null && other.tool == this.tool && other.group == this.group;
		}

		IKeyTipContainer IKeyTipProvider.GetContainer()
		{
			return null;
		}

		bool IKeyTipProvider.IsEnabled
		{
			get { return this.ToolProvider.IsEnabled; }
		}

		bool IKeyTipProvider.IsVisible
		{
			get { return this.LauncherElement != null; }
		}

		string IKeyTipProvider.KeyTipValue
		{
			get { return this.ToolProvider.KeyTipValue; }
		}

		Point IKeyTipProvider.Location
		{
			get
			{
				UIElement element = this.LauncherElement;
				if (element == null || element.Control == null)
					return Point.Empty;

				Rectangle rect = element.Control.RectangleToScreen(element.Rect);
				return new Point((rect.Left + rect.Right) / 2, rect.Bottom);
			}
		}

		char IKeyTipProvider.Mnemonic
		{
			get { return this.ToolProvider.Mnemonic; }
		}

		Control IKeyTipProvider.OwningControl
		{
			get
			{
				Ribbon ribbon = this.group.Ribbon;
				return ribbon == null ? null : ribbon.RibbonContainer;
			}
		}
	}
}
