// Stand-in for the absent part of the controls library: where a hidden toolbar stood next to another one, kept with the layout.
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	[Serializable]
	internal class RelativeHiddenToolbarInfo
	{
		private string toolbarKey;
		private RelativeHiddenToolbarLocation location;
		[NonSerialized]
		private UltraToolbar toolbar;

		internal RelativeHiddenToolbarInfo(UltraToolbar toolbar, RelativeHiddenToolbarLocation location)
		{
			this.toolbar = toolbar;
			this.toolbarKey = toolbar.Key;
			this.location = location;
		}

		internal UltraToolbar Toolbar
		{
			get { return this.toolbar; }
		}

		/// <summary>Finds the toolbar again by its key in the manager; false when it is gone.</summary>
		internal bool Initialize(UltraToolbarsManager manager)
		{
			if (manager.Toolbars.Exists(this.toolbarKey))
			{
				this.toolbar = manager.Toolbars[this.toolbarKey];
				return true;
			}
			return false;
		}
	}
}
