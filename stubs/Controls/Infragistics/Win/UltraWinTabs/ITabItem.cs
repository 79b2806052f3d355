// Stand-in for the absent part of the controls library: an item that a tab manager lays out as a tab.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	/// <summary>An item that a <see cref="TabManager"/> lays out as a tab.</summary>
	public interface ITabItem
	{
		bool AllowMoving { get; }
		bool Enabled { get; }
		int FixedWidth { get; }
		bool HotTrack { get; }
		Size ImageSize { get; }
		int Index { get; }
		object Tag { get; set; }
		string Text { get; }
		string ToolTipText { get; }
		bool Visible { get; }
		AccessibleObject AccessibilityObject { get; }
		void ResolveAppearance(TabState state, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
	}
}
