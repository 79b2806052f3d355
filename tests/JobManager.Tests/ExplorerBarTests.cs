/*
 * Exercises an explorer bar control through tests that each start from the same two-group,
 * four-item bar made by JobsBar. Some tests use the bar detached; others dock it in a shown form
 * through ShownJobsBar or ShownStateButtons. Some tests drive the bar through its public API and
 * PerformKeyAction. Others feed synthetic mouse messages to the protected WndProc through Click,
 * so hit testing on the laid-out UI elements decides the outcome. Event handlers append to lists
 * that are compared with expected sequences, and cancellable events are vetoed selectively to show
 * which changes are undone.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C2 of the controls library: an explorer bar's groups and items by key and index, the
	/// active item moved by key actions across groups and the states that gate the actions,
	/// expansion, checked state buttons, settings resolution, the navigation pane, renaming, mouse
	/// clicks on items and headers, the layout after a style change at run time, and the layout
	/// saved and loaded again.
	/// </summary>
	public class ExplorerBarTests
	{
		/// <summary>Jobs (Export, Import) and Logs (Today, Older), animation off.</summary>
		private static UltraExplorerBar JobsBar()
		{
			UltraExplorerBar bar = new UltraExplorerBar { AnimationEnabled = false };
			// Keys are lower case while texts are capitalized; every lookup below goes by key, and
			// key comparison is expected to ignore case.
			UltraExplorerBarGroup jobs = bar.Groups.Add("jobs", "Jobs");
			jobs.Items.Add("export", "Export");
			jobs.Items.Add("import", "Import");
			UltraExplorerBarGroup logs = bar.Groups.Add("logs", "Logs");
			logs.Items.Add("today", "Today");
			logs.Items.Add("older", "Older");
			return bar;
		}

		/// <summary>
		/// Gives the active item's key if there is one, else the active group's key, else null, so
		/// a single string shows whether focus sits on an item or on a group header, e.g. "logs"
		/// after stepping back from "today".
		/// </summary>
		private static string Active(UltraExplorerBar bar)
		{
			return bar.ActiveItem != null ? bar.ActiveItem.Key : bar.ActiveGroup != null ? bar.ActiveGroup.Key : null;
		}

		/// <summary>JobsBar filling a shown form (which disposes it).</summary>
		private static UltraExplorerBar ShownJobsBar(Form form)
		{
			UltraExplorerBar bar = JobsBar();
			bar.Dock = DockStyle.Fill;
			// Docking makes the item rectangles that Click aims at depend on the ClientSize each
			// test gives the form.
			form.Controls.Add(bar);
			// Showing the form creates the handle and lays the bar out, so UIElement rectangles
			// exist before any click is simulated.
			form.Show();
			return bar;
		}

		/// <summary>ShownJobsBar of state buttons.</summary>
		private static UltraExplorerBar ShownStateButtons(Form form)
		{
			UltraExplorerBar bar = ShownJobsBar(form);
			// Set on the bar-level ItemSettings, so every item resolves to a state button unless
			// its group or its own settings say otherwise.
			bar.ItemSettings.Style = ItemStyle.StateButton;
			return bar;
		}

		[Fact]
		public void StateButtonClicks_ResetCheckStyleIsTheStylesDefault()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			{
				UltraExplorerBar bar = ShownStateButtons(form);
				// The assertion expects the default check style to allow one checked button across
				// the whole bar: clicking export, import and then today leaves only today checked,
				// though today is in another group.
				bar.ResetStateButtonCheckStyle();
				UltraExplorerBarItem[] items = { bar.Groups["jobs"].Items["export"], bar.Groups["jobs"].Items["import"], bar.Groups["logs"].Items["today"] };
				foreach (UltraExplorerBarItem item in items)
					Click(bar, item.UIElement.Rect);
				Assert.Equal(new[] { "today" }, items.Where(i => i.Checked).Select(i => i.Key));
			}
		}

		[Fact]
		public void StateButtonClicks_UncheckACheckedOneUnlessAllowItemUncheckIsFalse()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			{
				UltraExplorerBar bar = ShownStateButtons(form);
				UltraExplorerBarItem import = bar.Groups["jobs"].Items["import"];
				// The first click checks import and the second unchecks it again.
				Click(bar, import.UIElement.Rect);
				Click(bar, import.UIElement.Rect);
				Assert.False(import.Checked, "a click unchecks it by default");
				// With uncheck disallowed, the next pair of clicks checks import and then leaves
				// it checked, so it ends checked.
				bar.GroupSettings.AllowItemUncheck = DefaultableBoolean.False;
				Click(bar, import.UIElement.Rect);
				Click(bar, import.UIElement.Rect);
				Assert.True(import.Checked);
			}
		}

		[Fact]
		public void ExplorerBar_ItemsWalkedByKeyActionsAndLayoutRoundTrip()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				List<string> activated = new List<string>();
				// Setting ActiveItem directly raises ActiveItemChanged too, which is why export
				// heads the recorded list.
				bar.ActiveItemChanged += (s, e) => activated.Add(e.Item.Key);
				Assert.Equal(2, bar.Groups.Count);
				Assert.Equal("Import", bar.Groups["jobs"].Items[1].Text);

				bar.ActiveItem = bar.Groups[0].Items["export"];
				// Three steps yield only two more activations, import and today, so one step stops
				// on the Logs group header, which raises no ActiveItemChanged.
				for (int i = 0; i < 3; i++)
					bar.PerformKeyAction(UltraExplorerBarAction.NextItemOrGroup, false, false);
				Assert.Equal(new[] { "export", "import", "today" }, activated);
				Assert.Equal("today", Active(bar));

				// Collapsed before saving so the round trip shows that expansion state is
				// persisted, not only keys and texts.
				bar.Groups["logs"].Expanded = false;
				using (MemoryStream stream = new MemoryStream())
				{
					bar.SaveAsBinary(stream);
					// Writing left the stream at its end; rewinding lets LoadFromBinary read from
					// the first byte.
					stream.Position = 0;
					using (UltraExplorerBar loaded = new UltraExplorerBar())
					{
						loaded.LoadFromBinary(stream);
						Assert.Equal(new[] { "jobs", "logs" }, loaded.Groups.Cast<UltraExplorerBarGroup>().Select(g => g.Key));
						Assert.Equal("Older", loaded.Groups["logs"].Items["older"].Text);
						Assert.False(loaded.Groups["logs"].Expanded);
					}
				}
			}
		}

		[Fact]
		public void KeyActions_OnlyInTheStatesTheyNeed()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				int clicks = 0;
				bar.ItemClick += (s, e) => clicks++;
				// A fresh bar has no active group or item, so these state bits are clear and the
				// three actions below do nothing: NextItem returns false, SelectItem raises no
				// ItemClick and ToggleGroup leaves Jobs expanded.
				Assert.Equal((UltraExplorerBarStates)0, bar.CurrentState & UltraExplorerBarStates.ActiveGroupOrItemExists);
				Assert.False(bar.PerformKeyAction(UltraExplorerBarAction.NextItem, false, false));
				bar.PerformKeyAction(UltraExplorerBarAction.SelectItem, false, false);
				bar.PerformKeyAction(UltraExplorerBarAction.ToggleGroup, false, false);
				Assert.Null(Active(bar));
				Assert.Equal(0, clicks);
				Assert.True(bar.Groups["jobs"].Expanded);

				bar.ActiveGroup = bar.Groups["jobs"];
				// Once a group is active, ToggleGroup acts on it and collapses Jobs.
				bar.PerformKeyAction(UltraExplorerBarAction.ToggleGroup, false, false);
				Assert.False(bar.Groups["jobs"].Expanded);

				bar.ActiveItem = bar.Groups["logs"].Items["today"];
				// SelectItem on an active item counts as a click and raises ItemClick once.
				bar.PerformKeyAction(UltraExplorerBarAction.SelectItem, false, false);
				Assert.Equal(1, clicks);
				Assert.False(bar.KeyActionMappings.IsKeyMapped(Keys.F2, (long)bar.CurrentState));
				// F2 becomes mapped for the same state only after items allow editing, so the
				// mapping depends on resolved settings as well as on CurrentState.
				bar.ItemSettings.AllowEdit = DefaultableBoolean.True;
				Assert.True(bar.KeyActionMappings.IsKeyMapped(Keys.F2, (long)bar.CurrentState));
				// No rename is in progress, so CancelRenaming is not allowed in the current state.
				Assert.False(bar.KeyActionMappings.IsActionAllowed(UltraExplorerBarAction.CancelRenaming, (long)bar.CurrentState));
			}
		}

		[Fact]
		public void Navigation_FirstLastNextAndPreviousItemsAndGroups()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				// FirstGroup activates the Jobs group itself, not its first item.
				bar.PerformKeyAction(UltraExplorerBarAction.FirstGroup, false, false);
				Assert.Equal("jobs", Active(bar));
				bar.PerformKeyAction(UltraExplorerBarAction.LastItemInLastGroup, false, false);
				Assert.Equal("older", Active(bar));
				// Nothing follows the last item of the last group, so the active item stays
				// "older".
				bar.PerformKeyAction(UltraExplorerBarAction.NextItemOrGroup, false, false);
				Assert.Equal("older", Active(bar));
				List<string> walked = new List<string>();
				// Three steps back from "older" visit today, then the Logs header, then import,
				// the last item of the group above.
				for (int i = 0; i < 3; i++)
				{
					bar.PerformKeyAction(UltraExplorerBarAction.PreviousItemOrGroup, false, false);
					walked.Add(Active(bar));
				}
				Assert.Equal(new[] { "today", "logs", "import" }, walked);

				// PreviousItem moves only between items: from import to export, then at the first
				// item it returns false and export stays active.
				bar.PerformKeyAction(UltraExplorerBarAction.PreviousItem, false, false);
				Assert.Equal("export", Active(bar));
				Assert.False(bar.PerformKeyAction(UltraExplorerBarAction.PreviousItem, false, false));
				Assert.Equal("export", Active(bar));
				// From export this jumps straight to today; Logs is the last group, so the same
				// action is then disallowed for the resulting state.
				bar.PerformKeyAction(UltraExplorerBarAction.FirstItemInNextGroup, false, false);
				Assert.Equal("today", Active(bar));
				Assert.False(bar.KeyActionMappings.IsActionAllowed(UltraExplorerBarAction.FirstItemInNextGroup, (long)bar.CurrentState));
			}
		}

		[Fact]
		public void Keys_DuplicatesRefusedWithinACollection()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				List<string> events = new List<string>();
				// Every offered group is logged, and only the one keyed "vetoed" is cancelled,
				// which makes Add return null for it.
				bar.GroupAdding += (s, e) => { events.Add("adding " + e.Group.Key); e.Cancel = e.Group.Key == "vetoed"; };
				bar.GroupAdded += (s, e) => events.Add("added " + e.Group.Key);
				bar.ItemRemoved += (s, e) => events.Add("removed " + e.Item.Key);

				// JOBS clashes with jobs; the events list later holds no "adding JOBS", so the
				// duplicate check runs before GroupAdding is raised.
				Assert.Throws<ArgumentException>(() => bar.Groups.Add("JOBS"));
				Assert.Throws<ArgumentException>(() => bar.Groups["jobs"].Items.Add("import"));
				// Changing a key to another item's key in a different case is refused as well.
				Assert.Throws<ArgumentException>(() => bar.Groups["jobs"].Items["export"].Key = "Import");
				// Uniqueness holds per collection, so export may appear again under Logs.
				Assert.Equal("export", bar.Groups["logs"].Items.Add("export").Key);
				Assert.Null(bar.Groups.Add("vetoed"));
				// Insert goes through GroupAdding and GroupAdded just as Add does.
				bar.Groups.Insert(0, new UltraExplorerBarGroup("first"));
				bar.Groups["logs"].Items.Remove(bar.Groups["logs"].Items["today"]);

				Assert.Equal(new[] { "first", "jobs", "logs" }, bar.Groups.Cast<UltraExplorerBarGroup>().Select(g => g.Key));
				Assert.False(bar.Groups["logs"].Items.Exists("today"));
				// "adding vetoed" has no matching "added"; removing today raises ItemRemoved; none
				// of the refused duplicates left an entry.
				Assert.Equal(new[] { "adding vetoed", "adding first", "added first", "removed today" }, events);
			}
		}

		[Fact]
		public void StateButtons_OneCheckedAsTheCheckStyleSays()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				UltraExplorerBarItem export = bar.Groups["jobs"].Items["export"];
				UltraExplorerBarItem today = bar.Groups["logs"].Items["today"];
				UltraExplorerBarItem older = bar.Groups["logs"].Items["older"];
				export.Checked = true;
				// Checked can be set while the item is still in its default style, which is not
				// StateButton.
				Assert.False(export.SettingsResolved.Style == ItemStyle.StateButton);

				bar.ItemSettings.Style = ItemStyle.StateButton;
				today.Checked = true;
				// Under the default check style, checking today in Logs unchecks export in Jobs,
				// so exclusivity spans the groups.
				Assert.False(export.Checked);
				bar.StateButtonCheckStyle = StateButtonCheckStyle.ExclusiveWithinGroup;
				export.Checked = true;
				older.Checked = true;
				// ExclusiveWithinGroup lets export and older stay checked together, while checking
				// older unchecks today in its own group.
				Assert.Equal(new[] { export, older }, new[] { export, today, older }.Where(i => i.Checked));

				bar.ItemCheckStateChanging += (s, e) => e.Cancel = e.Item == today;
				today.Checked = true;
				// The vetoed change leaves today unchecked.
				Assert.False(today.Checked);
				bar.ActiveItem = older;
				bar.PerformKeyAction(UltraExplorerBarAction.CheckCurrentItem, false, false);
				// older was already checked, so CheckCurrentItem leaves it checked instead of
				// toggling it off.
				Assert.True(older.Checked);

				// Settings resolve from the item, then its group, then the bar: Label on Jobs
				// beats the bar's StateButton for export, and export's own Separator beats Label,
				// while older in Logs keeps StateButton.
				bar.Groups["jobs"].ItemSettings.Style = ItemStyle.Label;
				Assert.Equal(ItemStyle.Label, export.SettingsResolved.Style);
				export.Settings.Style = ItemStyle.Separator;
				Assert.Equal(ItemStyle.Separator, export.SettingsResolved.Style);
				Assert.Equal(ItemStyle.StateButton, older.SettingsResolved.Style);
			}
		}

		[Fact]
		public void Expansion_CancelledByGroupCollapsing()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				List<string> events = new List<string>();
				// Only the Jobs collapse is cancelled, and GroupCollapsed follows only the
				// uncancelled one, giving two "collapsing" entries and one "collapsed".
				bar.GroupCollapsing += (s, e) => { events.Add("collapsing " + e.Group.Key); e.Cancel = e.Group.Key == "jobs"; };
				bar.GroupCollapsed += (s, e) => events.Add("collapsed " + e.Group.Key);
				bar.Groups["jobs"].Expanded = false;
				bar.Groups["logs"].Expanded = false;
				Assert.True(bar.Groups["jobs"].Expanded);
				Assert.False(bar.Groups["logs"].Expanded);
				Assert.Equal(new[] { "collapsing jobs", "collapsing logs", "collapsed logs" }, events);
			}
		}

		[Fact]
		public void NavigationPane_CollapsesBelowTheThresholdAndExpandsAgain()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(400, 300) })
			using (UltraExplorerBar bar = JobsBar())
			{
				bar.Style = UltraExplorerBarStyle.OutlookNavigationPane;
				bar.NavigationPaneExpansionMode = NavigationPaneExpansionMode.OnButtonClick;
				// With OnButtonClick and a 100 pixel threshold, narrowing the bar below 100
				// collapses the pane.
				bar.NavigationPaneExpansionThreshold = 100;
				bar.Bounds = new System.Drawing.Rectangle(0, 0, 200, 300);
				form.Controls.Add(bar);
				form.Show();
				List<string> events = new List<string>();
				bar.NavigationPaneCollapsed += (s, e) => events.Add("collapsed");
				// The veto depends on the log's length: the first request arrives as entry two and
				// is cancelled; the second arrives as entry three and goes through.
				bar.NavigationPaneExpanding += (s, e) => { events.Add("expanding"); e.Cancel = events.Count < 3; };
				bar.NavigationPaneExpanded += (s, e) => events.Add("expanded");

				// 60 is below the threshold, so the pane collapses, snaps to
				// NavigationPaneCollapsedWidth and logs "collapsed".
				bar.Width = 60;
				Assert.Equal(NavigationPaneExpandedState.Collapsed, bar.NavigationPaneExpandedState);
				Assert.Equal(bar.NavigationPaneCollapsedWidth, bar.Width);
				bar.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
				Assert.Equal(NavigationPaneExpandedState.Collapsed, bar.NavigationPaneExpandedState);
				bar.NavigationPaneExpandedState = NavigationPaneExpandedState.Expanded;
				Assert.Equal(NavigationPaneExpandedState.Expanded, bar.NavigationPaneExpandedState);
				// Expanding restores a width of at least the threshold.
				Assert.True(bar.Width >= 100);
				Assert.Equal(new[] { "collapsed", "expanding", "expanding", "expanded" }, events);

				// With one header allowed, the first overflow button belongs to Logs, the group
				// that no longer gets a header.
				bar.NavigationMaxGroupHeaders = 1;
				NavigationOverflowButtonUIElement overflow = bar.NavigationOverflowButtonAreaUIElement.GetDescendant(typeof(NavigationOverflowButtonUIElement)) as NavigationOverflowButtonUIElement;
				Assert.Equal("logs", overflow.Group.Key);
			}
		}

		/// <summary>A left click at the middle of the rectangle, as the window messages of a real click reach the control.</summary>
		internal static void Click(Control control, System.Drawing.Rectangle rect)
		{
			// WndProc is protected, so reflection reaches it and each message is handled
			// synchronously, without going through the queue.
			MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
			// The centre goes into lParam as y in the high word and x in the low word: a rectangle
			// at (10, 20) sized 100 by 40 gives x 60, y 40, so 40 << 16 | 60.
			IntPtr point = (IntPtr)(((rect.Y + rect.Height / 2) << 16) | (rect.X + rect.Width / 2));
			// wParam 1 marks the left button as held during the down message; the up message
			// carries none.
			wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x201, (IntPtr)1, point) }); // WM_LBUTTONDOWN
			wndProc.Invoke(control, new object[] { Message.Create(control.Handle, 0x202, IntPtr.Zero, point) }); // WM_LBUTTONUP
		}

		[Fact]
		public void MouseClicks_RaiseItemClickCheckAStateButtonAndToggleAGroup()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			{
				UltraExplorerBar bar = ShownStateButtons(form);
				List<string> clicks = new List<string>();
				bar.ItemClick += (s, e) => clicks.Add(e.Item.Key);
				UltraExplorerBarItem import = bar.Groups["jobs"].Items["import"];
				Click(bar, import.UIElement.Rect);
				Assert.Equal(new[] { "import" }, clicks);
				Assert.True(import.Checked);
				// A click on the header element, found inside the Logs group's element, toggles
				// that group and collapses it.
				Click(bar, bar.Groups["logs"].UIElement.GetDescendant(typeof(UltraExplorerBarGroupHeaderUIElement)).Rect);
				Assert.False(bar.Groups["logs"].Expanded);
			}
		}

		[Fact]
		public void NavigationPane_HeadersUpToTheLimitAndTheSelectedGroupsItems()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 450) })
			using (UltraExplorerBar bar = JobsBar())
			{
				bar.Groups.Add("files", "Files").Items.Add("inbox", "Inbox");
				// Two more groups make four headers in all.
				bar.Groups.Add("users", "Users").Items.Add("admin", "Admin");
				bar.Style = UltraExplorerBarStyle.OutlookNavigationPane;
				bar.Bounds = new System.Drawing.Rectangle(0, 0, 200, 400);
				form.Controls.Add(bar);
				form.Show();
				UIElement headerArea = bar.UIElement.GetDescendant(typeof(NavigationGroupHeaderAreaUIElement));
				// Called before ChildElements is read, so the count reflects the current layout.
				headerArea.VerifyChildElements();
				Assert.Equal(4, headerArea.ChildElements.Count);

				bar.NavigationMaxGroupHeaders = 2;
				// The header area is looked up afresh after the limit changes, and now only Jobs
				// and Logs have headers.
				headerArea = bar.UIElement.GetDescendant(typeof(NavigationGroupHeaderAreaUIElement));
				headerArea.VerifyChildElements();
				Assert.Equal(new[] { "jobs", "logs" }, headerArea.ChildElements.Cast<GroupUIElement>().Select(g => g.Group.Key));
				// Files is reached through an overflow button, found by passing the group as
				// context.
				Assert.NotNull(bar.NavigationOverflowButtonAreaUIElement.GetDescendant(typeof(NavigationOverflowButtonUIElement), bar.Groups["files"]));
				// Selecting Files gives inbox a UI element, while export in the unselected Jobs
				// has none.
				bar.SelectedGroup = bar.Groups["files"];
				Assert.NotNull(bar.Groups["files"].Items["inbox"].UIElement);
				Assert.Null(bar.Groups["jobs"].Items["export"].UIElement);
			}
		}

		[Fact]
		public void Rename_GroupTextTakenFromTheEditor()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			{
				UltraExplorerBar bar = ShownJobsBar(form);
				UltraExplorerBarGroup jobs = bar.Groups["jobs"];
				string exited = null;
				bar.GroupExitedEditMode += (s, e) => exited = e.Group.Text;
				// Rename on a group that disallows editing does nothing, not even activating the
				// group.
				jobs.Rename();
				Assert.Null(bar.ActiveGroup);

				jobs.Settings.AllowEdit = DefaultableBoolean.True;
				// With editing allowed, Rename puts exactly one TextBox on the bar.
				jobs.Rename();
				TextBox box = bar.Controls.OfType<TextBox>().Single();
				box.Text = "Jobs today";
				// Leaving the editor through a key action commits the box's text to the group,
				// raises GroupExitedEditMode with the new text and removes the box.
				bar.PerformKeyAction(UltraExplorerBarAction.NextItemOrGroup, false, false);
				Assert.Equal("Jobs today", jobs.Text);
				Assert.Equal("Jobs today", exited);
				Assert.Empty(bar.Controls.OfType<TextBox>());
			}
		}

		[Fact]
		public void Layout_XmlRoundTripKeepsSettingsAndCheckedItems()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				// One group setting, one bar-level setting, one checked state and one item
				// property, so that each kind is seen to survive the XML round trip.
				bar.Groups["logs"].Settings.Style = GroupStyle.LargeImages;
				bar.ItemSettings.Style = ItemStyle.StateButton;
				bar.Groups["logs"].Items["older"].Checked = true;
				bar.Groups["jobs"].Items["import"].ToolTipText = "Reads the results";
				using (MemoryStream stream = new MemoryStream())
				using (UltraExplorerBar loaded = new UltraExplorerBar())
				{
					bar.SaveAsXml(stream);
					stream.Position = 0;
					loaded.LoadFromXml(stream);
					Assert.Equal(GroupStyle.LargeImages, loaded.Groups["logs"].SettingsResolved.Style);
					// export has no style of its own, so StateButton here must come from the
					// reloaded bar-level ItemSettings.
					Assert.Equal(ItemStyle.StateButton, loaded.Groups["jobs"].Items["export"].SettingsResolved.Style);
					Assert.True(loaded.Groups["logs"].Items["older"].Checked);
					Assert.Equal("Reads the results", loaded.Groups["jobs"].Items["import"].ToolTipText);
					// Loaded items point back to the bar that loaded them, not to the one that
					// saved them.
					Assert.Same(loaded, loaded.Groups["logs"].Items["older"].ExplorerBar);
				}
			}
		}

		[Fact]
		public void RightClick_RaisesContextMenuInitializingAndTheItemMenusRemoveItemRemovesTheItem()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			using (DialogCloser closer = new DialogCloser { Answer = DialogResult.Yes })
			{
				UltraExplorerBar bar = ShownJobsBar(form);
				List<string> log = new List<string>();
				ContextMenu shown = null;
				// Captures the menu as it pops up; removing before adding keeps one subscription
				// across both initializations.
				EventHandler onPopup = (m, a) => shown = (ContextMenu)m;
				bool cancel = true;
				bar.ContextMenuInitializing += (s, e) => { log.Add("initializing"); e.Cancel = cancel; e.ContextMenu.Popup -= onPopup; e.ContextMenu.Popup += onPopup; };
				bar.ItemRemoved += (s, e) => log.Add("removed " + e.Item.Key);
				// The shown menu runs its own message loop: when it idles, pick its first entry (Remove Item) and close it.
				EventHandler pick = (s, e) =>
				{
					// Idle fires repeatedly, so the handler acts only once a menu is up and clears
					// shown first so it never picks the same menu twice.
					if (shown == null) return;
					ContextMenu menu = shown;
					shown = null;
					menu.MenuItems[0].PerformClick();
					// Hide is not public and is invoked through reflection.
					typeof(ContextMenu).GetMethod("Hide", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(menu, null);
				};
				Application.Idle += pick;
				MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
				System.Drawing.Rectangle rect = bar.Groups["jobs"].Items["export"].UIElement.Rect;
				// Same packing as in Click: y of the export item's centre in the high word, x in
				// the low word.
				IntPtr point = (IntPtr)(((rect.Y + rect.Height / 2) << 16) | (rect.X + rect.Width / 2));
				// The increment clause clears cancel after the first pass, so the first
				// right-click is vetoed in ContextMenuInitializing and the second shows the menu.
				for (int i = 0; i < 2; i++, cancel = false)
				{
					// wParam 2 marks the right button as held.
					wndProc.Invoke(bar, new object[] { Message.Create(bar.Handle, 0x204, (IntPtr)2, point) }); // WM_RBUTTONDOWN
					wndProc.Invoke(bar, new object[] { Message.Create(bar.Handle, 0x205, IntPtr.Zero, point) }); // WM_RBUTTONUP
				}
				// Idle is a static event, so the handler is unhooked before the asserts to keep it
				// from acting on menus after this test.
				Application.Idle -= pick;
				Assert.Equal(new[] { "initializing", "initializing", "removed export" }, log);
				Assert.Equal(new[] { "import" }, bar.Groups["jobs"].Items.Cast<UltraExplorerBarItem>().Select(i => i.Key));
				Assert.Single(closer.Texts);
			}
		}

		[Fact]
		public void Style_ChangedAndSetBack_LaysOutAsAtTheStart()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			{
				UltraExplorerBar bar = ShownJobsBar(form);
				// Joins every group's element rectangle into one string, so the whole layout
				// compares as a single value.
				Func<string> rects = () => string.Join(" ", bar.Groups.Cast<UltraExplorerBarGroup>().Select(g => g.UIElement.Rect));
				string start = rects();
				foreach (UltraExplorerBarStyle style in new[] { UltraExplorerBarStyle.OutlookNavigationPane, UltraExplorerBarStyle.VisualStudio2005Toolbox, UltraExplorerBarStyle.Listbar })
				{
					bar.Style = style;
					bar.Update(); // laid out in the other style first
					bar.Style = UltraExplorerBarStyle.ExplorerBar;
					// After each switch back to ExplorerBar the rectangles must equal the starting
					// layout.
					Assert.Equal(start, rects());
				}
				List<string> clicks = new List<string>();
				bar.ItemClick += (s, e) => clicks.Add(e.Item.Key);
				// A click after the style changes still lands on import, so hit testing follows
				// the restored layout.
				Click(bar, bar.Groups["jobs"].Items["import"].UIElement.Rect);
				Assert.Equal(new[] { "import" }, clicks);
			}
		}

		[Fact]
		public void ScrollBar_ClickLowInItsStripPagesDownToTheLastGroup()
		{
			// 200 pixels of height leave the bar too short to show every group at once.
			using (Form form = new Form { ClientSize = new System.Drawing.Size(230, 200) })
			{
				UltraExplorerBar bar = ShownJobsBar(form);
				UltraExplorerBarGroup alarms = bar.Groups.Add("alarms", "Alarms");
				alarms.Items.Add("high", "High");
				// Alarms falls outside the visible area and has no UI element until it is scrolled
				// into view.
				Assert.Null(alarms.UIElement);
				// The centre, at Width − 8 and Height − 20, lies low in a 16 pixel strip at the
				// right edge; after the click Alarms is expected to be laid out.
				Click(bar, new System.Drawing.Rectangle(bar.Width - 16, bar.Height - 30, 16, 20));
				Assert.NotNull(alarms.UIElement);
			}
		}

		[Fact]
		public void Listbar_ClickOnTheLowerScrollButtonShowsTheSecondItemInTheFirstRow()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(230, 200) })
			{
				UltraExplorerBar bar = ShownJobsBar(form);
				// Twelve extra items overflow the Jobs group once it is shown as a Listbar.
				for (int i = 1; i <= 12; i++)
					bar.Groups["jobs"].Items.Add("job" + i, "Job " + i);
				bar.Style = UltraExplorerBarStyle.Listbar;
				// Remembers where the first item's text is drawn before scrolling.
				System.Drawing.Rectangle firstText = bar.Groups["jobs"].Items["export"].UIElement.GetDescendant(typeof(EmbeddableUIElementBase)).Rect;
				Click(bar, bar.UIElement.GetDescendant(typeof(ListbarScrollButtonUIElement)).Rect);
				// After the click, the element at the old first text position belongs to import,
				// the second item.
				EmbeddableUIElementBase shown = (EmbeddableUIElementBase)bar.UIElement.ElementFromPoint(new System.Drawing.Point(firstText.X + 2, firstText.Y + firstText.Height / 2));
				Assert.Equal("import", ((UltraExplorerBarItem)shown.OwnerContext).Key);
			}
		}

		[Fact]
		public void ControlContainerGroup_WithoutAContainerIsLaidOutAndDrawn()
		{
			using (Form form = new Form { ClientSize = new System.Drawing.Size(250, 300) })
			{
				UltraExplorerBar bar = ShownJobsBar(form);
				// ControlContainer style with no container assigned to the group.
				bar.Groups["logs"].Settings.Style = GroupStyle.ControlContainer;
				bar.Appearance.BackColor = System.Drawing.Color.Beige; // asks every group's container for a refresh
				// Draws the whole bar into an off-screen bitmap so that painting runs over the
				// container group.
				using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(bar.Width, bar.Height))
				using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(bitmap))
					bar.UIElement.Draw(graphics, bar.ClientRectangle);
				// The group stays without a container yet still gets a UI element.
				Assert.Null(bar.Groups["logs"].Container);
				Assert.NotNull(bar.Groups["logs"].UIElement);
			}
		}

		[Fact]
		public void TabPrevious_FromAGroupGoesToTheOnlyItemOfTheGroupAbove()
		{
			using (UltraExplorerBar bar = JobsBar())
			{
				// Leaves export as the only item in Jobs.
				bar.Groups["jobs"].Items.Remove(bar.Groups["jobs"].Items["import"]);
				bar.ActiveGroup = bar.Groups["logs"];
				// From the active Logs group this moves back to export in the group above.
				bar.PerformKeyAction(UltraExplorerBarAction.TabPreviousInEditableItemsOnly, false, false);
				Assert.Equal("export", Active(bar));
			}
		}

		[Fact]
		public void Layout_BinaryRoundTripKeepsTheHotTrackAppearanceAndTheSeparatorStyle()
		{
			using (UltraExplorerBar bar = JobsBar())
			using (MemoryStream stream = new MemoryStream())
			using (UltraExplorerBar loaded = new UltraExplorerBar())
			{
				// Two deeply nested settings, a hot-track colour and an item's separator style,
				// are checked after a binary round trip.
				bar.Groups["logs"].Settings.AppearancesSmall.HotTrackAppearance.ForeColor = System.Drawing.Color.Red;
				bar.Groups["jobs"].Items["import"].Settings.SeparatorStyle = SeparatorStyle.Horizontal;
				bar.SaveAsBinary(stream);
				stream.Position = 0;
				loaded.LoadFromBinary(stream);
				Assert.Equal(System.Drawing.Color.Red, loaded.Groups["logs"].Settings.AppearancesSmall.HotTrackAppearance.ForeColor);
				Assert.Equal(SeparatorStyle.Horizontal, loaded.Groups["jobs"].Items["import"].Settings.SeparatorStyle);
			}
		}
	}
}
