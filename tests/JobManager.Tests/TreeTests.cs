/*
 * Exercises the UltraTree control through xunit facts. Most facts build a fresh three-level tree
 * from JobsTree and dispose it at the end of a using block. The facts drive the tree in three
 * ways: through its public members, through PerformAction, and through key presses that PressKey
 * delivers to the TreeView the tree hosts as a child control. They then check keys, levels,
 * indexes, event order and CurrentState flags. The later facts put the tree on a shown Form and
 * compare the hosted TreeView's nodes with the tree's, in both directions.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace JobManager.Tests
{
	/// <summary>
	/// C4 of the controls library: a tree's nodes by key, their place after moves, expansion,
	/// active and selected nodes, check states and key actions gated by the tree's state, column
	/// sets with columns and cells, and the plain tree view that shows the nodes.
	/// </summary>
	public class TreeTests
	{
		/// <summary>Jobs (expanded) with Export and Import (Import holding Step 1), and Logs.</summary>
		private static UltraTree JobsTree()
		{
			UltraTree tree = new UltraTree();
			// The first argument is the key and the second the display text; every fact looks
			// nodes up by key.
			UltraTreeNode jobs = tree.Nodes.Add("jobs", "Jobs");
			jobs.Nodes.Add("export", "Export");
			jobs.Nodes.Add("import", "Import").Nodes.Add("step1", "Step 1");
			tree.Nodes.Add("logs", "Logs");
			// Only Jobs is expanded, so Import starts collapsed and Step 1 starts hidden; several
			// facts rely on this starting shape.
			jobs.Expanded = true;
			return tree;
		}

		[Fact]
		public void Tree_NodesNavigatedByActionsAndColumnSetCells()
		{
			using (UltraTree tree = JobsTree())
			{
				// Collects node keys in the order AfterActivate reports them.
				List<string> activated = new List<string>();
				tree.AfterActivate += (s, e) => activated.Add(e.TreeNode.Key);
				// Passing true counts nodes at every level: Jobs, Export, Import, Step 1 and Logs
				// make 5.
				Assert.Equal(5, tree.GetNodeCount(true));
				// RootNode walks up from step1 to its top-level ancestor.
				Assert.Equal("jobs", tree.GetNodeByKey("step1").RootNode.Key);

				// Setting ActiveNode raises AfterActivate, which gives the first recorded key,
				// jobs.
				tree.ActiveNode = tree.Nodes["jobs"];
				// NextNode moves through visible nodes only, from jobs to export to import; Step 1
				// becomes reachable only after ExpandNode opens Import, so the expand must come
				// before the third move.
				Assert.True(tree.PerformAction(UltraTreeAction.NextNode, false, false));
				Assert.True(tree.PerformAction(UltraTreeAction.NextNode, false, false));
				Assert.True(tree.PerformAction(UltraTreeAction.ExpandNode, false, false));
				Assert.True(tree.PerformAction(UltraTreeAction.NextNode, false, false));
				Assert.Equal(new[] { "jobs", "export", "import", "step1" }, activated);
				// Moving without shift or control selects the node it lands on, and only that
				// node.
				Assert.Equal(new[] { "step1" }, tree.SelectedNodes.Cast<UltraTreeNode>().Select(n => n.Key));
				Assert.True(tree.PerformAction(UltraTreeAction.ParentNode, false, false));
				Assert.Equal("import", tree.ActiveNode.Key);
				Assert.Equal("export", tree.ActiveNode.GetSibling(NodePosition.Previous).Key);
				// Extended selection is switched on before the shifted move so that a range can be
				// selected.
				tree.Override.SelectionType = SelectType.Extended;
				Assert.True(tree.PerformAction(UltraTreeAction.PrevNode, true, false)); // Shift: a range from the pivot node
				// The pivot is import, the node selected before, so moving back to export with
				// Shift selects both.
				Assert.Equal(new[] { "export", "import" }, tree.SelectedNodes.Cast<UltraTreeNode>().Select(n => n.Key));

				UltraTreeColumnSet columnSet = tree.ColumnSettings.ColumnSets.Add("job");
				columnSet.Columns.Add("State");
				columnSet.Columns.Add("Runs");
				// The column set is applied through the Override of Jobs' child collection, so the
				// children of Jobs, Export among them, get State and Runs cells.
				tree.Nodes["jobs"].Nodes.Override.ColumnSet = columnSet;
				UltraTreeNode export = tree.GetNodeByKey("export");
				export.Cells["State"].Value = "Done";
				Assert.Same(columnSet, export.Cells["State"].Column.ColumnSet);
				// A cell can be indexed by column key or by column object, and both reach the same
				// cell.
				Assert.Equal("Done", export.Cells[columnSet.Columns["State"]].Value);
				// Column keys clash regardless of case, so "state" collides with "State".
				Assert.Throws<ArgumentException>(() => columnSet.Columns.Add("state"));
			}
		}

		[Fact]
		public void Nodes_KeysUniqueInTree_PlaceFollowsMovesSavesAndRemoves()
		{
			using (UltraTree tree = JobsTree())
			{
				UltraTreeNode step = tree.GetNodeByKey("step1");
				// Levels count from zero at the root: jobs is 0, import 1, step1 2.
				Assert.Equal(2, step.Level);
				// Keys must be unique across the whole tree, not just within one collection, and
				// case is ignored: STEP1 under Logs collides with step1 under Import.
				Assert.Throws<ArgumentException>(() => tree.Nodes["logs"].Nodes.Add("STEP1", "again"));
				Assert.Throws<ArgumentException>(() => tree.GetNodeByKey("export").Key = "import");

				// Adding an existing node to another collection moves it: it leaves Import, which
				// then has no children, and becomes the first child of Logs.
				tree.Nodes["logs"].Nodes.Add(step);
				Assert.Equal(1, step.Level);
				Assert.Equal(0, step.Index);
				Assert.Same(tree.Nodes["logs"], step.Parent);
				Assert.False(tree.GetNodeByKey("import").HasNodes);

				// Inserting at 0 in the root collection moves the node to the top level, shifting
				// Logs from index 1 to 2.
				tree.Nodes.Insert(0, step);
				Assert.Equal(0, step.Level);
				Assert.Null(step.Parent);
				Assert.Equal(new[] { "step1", "jobs", "logs" }, tree.Nodes.Cast<UltraTreeNode>().Select(n => n.Key));
				Assert.Equal(2, tree.Nodes["logs"].Index);

				// After a save, a change, a load and a reset through IPersistComponentSettings,
				// the asserts show the node added after the save is gone, while step1 stays at the
				// root with its text.
				IPersistComponentSettings persist = tree;
				tree.SettingsKey = "TreeTests.Nodes";
				persist.SaveComponentSettings();
				tree.Nodes["jobs"].Nodes.Add("extra", "Extra");
				persist.LoadComponentSettings();
				persist.ResetComponentSettings();
				Assert.Null(tree.GetNodeByKey("extra"));
				Assert.Equal(1, tree.GetNodeByKey("import").Level);
				Assert.Equal("Step 1", tree.Nodes["step1"].Text);

				tree.ActiveNode = tree.GetNodeByKey("export");
				// Removing Jobs takes its whole subtree with it, so the active Export goes,
				// ActiveNode becomes null and the key export is free for a new root node.
				tree.Nodes["jobs"].Remove();
				Assert.Null(tree.ActiveNode);
				Assert.Null(tree.GetNodeByKey("export"));
				tree.Nodes.Add("export", "Export again");
				// IndexOf by key returns -1 once the key is no longer in the collection.
				Assert.Equal(-1, tree.Nodes.IndexOf("jobs"));
			}
		}

		[Fact]
		public void Expand_BeforeHandlerCancels_AfterEventsFollowChanges()
		{
			using (UltraTree tree = JobsTree())
			{
				UltraTreeNode import = tree.GetNodeByKey("import");
				List<string> events = new List<string>();
				// Every BeforeExpand is recorded first; only Import's expansion is cancelled.
				tree.BeforeExpand += (s, e) => { events.Add("before " + e.TreeNode.Key); e.Cancel = e.TreeNode.Key == "import"; };
				tree.AfterExpand += (s, e) => events.Add("after " + e.TreeNode.Key);
				tree.AfterCollapse += (s, e) => events.Add("collapsed " + e.TreeNode.Key);

				import.Expanded = true;
				// The cancelled expansion leaves Import collapsed and raises no AfterExpand.
				Assert.False(import.Expanded);
				// Step 1 stays hidden under the collapsed Import, and NextVisibleNode gives null
				// for it.
				Assert.Null(import.Nodes["step1"].NextVisibleNode);
				tree.Nodes["logs"].Nodes.Add("today", "Today");
				// Logs gets a child first so that it has something to expand; the recorded events
				// show one before and one after entry for Logs and none for the childless Today.
				tree.Nodes["logs"].ExpandAll();
				Assert.True(tree.Nodes["logs"].Expanded);
				tree.ActiveNode = tree.GetNodeByKey("export");
				// Collapsing Jobs hides the active Export, so the active node moves up to Jobs.
				tree.Nodes["jobs"].Expanded = false;
				Assert.Equal("jobs", tree.ActiveNode.Key);

				// Only AfterCollapse is handled for collapsing, so the collapse of Jobs adds a
				// single entry.
				Assert.Equal(new[] { "before import", "before logs", "after logs", "collapsed jobs" }, events);
			}
		}

		private static void PressKey(UltraTree tree, Keys key)
		{
			// Single throws unless the tree hosts exactly one TreeView child.
			TreeView view = tree.Controls.OfType<TreeView>().Single();
			// OnKeyDown is protected on Control, so reflection calls it directly on the view, as a
			// real key press would reach it.
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { new KeyEventArgs(key) });
		}

		[Fact]
		public void KeyActions_AllowedOnlyInTheirState()
		{
			using (UltraTree tree = JobsTree())
			{
				UltraTreeNode jobs = tree.Nodes["jobs"];
				tree.ActiveNode = jobs;
				Assert.False(tree.PerformAction(UltraTreeAction.ExpandNode, false, false)); // already expanded
				Assert.False(tree.PerformAction(UltraTreeAction.ParentNode, false, false)); // a root node
				Assert.False(tree.PerformAction(UltraTreeAction.Cut, false, false)); // cutting not allowed

				PressKey(tree, Keys.Right); // expanded: to the first child
				Assert.Equal("export", tree.ActiveNode.Key);
				PressKey(tree, Keys.Left); // a child: to its parent
				PressKey(tree, Keys.Left); // expanded: collapse
				Assert.Equal("jobs", tree.ActiveNode.Key);
				Assert.False(jobs.Expanded);
				// CurrentState is a set of flags; masking with both bits shows that the collapsed
				// Jobs is expandable but not collapsible, which is why CollapseNode then returns
				// false.
				Assert.Equal(UltraTreeState.IsExpandable, tree.CurrentState & (UltraTreeState.IsExpandable | UltraTreeState.IsCollapsible));
				Assert.False(tree.PerformAction(UltraTreeAction.CollapseNode, false, false));
				PressKey(tree, Keys.Right); // collapsed: expand
				Assert.True(jobs.Expanded);

				jobs.Override.NodeStyle = NodeStyle.CheckBox;
				// Logs is selected beforehand so the test can see the Space press clear it.
				tree.Nodes["logs"].Selected = true;
				PressKey(tree, Keys.Space); // clears the selection, selects the active node, toggles its check box
				Assert.Equal(new[] { "jobs" }, tree.SelectedNodes.Cast<UltraTreeNode>().Select(n => n.Key));
				// The check box goes from Unchecked to Checked on the first toggle.
				Assert.Equal(CheckState.Checked, jobs.CheckedState);

				// With no active node there is nothing to move from, so NextNode returns false.
				tree.ActiveNode = null;
				Assert.False(tree.PerformAction(UltraTreeAction.NextNode, false, false));
			}
		}

		[Fact]
		public void CheckState_BeforeCheckCancelsOrChanges_OptionButtonsExclusive()
		{
			using (UltraTree tree = JobsTree())
			{
				UltraTreeNode jobs = tree.Nodes["jobs"];
				// Set through the Override of Jobs' child collection, so Export and Import act as
				// one group of option buttons.
				jobs.Nodes.Override.NodeStyle = NodeStyle.OptionButton;
				UltraTreeNode export = jobs.Nodes["export"], import = jobs.Nodes["import"];
				List<string> checkedKeys = new List<string>();
				bool cancel = true;
				// The lambda captures the local cancel, so setting it to false later stops the
				// cancelling without registering the handler again.
				tree.BeforeCheck += (s, e) => e.Cancel = cancel;
				tree.AfterCheck += (s, e) => checkedKeys.Add(e.TreeNode.Key + "=" + e.TreeNode.CheckedState);

				export.CheckedState = CheckState.Checked;
				// While cancel is true the change is refused and no AfterCheck is recorded.
				Assert.Equal(CheckState.Unchecked, export.CheckedState);
				cancel = false;
				tree.ActiveNode = export;
				// The IsOptionButton flag follows the style of the active node.
				Assert.True(tree.CurrentState.HasFlag(UltraTreeState.IsOptionButton));
				export.CheckedState = CheckState.Checked;
				import.CheckedState = CheckState.Checked;
				// Checking Import unchecks Export, and AfterCheck reports Export's change before
				// Import's own.
				Assert.Equal(new[] { "export=Checked", "export=Unchecked", "import=Checked" }, checkedKeys);

				tree.Nodes["logs"].Override.NodeStyle = NodeStyle.CheckBoxTriState;
				// This second handler rewrites a requested Indeterminate value as Unchecked, and
				// the tri-state Logs ends up Unchecked.
				tree.BeforeCheck += (s, e) => { if (e.NewValue == CheckState.Indeterminate) e.NewValue = CheckState.Unchecked; };
				tree.Nodes["logs"].CheckedState = CheckState.Indeterminate;
				Assert.Equal(CheckState.Unchecked, tree.Nodes["logs"].CheckedState);
			}
		}

		[Fact]
		public void View_ShowsNodes_ExpandAndSelectThereRaiseTreeEvents()
		{
			using (Form form = new Form())
			using (UltraTree tree = JobsTree())
			{
				// Today gives Logs a child so it can be expanded from the view.
				tree.Nodes["logs"].Nodes.Add("today", "Today");
				// The style is set on the tree's Override, so every node gets a check box that the
				// view can toggle.
				tree.Override.NodeStyle = NodeStyle.CheckBox;
				form.Controls.Add(tree);
				form.Show();
				TreeView view = tree.Controls.OfType<TreeView>().Single();
				Assert.Equal(new[] { "Jobs", "Logs" }, view.Nodes.Cast<TreeNode>().Select(n => n.Text));
				Assert.Equal(new[] { "Export", "Import" }, view.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
				// The expansion of Jobs in the tree shows in the view.
				Assert.True(view.Nodes[0].IsExpanded);

				List<string> events = new List<string>();
				// Cancelling Logs in BeforeExpand also blocks its expansion when it is started
				// from the view.
				tree.BeforeExpand += (s, e) => e.Cancel = e.TreeNode.Key == "logs";
				tree.AfterExpand += (s, e) => events.Add("expanded " + e.TreeNode.Key);
				tree.AfterSelect += (s, e) => events.Add("selected " + e.NewSelections[0].Key);
				// view.Nodes[0].Nodes[1] is Import.
				view.Nodes[0].Nodes[1].Expand();
				view.Nodes[1].Expand();
				// Selecting Step 1 in the view makes it the tree's active node and raises
				// AfterSelect with step1 first in NewSelections.
				view.SelectedNode = view.Nodes[0].Nodes[1].Nodes[0];

				Assert.True(tree.GetNodeByKey("import").Expanded);
				Assert.False(view.Nodes[1].IsExpanded);
				Assert.Equal("step1", tree.ActiveNode.Key);
				// The cancelled Logs expansion leaves no entry.
				Assert.Equal(new[] { "expanded import", "selected step1" }, events);
				// Text changes made in the tree reach the matching view node.
				tree.GetNodeByKey("export").Text = "Export all";
				Assert.Equal("Export all", view.Nodes[0].Nodes[0].Text);
				// Only Jobs is cancelled: its view check box ends unchecked, while Logs stays
				// checked in both the view and the tree.
				tree.BeforeCheck += (s, e) => e.Cancel = e.TreeNode.Key == "jobs";
				view.Nodes[1].Checked = true;
				view.Nodes[0].Checked = true;
				Assert.Equal(CheckState.Checked, tree.Nodes["logs"].CheckedState);
				Assert.Equal(CheckState.Unchecked, tree.Nodes["jobs"].CheckedState);
				Assert.True(view.Nodes[1].Checked && !view.Nodes[0].Checked);
			}
		}

		[Fact]
		public void TopNode_AfterAClickLowOnTheScrollBar_IsTheNodeAtTheTopOfTheView()
		{
			using (Form form = new Form())
			using (UltraTree tree = new UltraTree { Size = new System.Drawing.Size(240, 200) })
			{
				// 40 root nodes, keyed n1 to n40, in a tree 200 pixels high.
				for (int i = 1; i <= 40; i++)
					tree.Nodes.Add("n" + i, "Node " + i);
				form.Controls.Add(tree);
				form.Show();
				TreeView view = tree.Controls.OfType<TreeView>().Single();
				ScrollBar bar = (ScrollBar)typeof(TreeView).GetField("vbar", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(view); // mono's own scroll bar of the view
				// The click falls in a 20-pixel band that starts 40 pixels above the bottom of the
				// bar, after which the view must no longer start at Node 1.
				ExplorerBarTests.Click(bar, new System.Drawing.Rectangle(0, bar.Height - 40, bar.Width, 20));
				Assert.NotEqual("Node 1", view.TopNode.Text);
				// Each view node's Tag holds the tree node it shows, so tree.TopNode must match
				// the node at the top of the view.
				Assert.Same(view.TopNode.Tag, tree.TopNode);
				tree.TopNode = tree.Nodes[30]; // the view can go no further than Node 29 at the top
				// Even when the view cannot place Node 31 at the top, tree.TopNode reads back what
				// the view actually shows.
				Assert.Same(view.TopNode.Tag, tree.TopNode);
			}
		}

		[Fact]
		public void DownKey_OnACell_MovesToTheCellBelowInTheNextNode()
		{
			using (UltraTree tree = JobsTree())
			{
				typeof(UltraTree).GetField("viewStyle", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tree, ViewStyle.Grid); // nodes show cells outside the standard view
				UltraTreeColumnSet columnSet = tree.ColumnSettings.ColumnSets.Add("job");
				columnSet.Columns.Add("State");
				// Applied to the children of Jobs, so both Export and Import have a State cell.
				tree.Nodes["jobs"].Nodes.Override.ColumnSet = columnSet;
				tree.ActiveNode = tree.GetNodeByKey("export");
				PressKey(tree, Keys.Control | Keys.Space); // activates the node's first cell
				Assert.True(tree.CurrentState.HasFlag(UltraTreeState.ActiveCell));

				// Down from a cell keeps the cell active and moves the active node to the next
				// node, Import.
				PressKey(tree, Keys.Down);
				Assert.Equal("import", tree.ActiveNode.Key);
				Assert.True(tree.CurrentState.HasFlag(UltraTreeState.ActiveCell));
			}
		}
	}
}
