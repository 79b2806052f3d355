// Stand-in for the absent part of the controls library: the child nodes of a tree or of a node.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The nodes of one level under the tree or under a node, found by index or key. A key is
	/// unique in the whole tree: adding a node whose key another node of the tree has is refused
	/// with an <see cref="ArgumentException"/>.
	/// </summary>
	[Serializable]
	public class TreeNodesCollection : KeyedSubObjectsCollectionBase, System.Runtime.Serialization.ISerializable
	{
		[NonSerialized]
		private UltraTree control;
		[NonSerialized]
		private readonly UltraTreeNode parentNode;
		private UltraTreeNode[] deserializedNodes;
		private Override overrideObj;
		private int checkedOptionButtonIndex = -1;

		public TreeNodesCollection(UltraTree control, UltraTreeNode parentNode)
		{
			this.control = control;
			this.parentNode = parentNode;
		}

		/// <summary>Reads the nodes written by <see cref="System.Runtime.Serialization.ISerializable.GetObjectData"/>; they join a tree through <see cref="TakeDeserializedNodes"/>.</summary>
		protected TreeNodesCollection(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			this.deserializedNodes = (UltraTreeNode[])info.GetValue("Nodes", typeof(UltraTreeNode[]));
		}

		void System.Runtime.Serialization.ISerializable.GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			UltraTreeNode[] nodes = new UltraTreeNode[this.Count];
			for (int i = 0; i < nodes.Length; i++)
				nodes[i] = this[i];
			info.AddValue("Nodes", nodes);
		}

		/// <summary>The nodes read from serialization data (once; empty afterwards).</summary>
		internal UltraTreeNode[] TakeDeserializedNodes()
		{
			UltraTreeNode[] nodes = this.deserializedNodes ?? new UltraTreeNode[0];
			this.deserializedNodes = null;
			return nodes;
		}

		public UltraTreeNode this[int index]
		{
			get { return (UltraTreeNode)this.GetItem(index); }
		}

		/// <summary>The node with the key; throws <see cref="ArgumentException"/> when none has it.</summary>
		public UltraTreeNode this[string key]
		{
			get { return (UltraTreeNode)this.GetItem(key); }
		}

		internal int ListCount
		{
			get { return this.Count; }
		}

		internal UltraTreeNode GetNodeWithoutVerification(int index)
		{
			return this[index];
		}

		/// <summary>Adds a new node with the key and text.</summary>
		public UltraTreeNode Add(string key, string text)
		{
			UltraTreeNode node = new UltraTreeNode(key, text);
			this.Add(node);
			return node;
		}

		/// <summary>Adds the node at the end; a node in another collection is moved here.</summary>
		public int Add(UltraTreeNode node)
		{
			this.Insert(this.Count, node);
			return this.Count - 1;
		}

		/// <summary>Puts the node at the index; a node in another collection is moved here.</summary>
		public void Insert(int index, UltraTreeNode node)
		{
			if (node == null)
				throw new ArgumentNullException("node");
			node.AddDeserializedChildren();
			if (node == this.parentNode || (this.parentNode != null && this.parentNode.IsDescendantOf(node)))
				throw new ArgumentException("A node can't be put under itself.", "node");
			if (this.control != null)
				this.control.ValidateNewNodeKeys(node);
			if (node.ParentNodesCollection != null)
				node.ParentNodesCollection.Remove(node);
			this.InternalInsert(index, node);
			node.InitializeOwner(this.control, this.parentNode, this);
			if (this.control != null)
				this.control.OnNodeAdded(node);
		}

		/// <summary>Takes the node (with its descendants) out of the collection and the tree.</summary>
		public void Remove(UltraTreeNode node)
		{
			if (node == null || !this.Contains(node))
				return;
			UltraTree tree = this.control;
			if (tree != null)
				tree.OnNodeRemoving(node);
			this.InternalRemove(node);
			if (this.checkedOptionButtonIndex >= this.Count)
				this.checkedOptionButtonIndex = -1;
			node.OnRemovedFromTree();
			if (tree != null)
				tree.OnNodesChanged();
		}

		/// <summary>Removes every node of the collection.</summary>
		public void Clear()
		{
			for (int i = this.Count - 1; i >= 0; i--)
				this.Remove(this[i]);
		}

		public int IndexOf(UltraTreeNode node)
		{
			return base.IndexOf(node);
		}

		internal void SetControl(UltraTree tree)
		{
			this.control = tree;
		}

		internal void ResetControl()
		{
			this.control = null;
		}

		/// <summary>The settings every node of the collection takes unless the node overrides them.</summary>
		public Override Override
		{
			get
			{
				if (this.overrideObj == null)
				{
					this.overrideObj = new Override();
					this.overrideObj.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.overrideObj;
			}
		}

		public bool HasOverride
		{
			get { return this.overrideObj != null; }
		}

		/// <summary>The column set the collection's nodes show (the collection's override, else the tree's).</summary>
		internal UltraTreeColumnSet ColumnSetResolved
		{
			get
			{
				if (this.overrideObj != null && this.overrideObj.HasColumnSet)
					return this.overrideObj.ColumnSet;
				if (this.control != null && this.control.HasOverride && this.control.Override.HasColumnSet)
					return this.control.Override.ColumnSet;
				return null;
			}
		}

		/// <summary>
		/// The index of the checked option-button node of the collection (-1 when none). Setting it
		/// unchecks the option-button node that was checked before.
		/// </summary>
		internal int CheckedOptionButtonIndex
		{
			get { return this.checkedOptionButtonIndex; }
			set
			{
				int old = this.checkedOptionButtonIndex;
				this.checkedOptionButtonIndex = value;
				if (old >= 0 && old < this.Count && old != value)
				{
					UltraTreeNode previous = this[old];
					if (previous.IsStyleOptionButton && previous.CheckedState == System.Windows.Forms.CheckState.Checked)
						previous.CheckedState = System.Windows.Forms.CheckState.Unchecked;
				}
			}
		}

		/// <summary>The last node of the collection's subtree that the tree shows (null when none).</summary>
		internal UltraTreeNode LastVisibleNode
		{
			get
			{
				for (int i = this.Count - 1; i >= 0; i--)
				{
					UltraTreeNode node = this[i];
					if (!node.Visible)
						continue;
					if (node.Expanded && node.HasNodes)
					{
						UltraTreeNode last = node.Nodes.LastVisibleNode;
						if (last != null)
							return last;
					}
					return node;
				}
				return null;
			}
		}

		internal void ResetForceSuppresionOfExpansionIndicator()
		{
			foreach (UltraTreeNode node in this)
				node.ResetForceSuppresionOfExpansionIndicator();
		}

		internal void ResetForceSuppresionOfExpansionIndicator(int level)
		{
			foreach (UltraTreeNode node in this)
				node.ResetForceSuppresionOfExpansionIndicator(level);
		}

		/// <summary>Fills the nodes of a bound collection (the stand-in binds none).</summary>
		internal void VerifyBoundNodes()
		{
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
