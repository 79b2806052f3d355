// Stand-in for the absent part of the controls library: one tab of a tab control.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>
	/// One tab of an <see cref="UltraTabControl"/>: its key, caption and page. The tab control shows
	/// it as a plain WinForms tab page that holds the <see cref="TabPage"/>.
	/// </summary>
	public class UltraTab
	{
		private string key = string.Empty;
		private string text = string.Empty;
		private UltraTabPageControl tabPage;
		private UltraTabControl tabControl;
		internal readonly TabPage HostPage = new TabPage();

		/// <summary>Makes a tab with a page of its own.</summary>
		public UltraTab() : this(false)
		{
		}

		/// <summary>Makes a tab; without a page when <paramref name="doNotCreateTabPage"/> is set (the page is assigned later).</summary>
		public UltraTab(bool doNotCreateTabPage)
		{
			if (!doNotCreateTabPage)
				this.TabPage = new UltraTabPageControl();
		}

		/// <summary>The key that finds the tab in its collection ("" when none).</summary>
		public string Key
		{
			get { return this.key; }
			set { this.key = value ?? string.Empty; }
		}

		/// <summary>The caption of the tab.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				this.text = value ?? string.Empty;
				this.HostPage.Text = this.text;
			}
		}

		/// <summary>The place of the tab in its tab control's tabs (-1 when it is in none).</summary>
		public int Index
		{
			get
			{
				if (this.tabControl == null)
					return -1;
				UltraTabsCollection tabs = this.tabControl.Tabs;
				for (int i = 0; i < tabs.Count; i++)
				{
					if (tabs[i] == this)
						return i;
				}
				return -1;
			}
		}

		/// <summary>The accessible object of the tab (that of the plain tab page that shows it).</summary>
		public AccessibleObject AccessibilityObject
		{
			get { return this.HostPage.AccessibilityObject; }
		}

		/// <summary>Any object the application keeps with the tab.</summary>
		public object Tag { get; set; }

		/// <summary>The page whose controls the tab shows.</summary>
		public UltraTabPageControl TabPage
		{
			get { return this.tabPage; }
			set
			{
				if (this.tabPage == value)
					return;
				if (this.tabPage != null)
				{
					this.tabPage.Tab = null;
					this.HostPage.Controls.Remove(this.tabPage);
				}
				this.tabPage = value;
				if (this.tabPage != null)
				{
					this.tabPage.Tab = this;
					this.tabPage.Dock = DockStyle.Fill;
					this.HostPage.Controls.Add(this.tabPage);
				}
			}
		}

		/// <summary>The tab control that holds the tab (null when none).</summary>
		public UltraTabControl TabControl
		{
			get { return this.tabControl; }
			internal set { this.tabControl = value; }
		}

		public override string ToString()
		{
			return this.text;
		}
	}
}
