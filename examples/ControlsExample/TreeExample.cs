using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;

namespace ControlsExample
{
	/// <summary>
	/// C4: a tree with nested nodes (a job folder with jobs and their steps, and a log folder),
	/// expanded and navigated by the tree's key actions one step per timer tick; prints the active
	/// node after each step and checks what the plain tree view shows. Closes itself at the end.
	/// </summary>
	public static class TreeExample
	{
		private static readonly UltraTreeAction[] Steps =
		{
			UltraTreeAction.FirstNode, UltraTreeAction.ExpandNode, UltraTreeAction.NextNode,
			UltraTreeAction.NextNode, UltraTreeAction.ExpandNode, UltraTreeAction.NextNode,
			UltraTreeAction.ParentNode, UltraTreeAction.LastNode,
		};

		public static void Run()
		{
			using (Form form = new Form { Text = "Tree example", StartPosition = FormStartPosition.Manual, Location = new Point(0, 0), ClientSize = new Size(360, 260) })
			using (UltraTree tree = new UltraTree { Dock = DockStyle.Fill })
			using (Timer timer = new Timer { Interval = 400 })
			{
				UltraTreeNode jobs = tree.Nodes.Add("jobs", "Jobs");
				jobs.Nodes.Add("export", "Export drawings").Nodes.Add("export.zip", "Zip the folder");
				UltraTreeNode import = jobs.Nodes.Add("import", "Import results");
				import.Nodes.Add("import.read", "Read the XML file");
				import.Nodes.Add("import.compare", "Compare with the last run");
				tree.Nodes.Add("logs", "Logs").Nodes.Add("logs.today", "Today");
				tree.AfterExpand += (s, e) => Console.WriteLine("info  expanded: " + e.TreeNode.Text);
				form.Controls.Add(tree);
				tree.ActiveNode = tree.Nodes["logs"];

				int step = 0;
				string path = "";
				timer.Tick += (s, e) =>
				{
					if (step < Steps.Length)
					{
						tree.PerformAction(Steps[step], false, false);
						Console.WriteLine("info  " + Steps[step] + " -> active node: " + tree.ActiveNode.Text);
						path += (path.Length > 0 ? ", " : "") + tree.ActiveNode.Key;
						step++;
						return;
					}
					timer.Stop();
					Program.Check("tree: key actions expand and move the active node", path == "jobs, jobs, export, import, import, import.read, import, logs");
					TreeView shown = tree.Controls.OfType<TreeView>().Single();
					Program.Check("tree: the view shows the expanded nodes and the active node selected",
						shown.Nodes[0].IsExpanded && shown.Nodes[0].Nodes[1].IsExpanded && !shown.Nodes[0].Nodes[0].IsExpanded
						&& shown.SelectedNode != null && shown.SelectedNode.Text == "Logs");
					form.Close();
				};
				form.Shown += (s, e) => timer.Start();
				Application.Run(form);
			}
		}
	}
}
