// Stand-in for the absent part of the controls library: the tab control.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// A tab control shown with a plain WinForms TabControl: each <see cref="UltraTab"/> is a tab
	/// page that holds its <see cref="UltraTab.TabPage"/>. Selecting a tab (by code or by the
	/// user) raises <see cref="SelectedTabChanged"/>. The appearance and style settings are kept;
	/// drawing is plain.
	/// </summary>
	public class UltraTabControl : Control, ISupportInitialize
	{
		private readonly TabControl tabControl = new TabControl();
		private Infragistics.Win.UltraWinTabs.TabOrientation tabOrientation = Infragistics.Win.UltraWinTabs.TabOrientation.TopLeft;
		private readonly UltraTabsCollection tabs;
		private UltraTab selectedTab;
		private UltraTabSharedControlsPage sharedControlsPage;
		private bool syncing;

		/// <summary>Raised after the selected tab changed.</summary>
		public event SelectedTabChangedEventHandler SelectedTabChanged;

		public UltraTabControl()
		{
			this.tabs = new UltraTabsCollection(this);
			this.tabControl.Dock = DockStyle.Fill;
			this.tabControl.SelectedIndexChanged += this.OnHostSelectedIndexChanged;
			this.Controls.Add(this.tabControl);
		}

		public UltraTabsCollection Tabs
		{
			get { return this.tabs; }
		}

		/// <summary>The selected tab (null when there is none); setting it shows the tab's page.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTab SelectedTab
		{
			get { return this.selectedTab; }
			set
			{
				if (value != null && value.TabControl != this)
					throw new ArgumentException("The tab is not a tab of this control.", "value");
				this.Select(value);
			}
		}

		public AppearanceBase Appearance { get; set; }

		public AppearanceBase ClientAreaAppearance { get; set; }

		public AppearanceBase HotTrackAppearance { get; set; }

		public AppearanceBase SelectedTabAppearance { get; set; }

		public AppearanceBase TabHeaderAreaAppearance { get; set; }

		/// <summary>The page of controls that every tab shows (kept hidden by the stand-in).</summary>
		public UltraTabSharedControlsPage SharedControlsPage
		{
			get { return this.sharedControlsPage; }
			set
			{
				this.sharedControlsPage = value;
				if (value != null)
					value.Visible = false;
			}
		}

		public UltraTabControlStyle Style { get; set; }

		/// <summary>The side that shows the tabs (the host tab control's alignment follows it).</summary>
		public Infragistics.Win.UltraWinTabs.TabOrientation TabOrientation
		{
			get { return this.tabOrientation; }
			set
			{
				this.tabOrientation = value;
				switch (value)
				{
					case Infragistics.Win.UltraWinTabs.TabOrientation.BottomLeft:
					case Infragistics.Win.UltraWinTabs.TabOrientation.BottomRight:
						this.tabControl.Alignment = TabAlignment.Bottom;
						break;
					case Infragistics.Win.UltraWinTabs.TabOrientation.LeftTop:
					case Infragistics.Win.UltraWinTabs.TabOrientation.LeftBottom:
						this.tabControl.Alignment = TabAlignment.Left;
						break;
					case Infragistics.Win.UltraWinTabs.TabOrientation.RightTop:
					case Infragistics.Win.UltraWinTabs.TabOrientation.RightBottom:
						this.tabControl.Alignment = TabAlignment.Right;
						break;
					default:
						this.tabControl.Alignment = TabAlignment.Top;
						break;
				}
			}
		}

		/// <summary>The look of the tabs in the state-buttons style (kept; the host tabs look the same).</summary>
		public UIElementButtonStyle TabButtonStyle { get; set; }

		public DefaultableBoolean UseFlatMode { get; set; }

		public DefaultableBoolean UseHotTracking { get; set; }

		public DefaultableBoolean UseOsThemes { get; set; }

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		internal void OnTabAdded(UltraTab tab)
		{
			this.syncing = true;
			this.tabControl.TabPages.Add(tab.HostPage);
			this.syncing = false;
			if (this.selectedTab == null)
				this.Select(tab);
		}

		internal void OnTabRemoved(UltraTab tab)
		{
			this.syncing = true;
			this.tabControl.TabPages.Remove(tab.HostPage);
			this.syncing = false;
			if (this.selectedTab == tab)
				this.Select(this.tabs.Count > 0 ? this.tabs[0] : null);
		}

		private void Select(UltraTab tab)
		{
			if (tab != null)
			{
				this.syncing = true;
				this.tabControl.SelectedTab = tab.HostPage;
				this.syncing = false;
			}
			if (this.selectedTab == tab)
				return;
			UltraTab previous = this.selectedTab;
			this.selectedTab = tab;
			SelectedTabChangedEventHandler handler = this.SelectedTabChanged;
			if (handler != null)
				handler(this, new SelectedTabChangedEventArgs(previous, tab));
		}

		private void OnHostSelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.syncing)
				return;
			int index = this.tabControl.SelectedIndex;
			foreach (UltraTab tab in this.tabs)
			{
				if (index >= 0 && tab.HostPage == this.tabControl.TabPages[index])
				{
					this.Select(tab);
					return;
				}
			}
		}
	}
}
