// Stand-in for the absent part of the controls library: drops down the tab page of a minimized ribbon.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>Drops down the selected tab's page while the ribbon is minimized.</summary>
	internal class RibbonTabMenuAgent : RibbonMenuAgentBase
	{
		private Ribbon ribbon;

		internal RibbonTabMenuAgent(Ribbon ribbon)
			: base(ribbon.ToolbarsManager)
		{
			this.ribbon = ribbon;
		}

		internal override UltraToolbarsManager ToolbarsManager
		{
			get { return this.ribbon.ToolbarsManager; }
		}

		/// <summary>Raises BeforeRibbonTabDropDown for the selected tab; a handler may cancel the drop-down.</summary>
		protected internal override void BeforeDropDown(ref bool cancel)
		{
			base.BeforeDropDown(ref cancel);

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (cancel || manager == null)
				return;

			BeforeRibbonTabDropDownEventArgs e = new BeforeRibbonTabDropDownEventArgs(this.ribbon.SelectedTab);
			manager.FireEvent(ToolbarEventIds.BeforeRibbonTabDropDown, e);
			cancel = e.Cancel;
		}

		protected internal override void AfterDropDown()
		{
			base.AfterDropDown();

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
				manager.FireEvent(ToolbarEventIds.AfterRibbonTabDropDown, new RibbonTabEventArgs(this.ribbon.SelectedTab));
		}

		protected internal override void OnPopupClosed(object sender, System.EventArgs e)
		{
			base.OnPopupClosed(sender, e);

			UltraToolbarsManager manager = this.ToolbarsManager;
			if (manager != null)
				manager.FireEvent(ToolbarEventIds.AfterRibbonTabCloseUp, new RibbonTabEventArgs(this.ribbon.SelectedTab));
		}
	}
}
