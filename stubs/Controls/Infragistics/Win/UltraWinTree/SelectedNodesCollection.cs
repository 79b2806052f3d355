// Stand-in for the absent part of the controls library: the selected nodes of the tree.
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>The selected nodes of the tree, in the order they were selected.</summary>
	public class SelectedNodesCollection : IEnumerable
	{
		private readonly List<UltraTreeNode> list = new List<UltraTreeNode>();
		private readonly bool isNewSelection;

		/// <summary>Makes an empty list; <paramref name="isNewSelection"/> marks one that is only proposed, not the tree's own.</summary>
		public SelectedNodesCollection(bool isNewSelection)
		{
			this.isNewSelection = isNewSelection;
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraTreeNode this[int index]
		{
			get { return this.list[index]; }
		}

		public bool Contains(UltraTreeNode node)
		{
			return this.list.Contains(node);
		}

		/// <summary>Unselects every node of the tree's own list (a proposed list is only emptied).</summary>
		public void Clear()
		{
			if (!this.isNewSelection)
			{
				foreach (UltraTreeNode node in this.list)
					node.InternalSelect(false);
			}
			this.list.Clear();
		}

		internal void InternalAdd(UltraTreeNode node)
		{
			if (this.list.Contains(node))
				return;
			this.list.Add(node);
			if (!this.isNewSelection)
				node.InternalSelect(true);
		}

		internal void InternalRemove(UltraTreeNode node)
		{
			if (this.list.Remove(node) && !this.isNewSelection)
				node.InternalSelect(false);
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
