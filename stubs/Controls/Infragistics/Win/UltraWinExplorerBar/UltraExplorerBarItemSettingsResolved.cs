// Stand-in for the absent part of the controls library: an item's settings resolved against its group's and the explorer bar's ItemSettings and the defaults.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// An item's settings as they apply: the item's own value where it is set, else its group's
	/// ItemSettings value, else the explorer bar's ItemSettings value, else the default. Read
	/// live, so changes show at once.
	/// </summary>
	public class UltraExplorerBarItemSettingsResolved
	{
		private readonly UltraExplorerBarItem item;

		internal UltraExplorerBarItemSettingsResolved(UltraExplorerBarItem item)
		{
			this.item = item;
		}

		/// <summary>The settings that apply, the item's first.</summary>
		private UltraExplorerBarItemSettings[] Sources
		{
			get
			{
				UltraExplorerBarGroup group = this.item.Group;
				UltraExplorerBar explorerBar = this.item.ExplorerBar;
				return new UltraExplorerBarItemSettings[] {
					this.item.HasSettings ? this.item.Settings : null,
					group != null && group.HasItemSettings ? group.ItemSettings : null,
					explorerBar != null ? explorerBar.ItemSettings : null };
			}
		}

		private T Resolve<T>(Func<UltraExplorerBarItemSettings, T> get, T notSet, T defaultValue)
		{
			foreach (UltraExplorerBarItemSettings settings in this.Sources)
			{
				if (settings == null)
					continue;
				T value = get(settings);
				if (!object.Equals(value, notSet))
					return value;
			}
			return defaultValue;
		}

		private bool Resolve(Func<UltraExplorerBarItemSettings, DefaultableBoolean> get, bool defaultValue)
		{
			DefaultableBoolean value = this.Resolve(get, DefaultableBoolean.Default, DefaultableBoolean.Default);
			return value == DefaultableBoolean.Default ? defaultValue : value == DefaultableBoolean.True;
		}

		/// <summary>How the item behaves: a button by default.</summary>
		public ItemStyle Style
		{
			get { return this.Resolve(s => s.Style, ItemStyle.Default, ItemStyle.Button); }
		}

		public bool AllowEdit
		{
			get { return this.Resolve(s => s.AllowEdit, false); }
		}

		public bool Enabled
		{
			get { return this.Resolve(s => s.Enabled, true); }
		}

		public bool HotTracking
		{
			get { return this.Resolve(s => s.HotTracking, true); }
		}

		public ItemHotTrackStyle HotTrackStyle
		{
			get { return this.Resolve(s => s.HotTrackStyle, ItemHotTrackStyle.Default, ItemHotTrackStyle.HighlightEntireItem); }
		}

		public UIElementBorderStyle HotTrackBorderStyle
		{
			get { return this.Resolve(s => s.HotTrackBorderStyle, UIElementBorderStyle.Default, UIElementBorderStyle.Solid); }
		}

		/// <summary>The border style of the item while the mouse is over it (none when it is not hot-tracked).</summary>
		public UIElementBorderStyle GetHotTrackBorderStyle(bool hotTracking)
		{
			return hotTracking && this.HotTracking && this.HotTrackStyle == ItemHotTrackStyle.HighlightEntireItem ? this.HotTrackBorderStyle : UIElementBorderStyle.None;
		}

		public ItemDragStyle AllowDragCopy
		{
			get { return this.Resolve(s => s.AllowDragCopy, ItemDragStyle.Default, ItemDragStyle.Default); }
		}

		public ItemDragStyle AllowDragMove
		{
			get { return this.Resolve(s => s.AllowDragMove, ItemDragStyle.Default, ItemDragStyle.Default); }
		}

		public SeparatorStyle SeparatorStyle
		{
			get { return this.Resolve(s => s.SeparatorStyle, SeparatorStyle.Default, SeparatorStyle.Horizontal); }
		}

		public bool UseDefaultImage
		{
			get { return this.Resolve(s => s.UseDefaultImage, false); }
		}

		public bool ReserveImageSpace
		{
			get { return this.Resolve(s => s.ReserveImageSpace, false); }
		}

		/// <summary>The number of lines the text may take (1 by default).</summary>
		public int MaxLines
		{
			get { return this.Resolve(s => s.MaxLines, 0, 1); }
		}

		/// <summary>The editor that renames the item: the first settings' editor, else the explorer bar's text editor.</summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				EmbeddableEditorBase editor = this.Resolve(s => s.Editor, null, null);
				if (editor != null)
					return editor;
				UltraExplorerBar explorerBar = this.item.ExplorerBar;
				return explorerBar != null ? explorerBar.DefaultEditor : null;
			}
		}
	}
}
