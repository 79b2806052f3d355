// Stand-in for the absent part of the controls library: the menu settings of a popup menu resolved against the manager's.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>A menu's own settings, with the manager's menu settings where the menu's are at their defaults.</summary>
	public class MenuSettingsResolved
	{
		private readonly MenuSettings settings;
		private readonly MenuSettings managerSettings;

		internal MenuSettingsResolved( MenuSettings settings, MenuSettings managerSettings )
		{
			this.settings = settings;
			this.managerSettings = managerSettings;
		}

		public LabelMenuDisplayStyle LabelDisplayStyleResolved
		{
			get
			{
				if ( null != this.settings && this.settings.LabelDisplayStyle != LabelMenuDisplayStyle.Default )
					return this.settings.LabelDisplayStyle;
				if ( null != this.managerSettings && this.managerSettings.LabelDisplayStyle != LabelMenuDisplayStyle.Default )
					return this.managerSettings.LabelDisplayStyle;
				return LabelMenuDisplayStyle.Normal;
			}
		}

		/// <summary>Whether the menu shows large images: its own setting, else the manager's, else no.</summary>
		public bool UseLargeImagesResolved
		{
			get
			{
				if ( null != this.settings && this.settings.UseLargeImages != DefaultableBoolean.Default )
					return this.settings.UseLargeImages == DefaultableBoolean.True;
				if ( null != this.managerSettings && this.managerSettings.UseLargeImages != DefaultableBoolean.Default )
					return this.managerSettings.UseLargeImages == DefaultableBoolean.True;
				return false;
			}
		}

		/// <summary>Menus always show their column of icons.</summary>
		public bool ShowIconAreaResolved
		{
			get { return true; }
		}
	}
}
