// Stand-in for the absent part of the controls library: a toolbar's settings resolved against the manager's toolbar settings.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// The values a toolbar uses: the toolbar's own setting where it is not Default, else the
	/// manager's <see cref="UltraToolbarsManager.ToolbarSettings"/>, else the built-in default.
	/// </summary>
	public class ToolbarSettingsResolved
	{
		private UltraToolbar toolbar;

		internal ToolbarSettingsResolved(UltraToolbar toolbar)
		{
			this.toolbar = toolbar;
		}

		private ToolbarSettings Own
		{
			get { return this.toolbar.Settings; }
		}

		private ToolbarSettings Manager
		{
			get
			{
				UltraToolbarsManager manager = this.toolbar.ToolbarsManager;
				return manager == null ? null : manager.ToolbarSettings;
			}
		}

		private bool Resolve(Func<ToolbarSettings, DefaultableBoolean> setting, bool defaultValue)
		{
			DefaultableBoolean value = setting(this.Own);
			if (value == DefaultableBoolean.Default && this.Manager != null)
				value = setting(this.Manager);
			return value == DefaultableBoolean.Default ? defaultValue : value == DefaultableBoolean.True;
		}

		public bool AllowCustomizeResolved { get { return this.Resolve(s => s.AllowCustomize, true); } }
		public bool AllowDockTopResolved { get { return this.Resolve(s => s.AllowDockTop, true); } }
		public bool AllowDockBottomResolved { get { return this.Resolve(s => s.AllowDockBottom, true); } }
		public bool AllowDockLeftResolved { get { return this.Resolve(s => s.AllowDockLeft, true); } }
		public bool AllowDockRightResolved { get { return this.Resolve(s => s.AllowDockRight, true); } }
		public bool AllowFloatingResolved { get { return this.Resolve(s => s.AllowFloating, true); } }
		public bool AllowHidingResolved { get { return this.Resolve(s => s.AllowHiding, true); } }
		public bool FillEntireRowResolved { get { return this.Resolve(s => s.FillEntireRow, this.toolbar.IsMainMenuBar); } }
		public bool ShowToolTipsResolved { get { return this.Resolve(s => s.ShowToolTips, true); } }
		public bool UseLargeImagesResolved { get { return this.Resolve(s => s.UseLargeImages, false); } }

		public UIElementBorderStyle BorderStyleDockedResolved
		{
			get
			{
				UIElementBorderStyle value = this.Own.BorderStyleDocked;
				if (value == UIElementBorderStyle.Default && this.Manager != null)
					value = this.Manager.BorderStyleDocked;
				return value == UIElementBorderStyle.Default ? UIElementBorderStyle.None : value;
			}
		}

		public TextPlacement CaptionPlacementResolved
		{
			get
			{
				TextPlacement value = this.Own.CaptionPlacement;
				if (value == TextPlacement.Default && this.Manager != null)
					value = this.Manager.CaptionPlacement;
				return value == TextPlacement.Default ? TextPlacement.RightOfImage : value;
			}
		}

		public GrabHandleStyle GrabHandleStyleResolved
		{
			get
			{
				GrabHandleStyle value = this.Own.GrabHandleStyle;
				if (value == GrabHandleStyle.Default && this.Manager != null)
					value = this.Manager.GrabHandleStyle;
				return value;
			}
		}

		public ToolDisplayStyle ToolDisplayStyleResolved
		{
			get
			{
				ToolDisplayStyle value = this.Own.ToolDisplayStyle;
				if (value == ToolDisplayStyle.Default && this.Manager != null)
					value = this.Manager.ToolDisplayStyle;
				return value == ToolDisplayStyle.Default ? ToolDisplayStyle.DefaultForToolType : value;
			}
		}

		public ToolOrientation ToolOrientationResolved
		{
			get
			{
				ToolOrientation value = this.Own.ToolOrientation;
				if (value == ToolOrientation.Default && this.Manager != null)
					value = this.Manager.ToolOrientation;
				return value;
			}
		}

		public int PaddingTopResolved { get { return 0; } }
		public int PaddingBottomResolved { get { return 0; } }
		public int PaddingLeftResolved { get { return 0; } }
		public int PaddingRightResolved { get { return 0; } }
		public int ToolSpacingResolved { get { return 0; } }
	}
}
