/*
 * Checks the Infragistics toolbars manager as the controls library uses it: tools and toolbars
 * addressed by key, shared properties against per-instance properties, events raised from the
 * ToolStrip it shows, key tips, ribbon selection and navigation, and layout persistence. Most
 * tests build a form and a manager through Manager, which adds root tools first and then instances
 * of them by key. Two tests instead follow designer order inside BeginInit/EndInit, where
 * instances come before their roots. Several tests reach internal members by reflection, including
 * the key-tip manager, the merge-order comparers, the quick customize tool and ribbon focus, so
 * they depend on those internal names. The customize-dialog tests rely on DialogCloser to dismiss
 * the modal dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C1 of the controls library: the toolbars manager's tools, toolbars and ribbon by key, shared
	/// and instance properties, ToolClick from the shown toolbar, key tips, and the layout saved and
	/// loaded as XML and binary.
	/// </summary>
	public class ToolbarsTests
	{
		/// <summary>
		/// Root tools must go into manager.Tools before a toolbar or menu adds an instance by key;
		/// Open ends up with two instances, one on the Main toolbar and one in the Recent menu.
		/// </summary>
		private static UltraToolbarsManager Manager(Form form)
		{
			UltraToolbarsManager manager = new UltraToolbarsManager();
			manager.DockWithinContainer = form;
			ButtonTool open = new ButtonTool("Open");
			open.SharedProps.Caption = "Open";
			StateButtonTool bold = new StateButtonTool("Bold");
			bold.SharedProps.Caption = "Bold";
			PopupMenuTool recent = new PopupMenuTool("Recent");
			manager.Tools.AddRange(new ToolBase[] { open, bold, recent });
			recent.Tools.AddTool("Open");
			UltraToolbar toolbar = new UltraToolbar("Main");
			manager.Toolbars.Add(toolbar);
			foreach (string key in new[] { "Open", "Bold", "Recent" })
				toolbar.Tools.AddTool(key);
			return manager;
		}

		private static ToolStrip StripOf(Form form)
		{
			// Single() makes the helper fail unless exactly one ToolStrip exists across all dock
			// areas, which holds while the manager has the one toolbar.
			return form.Controls.OfType<UltraToolbarsDockArea>().SelectMany(a => a.Controls.OfType<ToolStrip>()).Single();
		}

		[Fact]
		public void Toolbar_ShowsItsToolsAndAClickRaisesToolClick()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				string clicked = null;
				// The handler records the key of the clicked tool, so each later assertion shows
				// which tool raised the event.
				manager.ToolClick += (s, e) => clicked = e.Tool.Key;
				ToolStrip strip = StripOf(form);
				Assert.Equal(new[] { "Open", "Bold", "Recent" }, strip.Items.Cast<ToolStripItem>().Select(i => i.Name));

				// Strip items are named after tool keys, which makes them reachable through the
				// Items indexer.
				strip.Items["Open"].PerformClick();
				Assert.Equal("Open", clicked);

				// A state button toggles on click, the manager's tool with it.
				strip.Items["Bold"].PerformClick();
				Assert.Equal("Bold", clicked);
				Assert.True(((StateButtonTool)manager.Tools["Bold"]).Checked);

				// Opening a popup menu raises BeforeToolDropdown; its drop-down shows the tools as the handler left them.
				manager.BeforeToolDropdown += (s, e) =>
				{
					PopupMenuTool popup = (PopupMenuTool)e.Tool;
					popup.Tools.Clear();
					popup.Tools.AddTool("Bold");
				};
				ToolStripDropDownButton recent = (ToolStripDropDownButton)StripOf(form).Items["Recent"];
				// ShowDropDown raises BeforeToolDropdown first, so the items are built from the
				// tools the handler left, only Bold.
				recent.ShowDropDown();
				Assert.Equal(new[] { "Bold" }, recent.DropDownItems.Cast<ToolStripItem>().Select(i => i.Name));
				recent.DropDownItems[0].PerformClick();
				Assert.Equal("Bold", clicked);
				// The menu instance shares its state with the root, so this second click toggles
				// Bold back to unchecked.
				Assert.False(((StateButtonTool)manager.Tools["Bold"]).Checked);
			}
		}

		[Fact]
		public void CustomizeDialog_OpensUnlessCanceledAndReportsItsClose()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			using (DialogCloser closer = new DialogCloser())
			{
				// While cancel is true, BeforeDisplayCustomizeDialog cancels the dialog, so no
				// dialog appears and no close is reported.
				bool cancel = true;
				int closedEvents = 0;
				manager.BeforeDisplayCustomizeDialog += (s, e) => e.Cancel = cancel;
				manager.AfterCustomizeDialogClosed += (s, e) => closedEvents++;
				manager.ShowCustomizeDialog();
				Assert.Equal(0, closedEvents);
				Assert.Empty(closer.Texts);

				// Not canceled: the modal dialog opens (the closer closes it) and its close is reported.
				cancel = false;
				manager.ShowCustomizeDialog();
				Assert.Equal(1, closedEvents);
				// A single captured text shows that exactly one modal dialog was opened.
				Assert.Single(closer.Texts);
			}
		}

		[Fact]
		public void Keys_AreUniqueAndRemovingARootToolRemovesItsInstances()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				// A duplicate tool key throws ArgumentException; for a duplicate toolbar key the
				// test accepts any exception, and the tool count stays at 3.
				Assert.Throws<ArgumentException>(() => manager.Tools.Add(new ButtonTool("Open")));
				Assert.ThrowsAny<Exception>(() => manager.Toolbars.Add(new UltraToolbar("Main")));
				Assert.Equal(3, manager.Tools.Count);
				Assert.True(manager.Tools.Exists("Bold"));
				Assert.Equal(1, manager.Tools.IndexOf("Bold"));

				// Removing a root tool also removes its instances, both from the Recent menu and
				// from the toolbar strip.
				manager.Tools.RemoveAt(manager.Tools.IndexOf("Open"));
				Assert.False(manager.Tools.Exists("Open"));
				Assert.Equal(0, ((PopupMenuTool)manager.Tools["Recent"]).Tools.Count);
				Assert.Equal(new[] { "Bold", "Recent" }, StripOf(form).Items.Cast<ToolStripItem>().Select(i => i.Name));
			}
		}

		[Fact]
		public void ToolInstancesAddedBeforeTheirRoots_LinkToTheRootsOnceTheManagerKnowsThem()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = new UltraToolbarsManager())
			{
				// The designer's order: instances into the toolbar, the toolbar into the manager,
				// then the root tools, all inside BeginInit/EndInit.
				((ISupportInitialize)manager).BeginInit();
				manager.DockWithinContainer = form;
				UltraToolbar toolbar = new UltraToolbar("Main");
				ButtonTool openInstance = new ButtonTool("Open");
				PopupMenuTool recentInstance = new PopupMenuTool("Recent");
				toolbar.Tools.AddRange(new ToolBase[] { openInstance, recentInstance });
				manager.Toolbars.AddRange(new UltraToolbar[] { toolbar });
				ButtonTool openRoot = new ButtonTool("Open");
				openRoot.SharedProps.Caption = "Open";
				PopupMenuTool recentRoot = new PopupMenuTool("Recent");
				ButtonTool fileInstance = new ButtonTool("File1");
				recentRoot.Tools.AddRange(new ToolBase[] { fileInstance });
				ButtonTool fileRoot = new ButtonTool("File1");
				fileRoot.SharedProps.Caption = "a.xml";
				// The roots arrive only after their instances; after EndInit the instances are
				// linked to these roots by key.
				manager.Tools.AddRange(new ToolBase[] { openRoot, recentRoot, fileRoot });
				// The designer code's own top dock area is the one the toolbar shows in.
				UltraToolbarsDockArea top = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = manager };
				form.Controls.Add(top);
				((ISupportInitialize)manager).EndInit();

				// The test expects four dock areas in total, the one added here among them.
				Assert.Equal(4, form.Controls.OfType<UltraToolbarsDockArea>().Count());
				ToolStrip strip = top.Controls.OfType<ToolStrip>().Single();
				Assert.Equal(new[] { "Open", "Recent" }, strip.Items.Cast<ToolStripItem>().Select(i => i.Name));
				Assert.Equal("Open", strip.Items["Open"].Text);

				Assert.Same(openRoot, openInstance.SharedProps.RootTool);
				Assert.Equal("a.xml", fileInstance.SharedProps.Caption);
				// The menu instance and its root share one Tools collection, so adding through the
				// instance grows the root's collection to 2.
				Assert.Same(recentRoot.Tools, recentInstance.Tools);
				recentInstance.Tools.AddTool("Open");
				Assert.Equal(2, recentRoot.Tools.Count);
				openRoot.SharedProps.Enabled = false;
				Assert.False(openInstance.EnabledResolved);
			}
		}

		[Fact]
		public void InstanceProps_WinOverSharedProps_AndSharedPropsReachEveryInstance()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				ToolBase onToolbar = manager.Toolbars["Main"].Tools["Open"];
				ToolBase onMenu = ((PopupMenuTool)manager.Tools["Recent"]).Tools["Open"];
				// All instances of a tool share the root's SharedProps object, so one change
				// reaches both the menu and the strip.
				Assert.Same(manager.Tools["Open"].SharedProps, onToolbar.SharedProps);
				manager.Tools["Open"].SharedProps.Caption = "Open...";
				Assert.Equal("Open...", onMenu.CaptionResolved);
				Assert.Equal("Open...", StripOf(form).Items["Open"].Text);

				manager.Tools["Open"].SharedProps.Enabled = false;
				Assert.False(onToolbar.EnabledResolved);
				Assert.False(onMenu.EnabledResolved);
				Assert.False(StripOf(form).Items["Open"].Enabled);

				// InstanceProps act on one instance only: hiding the toolbar instance leaves the
				// menu instance visible.
				onToolbar.InstanceProps.Visible = DefaultableBoolean.False;
				Assert.False(onToolbar.VisibleResolved);
				Assert.True(onMenu.VisibleResolved);
			}
		}

		[Fact]
		public void InstancePropsOfAToolbarsTool_ReachTheShownStrip()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = new UltraToolbarsManager())
			{
				// As designer code builds it: instances into the toolbar, then the roots, then the dock area.
				((ISupportInitialize)manager).BeginInit();
				manager.DockWithinContainer = form;
				UltraToolbar toolbar = new UltraToolbar("Main");
				ButtonTool openInstance = new ButtonTool("Open");
				toolbar.Tools.AddRange(new ToolBase[] { openInstance, new ButtonTool("Save") });
				manager.Toolbars.AddRange(new UltraToolbar[] { toolbar });
				ButtonTool openRoot = new ButtonTool("Open");
				openRoot.SharedProps.Caption = "Open";
				manager.Tools.AddRange(new ToolBase[] { openRoot, new ButtonTool("Save") });
				UltraToolbarsDockArea top = new UltraToolbarsDockArea { DockedPosition = DockedPosition.Top, ToolbarsManager = manager };
				form.Controls.Add(top);
				((ISupportInitialize)manager).EndInit();

				// An instance caption set after EndInit updates the ToolStrip that is already
				// shown, and hiding the instance removes its item.
				openInstance.InstanceProps.Caption = "Go!";
				Assert.Equal("Go!", top.Controls.OfType<ToolStrip>().Single().Items["Open"].Text);
				openInstance.InstanceProps.Visible = DefaultableBoolean.False;
				Assert.Equal(new[] { "Save" }, top.Controls.OfType<ToolStrip>().Single().Items.Cast<ToolStripItem>().Select(i => i.Name));
			}
		}

		[Fact]
		public void KeyTips_AreGeneratedFromCaptionsAndValidated()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				manager.Ribbon.Visible = true;
				manager.Ribbon.Tabs.Add("Home").Caption = "Home";
				manager.Ribbon.Tabs.Add("Help").Caption = "Help";
				// Reflection into the internal key-tip manager: ShowKeyTips generates the tips,
				// and the tab tips are then picked out by provider type.
				object keyTipManager = typeof(Ribbon).GetProperty("KeyTipManager", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(manager.Ribbon);
				keyTipManager.GetType().GetMethod("ShowKeyTips", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(keyTipManager, null);
				IEnumerable keyTips = (IEnumerable)keyTipManager.GetType().GetProperty("KeyTips", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyTipManager);
				string tabTips = string.Join(",", keyTips.Cast<object>()
					.Where(k => k.GetType().GetProperty("Provider").GetValue(k) is RibbonTab)
					.Select(k => (string)k.GetType().GetProperty("Value").GetValue(k)));
				// The first letters clash: the second tab takes the next letter of its caption.
				Assert.Equal("H,E", tabTips);

				SharedProps props = manager.Tools["Open"].SharedProps;
				// A key tip is stored in upper case, an empty string clears it to null, and longer
				// values such as OPEN or values with a space are rejected.
				props.KeyTip = "o";
				Assert.Equal("O", props.KeyTip);
				props.KeyTip = "";
				Assert.Null(props.KeyTip);
				Assert.Throws<ArgumentException>(() => props.KeyTip = "OPEN");
				Assert.Throws<ArgumentException>(() => props.KeyTip = "O P");
			}
		}

		[Fact]
		public void SelectingARibbonTab_RaisesBeforeAndAfterRibbonTabSelected()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				manager.Ribbon.Visible = true;
				RibbonTab home = manager.Ribbon.Tabs.Add("Home");
				RibbonTab help = manager.Ribbon.Tabs.Add("Help");
				// Home is selected before the handlers are attached, so only the change to Help is
				// recorded.
				manager.Ribbon.SelectedTab = home;

				List<string> raised = new List<string>();
				bool cancel = true;
				manager.BeforeRibbonTabSelected += (s, e) => { raised.Add("before " + e.Tab.Key); e.Cancel = cancel; };
				manager.AfterRibbonTabSelected += (s, e) => raised.Add("after " + e.Tab.Key);

				// With a ribbon, Office 2007 resolution ignores the cancel (Ribbon.TabManagement.cs, OnSelectedTabItemChanging).
				manager.Ribbon.SelectedTab = help;
				Assert.Same(help, manager.Ribbon.SelectedTab);
				Assert.Equal(new[] { "before Help", "after Help" }, raised);
			}
		}

		[Fact]
		public void Layout_RoundTripsThroughXmlAndBinary()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				// Non-default settings are made here so that the assertions can tell a loaded
				// value from a default.
				manager.Tools["Open"].SharedProps.Enabled = false;
				manager.OptionSets.Add(new OptionSet("View"));
				manager.ToolbarSettings.AllowHiding = DefaultableBoolean.False;
				RibbonTab home = manager.Ribbon.Tabs.Add("Home");
				home.Groups.Add("File").Tools.AddTool("Bold");
				foreach (bool xml in new[] { true, false })
				{
					using (MemoryStream stream = new MemoryStream())
					using (UltraToolbarsManager loaded = new UltraToolbarsManager())
					{
						if (xml) manager.SaveAsXml(stream); else manager.SaveAsBinary(stream);
						// The stream is rewound because saving leaves its position at the end.
						stream.Position = 0;
						if (xml) loaded.LoadFromXml(stream); else loaded.LoadFromBinary(stream);

						Assert.Equal(new[] { "Open", "Bold", "Recent" }, loaded.Tools.Cast<ToolBase>().Select(t => t.Key));
						Assert.IsType<StateButtonTool>(loaded.Tools["Bold"]);
						Assert.False(loaded.Tools["Open"].SharedProps.Enabled);
						Assert.Equal(new[] { "Open", "Bold", "Recent" }, loaded.Toolbars["Main"].Tools.Cast<ToolBase>().Select(t => t.Key));
						Assert.Equal("Bold", loaded.Ribbon.Tabs["Home"].Groups["File"].Tools[0].Key);
						Assert.True(loaded.OptionSets.Exists("View"));
						Assert.Equal(DefaultableBoolean.False, loaded.ToolbarSettings.AllowHiding);
					}
				}
			}
		}

		[Fact]
		public void ComponentSettings_BringTheSavedLayoutBack()
		{
			// A unique settings key keeps this save from colliding with settings from other runs.
			string key = "ToolbarsTests." + Guid.NewGuid().ToString("N");
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			using (UltraToolbarsManager loaded = new UltraToolbarsManager())
			{
				manager.SettingsKey = key;
				manager.Tools["Open"].SharedProps.Caption = "Open file";
				manager.SaveComponentSettings();

				loaded.SettingsKey = key;
				loaded.LoadComponentSettings();
				Assert.Equal("Open file", loaded.Tools["Open"].SharedProps.Caption);
				Assert.True(loaded.Toolbars.Exists("Main"));
			}
		}

		[Fact]
		public void MergeOrderComparers_SortTabsAndGroupsByMergeOrder()
		{
			using (UltraToolbarsManager manager = new UltraToolbarsManager())
			{
				RibbonTab first = manager.Ribbon.Tabs.Add("A");
				RibbonTab second = manager.Ribbon.Tabs.Add("B");
				first.MergeOrder = 5;
				second.MergeOrder = 1;
				// The merge-order comparer is a private nested type, so it is created by
				// reflection; merge order 5 against 1 must compare as greater.
				IComparer tabs = (IComparer)Activator.CreateInstance(typeof(Ribbon).GetNestedType("RibbonTabMergeOrderComparer", BindingFlags.NonPublic));
				Assert.True(tabs.Compare(first, second) > 0);
				Assert.Equal(0, tabs.Compare(first, first));

				RibbonGroup g1 = first.Groups.Add("G1");
				RibbonGroup g2 = first.Groups.Add("G2");
				g1.MergeOrder = 2;
				g2.MergeOrder = 3;
				IComparer groups = (IComparer)Activator.CreateInstance(typeof(RibbonTab).GetNestedType("RibbonGroupMergeOrderComparer", BindingFlags.NonPublic));
				// Group merge order 2 against 3 compares as less.
				Assert.True(groups.Compare(g1, g2) < 0);
			}
		}

		[Fact]
		public void QatQuickCustomizeTool_WithNoToolsBumped_HasNoKeyTipsAndDoesNotThrow()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				manager.Ribbon.Visible = true;
				// With only Open on the quick access toolbar, no tool moves into the quick
				// customize tool, and its key-tip provider list is empty.
				manager.Ribbon.QuickAccessToolbar.Tools.AddTool("Open");
				IKeyTipContainer customize = (IKeyTipContainer)typeof(UltraToolbarBase)
					.GetProperty("QuickCustomizeTool", BindingFlags.Instance | BindingFlags.NonPublic)
					.GetValue(manager.Ribbon.QuickAccessToolbar);
				Assert.Empty(customize.GetKeyTipProviders());
			}
		}

		[Fact]
		public void DownFromARibbonTab_GoesToTheQuickAccessToolbarOnlyWhenItShowsBelow()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			{
				Ribbon ribbon = manager.Ribbon;
				ribbon.Visible = true;
				RibbonTab home = ribbon.Tabs.Add("Home");
				ribbon.QuickAccessToolbar.Tools.AddTool("Open");
				ribbon.QuickAccessToolbar.Location = QuickAccessToolbarLocation.BelowRibbon;
				const BindingFlags internals = BindingFlags.Instance | BindingFlags.NonPublic;
				Type itemType = typeof(Ribbon).Assembly.GetType("Infragistics.Win.UltraWinToolbars.RibbonItem");
				// Each call focuses an internal RibbonItem for the Home tab, presses Down and
				// returns the Context of the item that then has focus.
				Func<object> downFromHome = () =>
				{
					object tabItem = Activator.CreateInstance(itemType, internals, null,
						new object[] { Enum.Parse(typeof(Ribbon).Assembly.GetType("Infragistics.Win.UltraWinToolbars.RibbonItemType"), "TabItem"), home }, null);
					typeof(Ribbon).GetMethod("SetItemWithFocus", internals).Invoke(ribbon, new[] { tabItem });
					typeof(Ribbon).GetMethod("ProcessNavigationKey", internals).Invoke(ribbon, new object[] { Keys.Down });
					return itemType.GetProperty("Context", internals).GetValue(typeof(Ribbon).GetProperty("ItemWithFocus", internals).GetValue(ribbon));
				};

				// With the quick access toolbar below the ribbon, Down lands on its first tool,
				// Open.
				Assert.Equal("Open", ((ToolBase)downFromHome()).Key);

				// A hidden quick access toolbar takes no focus: it stays on the tab.
				ribbon.QuickAccessToolbar.Visible = false;
				Assert.Same(home, downFromHome());
			}
		}

		[Fact]
		public void CustomizeDialog_AlwaysShowFullMenusCheckedThenUnchecked_LeavesMenusNotExpanded()
		{
			using (Form form = new Form())
			using (UltraToolbarsManager manager = Manager(form))
			using (DialogCloser closer = new DialogCloser())
			{
				// DialogCloser runs this before it closes the dialog: the box is checked and then
				// unchecked again.
				closer.BeforeClose = dialog =>
				{
					CheckBox alwaysShowFullMenus = (CheckBox)dialog.Controls.Find("chAlwaysShowFullMenus", true).Single();
					alwaysShowFullMenus.Checked = true;
					alwaysShowFullMenus.Checked = false;
				};
				manager.ShowCustomizeDialog();

				// After the dialog closes, the property is expected to be False rather than
				// Default, and it resolves to false.
				Assert.Equal(DefaultableBoolean.False, manager.AlwaysShowMenusExpanded);
				Assert.False(manager.AlwaysShowMenusExpandedResolved);
			}
		}
	}
}
