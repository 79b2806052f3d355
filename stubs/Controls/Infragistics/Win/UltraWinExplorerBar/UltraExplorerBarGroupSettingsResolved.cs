// Stand-in for the absent part of the controls library: a group's settings resolved against the explorer bar's GroupSettings and the defaults.
using System;

namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>
	/// A group's settings as they apply: the group's own value where it is set, else the explorer
	/// bar's GroupSettings value, else the default. Read live, so changes show at once.
	/// </summary>
	public class UltraExplorerBarGroupSettingsResolved
	{
		private readonly UltraExplorerBarGroup group;

		internal UltraExplorerBarGroupSettingsResolved(UltraExplorerBarGroup group)
		{
			this.group = group;
		}

		private UltraExplorerBarGroupSettings Control
		{
			get
			{
				UltraExplorerBar explorerBar = this.group.ExplorerBar;
				return explorerBar != null ? explorerBar.GroupSettings : null;
			}
		}

		private bool Resolve(Func<UltraExplorerBarGroupSettings, DefaultableBoolean> get, bool defaultValue)
		{
			DefaultableBoolean value = get(this.group.Settings);
			if (value == DefaultableBoolean.Default && this.Control != null)
				value = get(this.Control);
			return value == DefaultableBoolean.Default ? defaultValue : value == DefaultableBoolean.True;
		}

		/// <summary>How the group shows its items (small images with text by default).</summary>
		public GroupStyle Style
		{
			get
			{
				GroupStyle style = this.group.Settings.Style;
				if (style == GroupStyle.Default && this.Control != null)
					style = this.Control.Style;
				return style == GroupStyle.Default ? GroupStyle.SmallImagesWithText : style;
			}
		}

		public bool AllowEdit
		{
			get { return this.Resolve(s => s.AllowEdit, false); }
		}

		public bool AllowItemDrop
		{
			get { return this.Resolve(s => s.AllowItemDrop, true); }
		}

		/// <summary>Whether a click unchecks a checked state-button item (by default).</summary>
		public bool AllowItemUncheck
		{
			get { return this.Resolve(s => s.AllowItemUncheck, true); }
		}

		/// <summary>Whether the user may hide the group in the navigation pane (through its quick customize menu).</summary>
		public bool NavigationAllowHide
		{
			get { return this.Resolve(s => s.NavigationAllowHide, true); }
		}

		public bool HeaderVisible
		{
			get { return this.Resolve(s => s.HeaderVisible, true); }
		}

		public bool ShowExpansionIndicator
		{
			get { return this.Resolve(s => s.ShowExpansionIndicator, true); }
		}

		public bool ShowToolTips
		{
			get { return this.Resolve(s => s.ShowToolTips, true); }
		}

		public bool UseMnemonics
		{
			get { return this.Resolve(s => s.UseMnemonics, true); }
		}

		/// <summary>The height of a control container's area (100 by default).</summary>
		public int ContainerHeight
		{
			get
			{
				int height = this.group.Settings.ContainerHeight;
				if (height < 0 && this.Control != null)
					height = this.Control.ContainerHeight;
				return height < 0 ? 100 : height;
			}
		}

		/// <summary>The number of lines the header text may take (1 by default).</summary>
		public int MaxLines
		{
			get
			{
				int lines = this.group.Settings.MaxLines;
				if (lines <= 0 && this.Control != null)
					lines = this.Control.MaxLines;
				return lines <= 0 ? 1 : lines;
			}
		}

		public UIElementButtonStyle HeaderButtonStyle
		{
			get
			{
				UIElementButtonStyle style = this.group.Settings.HeaderButtonStyle;
				if (style == UIElementButtonStyle.Default && this.Control != null)
					style = this.Control.HeaderButtonStyle;
				return style;
			}
		}

		public Margins ItemAreaInnerMargins
		{
			get { return this.group.Settings.ItemAreaInnerMarginsResolved; }
		}

		public Margins ItemAreaOuterMargins
		{
			get { return this.group.Settings.ItemAreaOuterMarginsResolved; }
		}

		/// <summary>The editor that renames the group: the group's, else the explorer bar's GroupSettings', else the explorer bar's text editor.</summary>
		public EmbeddableEditorBase Editor
		{
			get
			{
				if (this.group.Settings.Editor != null)
					return this.group.Settings.Editor;
				if (this.Control != null && this.Control.Editor != null)
					return this.Control.Editor;
				UltraExplorerBar explorerBar = this.group.ExplorerBar;
				return explorerBar != null ? explorerBar.DefaultEditor : null;
			}
		}
	}
}
