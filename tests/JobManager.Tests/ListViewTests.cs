/*
 * Tests a list view in details view built by FileList, which adds a size sub-item column and one
 * item per name, using the name as both key and value. Some tests work on the object model only,
 * setting sizes with SetSize and reading item order with Order. Others show the list on a form and
 * take the plain ListView it hosts, driving it with synthetic key and mouse messages through
 * PreProcessControlMessage and the protected WndProc. Handlers record or veto check, selection and
 * sorting changes, and the assertions compare what they saw with expected keys.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.UltraWinListView;
using Microsoft.VisualBasic.CompilerServices;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C3 of the controls library: a list view's items with sub-item columns as the CheckBox
	/// Settings Manager fills it, shown in details view; sorting by column and direction, the
	/// checked and selected items, and key actions gated by the control's state.
	/// </summary>
	public class ListViewTests
	{
		private static UltraListView FileList(params string[] names)
		{
			UltraListView listView = new UltraListView();
			listView.View = UltraListViewStyle.Details;
			listView.SubItemColumns.Add("size");
			foreach (string name in names)
				listView.Items.Add(name, name);
			return listView;
		}

		private static void SetSize(UltraListView listView, string key, object size)
		{
			// Sub-items are indexed by the column object, not by position.
			listView.Items[key].SubItems[listView.SubItemColumns["size"]].Value = size;
		}

		private static string Order(UltraListView listView)
		{
			// Keys joined in the collection's current order, e.g. "a,c,b" after an ascending sort
			// by size.
			return string.Join(",", listView.Items.Cast<UltraListViewItem>().Select(item => item.Key));
		}

		[Fact]
		public void FileList_FilledLikeTheSettingsManager_ShowsSubItemColumnsAndRaisesItemDoubleClick()
		{
			using (Form form = new Form())
			using (ImageList images = new ImageList())
			using (UltraListView listView = new UltraListView { Dock = DockStyle.Fill })
			{
				images.Images.Add(new Bitmap(16, 16));
				listView.View = UltraListViewStyle.Details;
				listView.ViewSettingsDetails.ImageList = images;
				foreach (string key in new[] { "size", "type", "date" })
					listView.SubItemColumns.Add(key);
				form.Controls.Add(listView);
				form.Show();

				listView.Items.Clear();
				foreach (string name in new[] { "a_merge.tif", "b.cgm" })
				{
					// Added with null key and text; the shown text comes from Value and the full
					// path goes into Tag.
					UltraListViewItem fileItem = listView.Items.Add(null, null);
					fileItem.Tag = @"C:\cb\" + name;
					fileItem.Value = name;
					fileItem.Appearance.Image = 0;
					fileItem.SubItems[listView.SubItemColumns["size"]].Value = "2.000 KB";
					fileItem.SubItems[listView.SubItemColumns["type"]].Value = name.Substring(name.IndexOf('.')) + " File";
					fileItem.SubItems[listView.SubItemColumns["date"]].Value = "13.12.2026 10:00";
				}
				// Lets pending messages run before the hosted ListView is read.
				Application.DoEvents();

				ListView shown = listView.Controls.OfType<ListView>().Single();
				// The main column plus the three sub-item columns.
				Assert.Equal(4, shown.Columns.Count);
				Assert.Equal(new[] { "a_merge.tif", "2.000 KB", ".tif File", "13.12.2026 10:00" }, shown.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text));
				// Image index 0 from each item's appearance reaches the rows, checked here on the
				// second.
				Assert.Equal(0, shown.Items[1].ImageIndex);
				Assert.Equal(new[] { "a_merge.tif", "b.cgm" }, listView.Items.Cast<UltraListViewItem>().Select(item => item.Value));

				UltraListViewItem doubleClicked = null;
				listView.ItemDoubleClick += (s, e) => doubleClicked = e.Item;
				Rectangle second = shown.GetItemRect(1);
				// OnMouseDoubleClick is protected; reflection raises it on the hosted list at a
				// point 30 pixels into the second row.
				typeof(Control).GetMethod("OnMouseDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(shown, new object[] { new MouseEventArgs(MouseButtons.Left, 2, second.X + 30, second.Y + second.Height / 2, 0) });
				Assert.Same(listView.Items[1], doubleClicked);

				shown.Items[1].Selected = true;
				Application.DoEvents();
				Assert.Equal(2, shown.Items.Count);
				object selected = listView.SelectedItems.All.Single();
				// Visual Basic late binding ignores case, so "tag" reaches the selected item's
				// Tag.
				Assert.Equal(@"C:\cb\b.cgm", NewLateBinding.LateGet(selected, null, "tag", new object[0], null, null, null));
				// Sub-item column keys clash regardless of case.
				Assert.Throws<ArgumentException>(() => listView.SubItemColumns.Add("SIZE"));
			}
		}

		[Fact]
		public void Sorting_OrdersByTheColumnAndDirection_EqualValuesKeepTheirOrder()
		{
			using (UltraListView listView = FileList("b", "a", "c"))
			{
				SetSize(listView, "b", 10);
				SetSize(listView, "a", 2);
				SetSize(listView, "c", 2);
				UltraListViewSubItemColumn size = listView.SubItemColumns["size"];

				// a and c share size 2 and keep their insertion order ahead of b at 10; descending
				// puts b first and still leaves a before c.
				size.Sorting = Sorting.Ascending;
				Assert.Equal("a,c,b", Order(listView));
				// Index follows the sorted position.
				Assert.Equal(2, listView.Items["b"].Index);
				size.Sorting = Sorting.Descending;
				Assert.Equal("b,a,c", Order(listView));

				listView.MainColumn.Sorting = Sorting.Ascending;
				// Sorting the main column clears the size column's sort.
				Assert.Equal(Sorting.None, size.Sorting);
				Assert.Equal("a,b,c", Order(listView));

				// The comparer negates ordinal key order, giving c,b,a.
				listView.MainColumn.SortComparer = Comparer<object>.Create((x, y) => -string.CompareOrdinal(((UltraListViewItem)x).Key, ((UltraListViewItem)y).Key));
				Assert.Equal("c,b,a", Order(listView));

				// Vetoing ColumnSorting for size leaves it unsorted and the order as the comparer
				// left it.
				listView.ColumnSorting += (s, e) => e.Cancel = e.Column == size;
				size.Sorting = Sorting.Descending;
				Assert.Equal(Sorting.None, size.Sorting);
				Assert.Equal("c,b,a", Order(listView));
			}
		}

		[Fact]
		public void CheckedItems_FollowTheCheckStates_ChangingEventCanVeto()
		{
			using (UltraListView listView = FileList("x", "y", "z"))
			using (UltraListView other = FileList("x"))
			{
				string changed = "";
				listView.ItemCheckStateChanging += (s, e) => e.Cancel = e.Item.Key == "y";
				listView.ItemCheckStateChanged += (s, e) => changed += e.Item.Key;

				listView.Items["z"].CheckState = CheckState.Checked;
				listView.Items["y"].CheckState = CheckState.Checked;
				listView.Items["x"].CheckState = CheckState.Checked;
				// Only y's change is vetoed, so ItemCheckStateChanged fires for z, then x,
				// building "zx".
				Assert.Equal("zx", changed);
				// CheckedItems lists items in item order, x before z, not in the order they were
				// checked.
				Assert.Equal(new[] { "x", "z" }, listView.CheckedItems.All.Select(item => item.Key));
				Assert.Equal(CheckState.Unchecked, listView.Items["y"].CheckState);

				UltraListViewItem z = listView.Items["z"];
				// Removing a checked item drops it from CheckedItems and leaves it unchecked.
				listView.Items.Remove(z);
				Assert.Equal(new[] { "x" }, listView.CheckedItems.All.Select(item => item.Key));
				Assert.Equal(CheckState.Unchecked, z.CheckState);
				// Items from another list view are refused.
				Assert.ThrowsAny<Exception>(() => listView.CheckedItems.SetCheckState(new[] { other.Items[0] }, CheckState.Checked));
			}
		}

		[Fact]
		public void ItemKey_AnotherItemsKeyInAnyCase_IsRefusedAndTheOldKeyKept()
		{
			using (UltraListView listView = FileList("h1", "h2", "h3"))
			{
				UltraListViewItem h1 = listView.Items["h1"], h2 = listView.Items["h2"];
				// The failed rename leaves h1's key and the lookup of h2 unchanged.
				Assert.Throws<ArgumentException>(() => h1.Key = "H2");
				Assert.Equal("h1,h2,h3", Order(listView));
				Assert.Same(h2, listView.Items["h2"]);
			}
		}

		[Fact]
		public void SelectedItems_ChangeThroughTheSelectionEvents_CancelKeepsTheSelection()
		{
			using (UltraListView listView = FileList("a", "b"))
			using (UltraListView other = FileList("c"))
			{
				bool cancel = false;
				int changed = 0, offered = 0;
				// offered records how many items the proposed selection would hold.
				listView.ItemSelectionChanging += (s, e) => { offered = e.SelectedItems.Count; e.Cancel = cancel; };
				listView.ItemSelectionChanged += (s, e) => changed++;
				UltraListViewItem a = listView.Items["a"], b = listView.Items["b"];

				listView.SelectedItems.Add(a);
				Assert.True(a.IsSelected);
				Assert.Equal(1, changed);
				cancel = true;
				// With cancel set, adding b offers a two-item selection, the veto keeps only a,
				// and no further ItemSelectionChanged fires.
				listView.SelectedItems.Add(b);
				Assert.Equal(2, offered);
				Assert.Equal(new[] { a }, listView.SelectedItems.All);
				Assert.Equal(1, changed);

				// Removing a selected item also takes it out of the selection.
				listView.Items.Remove(a);
				Assert.Equal(0, listView.SelectedItems.Count);
				Assert.Throws<ArgumentException>(() => listView.SelectedItems.Add(other.Items[0]));
			}
		}

		[Fact]
		public void KeyActions_AreGatedByTheActiveItemAndEditMode()
		{
			using (UltraListView listView = FileList("a", "b", "c"))
			{
				// With no active item, ActivateNext fails and Down is not mapped.
				Assert.False(listView.PerformAction(UltraListViewAction.ActivateNext, false, false));
				Assert.Null(listView.ActiveItem);
				Assert.False(listView.KeyActionMappings.IsKeyMapped(Keys.Down, (long)listView.CurrentState));

				listView.ActiveItem = listView.Items["a"];
				// Masking with both bits shows the item is active but not in edit mode.
				Assert.Equal(UltraListViewStates.ItemActive, listView.CurrentState & (UltraListViewStates.ItemActive | UltraListViewStates.ItemInEditMode));
				Assert.True(listView.KeyActionMappings.IsKeyMapped(Keys.Down, (long)listView.CurrentState));
				// ActivateNext moves to b and makes it the only selected item.
				Assert.True(listView.PerformAction(UltraListViewAction.ActivateNext, false, false));
				Assert.Same(listView.Items["b"], listView.ActiveItem);
				Assert.Equal(new[] { listView.Items["b"] }, listView.SelectedItems.All);

				// With shift, the range from b to the last item, c, is selected.
				Assert.True(listView.PerformAction(UltraListViewAction.ActivateLastRangeSelect, true, false));
				Assert.Equal(new[] { "b", "c" }, listView.SelectedItems.All.Select(item => item.Key));
				// At the last item there is no next one, so the action returns false.
				Assert.False(listView.PerformAction(UltraListViewAction.ActivateNext, false, false));
				// Once an item is in edit mode, ActivateNext is not allowed at all.
				Assert.False(listView.KeyActionMappings.IsActionAllowed(UltraListViewAction.ActivateNext, (long)(UltraListViewStates.ItemActive | UltraListViewStates.ItemInEditMode)));
			}
		}

		/// <summary>Hands a key to the shown list the way the message loop does: pre-processing first, then the window unless that took it.</summary>
		// Shows the list view with check boxes on the form and returns the plain list that shows it.
		private static ListView ShowWithCheckBoxes(Form form, UltraListView listView)
		{
			listView.Dock = DockStyle.Fill;
			// Check boxes let the Space key check items in the key test.
			listView.ViewSettingsDetails.CheckBoxStyle = CheckBoxStyle.CheckBox;
			form.Controls.Add(listView);
			form.Show();
			Application.DoEvents();
			// The hosted plain ListView is the one that receives the synthetic messages.
			return listView.Controls.OfType<ListView>().Single();
		}

		private static void PressKey(ListView shown, Keys keyData)
		{
			Message msg = Message.Create(shown.Handle, 0x100, (IntPtr)(int)keyData, IntPtr.Zero); // WM_KEYDOWN; a test can't hold Shift down, so the modifiers ride on the key code (the loop ORs them in)
			// The window procedure sees the message only if pre-processing did not report it
			// handled.
			if (shown.PreProcessControlMessage(ref msg) != PreProcessControlState.MessageProcessed)
				typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(shown, new object[] { msg });
		}

		[Fact]
		public void KeysPressedOnTheShownList_RunTheKeyActionMappings()
		{
			using (Form form = new Form())
			using (UltraListView listView = FileList("a", "b", "c", "d"))
			{
				ListView shown = ShowWithCheckBoxes(form, listView);
				// Focuses and selects row a on the hosted list so that Shift+Down extends the
				// range from it.
				shown.Items[0].Focused = true;
				shown.Items[0].Selected = true;

				// Two Shift+Down presses make c active and select a, b and c.
				PressKey(shown, Keys.Shift | Keys.Down);
				PressKey(shown, Keys.Shift | Keys.Down);
				Assert.Same(listView.Items["c"], listView.ActiveItem);
				Assert.Equal(new[] { "a", "b", "c" }, listView.SelectedItems.All.Select(item => item.Key));
				// Space checks every selected item.
				PressKey(shown, Keys.Space);
				Assert.Equal(new[] { "a", "b", "c" }, listView.CheckedItems.All.Select(item => item.Key));
			}
		}

		[Fact]
		public void DoubleClickOnAnItemsText_LeavesItsCheckBox()
		{
			using (Form form = new Form())
			using (UltraListView listView = FileList("a", "b"))
			{
				ListView shown = ShowWithCheckBoxes(form, listView);
				// The rows live in a non-public child control of the hosted list, so the mouse
				// messages are sent straight to it.
				Control items = (Control)typeof(ListView).GetField("item_control", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(shown); // mono's pane of the rows
				Rectangle text = shown.GetItemRect(1);
				// Converts a point 40 pixels into the second row from the list's coordinates to
				// the child's through screen coordinates.
				Point at = items.PointToClient(shown.PointToScreen(new Point(text.X + 40, text.Y + text.Height / 2)));
				// wParam is 1 except on the up messages, and lParam packs y high and x low.
				foreach (int mouseMessage in new[] { 0x201, 0x202, 0x203, 0x202 }) // left button down, up, double-click, up
					typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(items, new object[] { Message.Create(items.Handle, mouseMessage, (IntPtr)(mouseMessage == 0x202 ? 0 : 1), (IntPtr)((at.Y << 16) | at.X)) });
				Application.DoEvents();

				// The double-click selects b but leaves every check box clear.
				Assert.Equal(new[] { listView.Items["b"] }, listView.SelectedItems.All);
				Assert.Empty(listView.CheckedItems.All);
			}
		}
	}
}
