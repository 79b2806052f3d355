// Stand-in for the absent part of the controls library: the settings of a backstage content area resolved against the manager's.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The content area's settings, with the manager's menu settings where the area's are at their defaults.</summary>
	public class ContentAreaSettingsResolved
	{
		private ContentArea contentArea;

		internal ContentAreaSettingsResolved(ContentArea contentArea)
		{
			this.contentArea = contentArea;
		}

		public LabelMenuDisplayStyle LabelDisplayStyleResolved
		{
			get
			{
				UltraToolbarsManager manager = this.contentArea.ToolbarsManager;
				MenuSettings settings = this.contentArea.HasSettings ? this.contentArea.Settings : null;
				return new MenuSettingsResolved(settings, manager == null ? null : manager.MenuSettings).LabelDisplayStyleResolved;
			}
		}
	}
}
