// Stand-in for the absent part of the controls library: the list of the nodes the tree shows, in display order.
using System.Collections;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Keeps the nodes the tree shows (visible nodes whose ancestors are all visible and
	/// expanded) in display order and gives each its visible index (-1 for a node not shown).
	/// The list is made anew on first use after it was marked dirty.
	/// </summary>
	internal class VisibleNodesManager
	{
		private readonly UltraTree tree;
		private readonly ArrayList visibleNodes = new ArrayList();
		private bool isDirty = true;
		private bool isInitializing;
		private bool isScrollSizeDirty = true;

		internal VisibleNodesManager(UltraTree tree)
		{
			this.tree = tree;
		}

		internal bool IsDirty
		{
			get { return this.isDirty; }
			set { this.isDirty = value; }
		}

		internal bool IsInitializing
		{
			get { return this.isInitializing; }
		}

		internal bool IsScrollSizeDirty
		{
			get { return this.isScrollSizeDirty; }
			set { this.isScrollSizeDirty = value; }
		}

		/// <summary>The largest visible index the top node can have (the last page starts there).</summary>
		internal int MaxTopNodeVisibleIndex
		{
			get { return System.Math.Max(0, this.VisibleNodes.Count - 1); }
		}

		internal ArrayList VisibleNodes
		{
			get
			{
				if (this.isDirty)
					this.Reinitialize();
				return this.visibleNodes;
			}
		}

		/// <summary>Makes the list anew.</summary>
		internal void Reinitialize()
		{
			if (this.isInitializing)
				return;
			this.isInitializing = true;
			try
			{
				this.isDirty = false;
				this.visibleNodes.Clear();
				this.Add(this.tree.Nodes, true);
				this.isScrollSizeDirty = true;
			}
			finally
			{
				this.isInitializing = false;
			}
		}

		private void Add(TreeNodesCollection nodes, bool shown)
		{
			foreach (UltraTreeNode node in nodes)
			{
				bool nodeShown = shown && node.Visible;
				node.VisibleIndex = nodeShown ? this.visibleNodes.Count : -1;
				if (nodeShown)
					this.visibleNodes.Add(node);
				if (node.HasNodes)
					this.Add(node.Nodes, nodeShown && node.Expanded);
			}
		}

		/// <summary>Marks the list for a new build when a shown node leaves the tree.</summary>
		internal void Remove(UltraTreeNode node)
		{
			this.isDirty = true;
		}
	}
}
