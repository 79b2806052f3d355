// Stand-in for the absent part of the controls library: drawing of explorer-bar parts with the system theme.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Draws explorer-bar parts with the system theme; the stand-in draws none and has no theme metrics.</summary>
	public class ThemedExplorer
	{
		public enum HeaderType
		{
			NormalGroupHeader,
		}

		public enum BackgroundType
		{
			NormalGroupHeader,
		}

		public enum ExplorerButtonType
		{
			NormalGroupExpand,
			NormalGroupCollapse,
		}

		public enum ExplorerButtonState
		{
			Normal,
		}

		/// <summary>The theme's header border (none).</summary>
		public Margins GetHeaderBorderThicknesses(HeaderType headerType)
		{
			return new Margins(0, 0, 0, 0);
		}

		/// <summary>The theme's header padding (none).</summary>
		public Margins GetHeaderPadding(HeaderType headerType)
		{
			return new Margins(0, 0, 0, 0);
		}

		/// <summary>The theme's button size (empty: no theme is drawn).</summary>
		public Size GetButtonSize(ExplorerButtonType buttonType, ExplorerButtonState buttonState, Graphics graphics)
		{
			return Size.Empty;
		}

		/// <summary>Draws the background; returns false (no theme is drawn, so the element draws itself plainly).</summary>
		public bool DrawBackground(BackgroundType backgroundType, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
		{
			return false;
		}
	}
}
