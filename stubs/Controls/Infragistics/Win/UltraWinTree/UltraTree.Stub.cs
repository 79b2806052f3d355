// Stand-in for the absent part of the controls library: the missing half of the tree control (nodes, active and selected nodes, keys, events, the plain view).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UltraWinTree.Design;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// The tree control: its root nodes, the active and selected nodes, the keys of its nodes
	/// (unique in the tree), key actions, its events, and the plain view: the nodes are shown in
	/// a WinForms <see cref="TreeView"/> that fills the control; expanding, collapsing and
	/// selecting there goes through the tree's own properties and raises the tree's events.
	/// </summary>
	public partial class UltraTree
	{
		internal static readonly Color defaultBorderColor = SystemColors.ControlDark;
		internal static readonly Color defaultExpansionIndicatorColor = SystemColors.ControlDark;
		internal static readonly Color defaultNodeConnectorColor = SystemColors.ControlDark;
		internal const NodeConnectorStyle defaultNodeConnectorStyle = NodeConnectorStyle.Dotted;
		internal static readonly Size defaultExpansionIndicatorSize = new Size(9, 9);

		internal static readonly object EVENT_AFTERACTIVATE = new object();
		internal static readonly object EVENT_AFTERCHECK = new object();
		internal static readonly object EVENT_AFTERCOLLAPSE = new object();
		internal static readonly object EVENT_AFTERCOPY = new object();
		internal static readonly object EVENT_AFTERCUT = new object();
		internal static readonly object EVENT_AFTERDELETE = new object();
		internal static readonly object EVENT_AFTEREXPAND = new object();
		internal static readonly object EVENT_AFTERLABELEDIT = new object();
		internal static readonly object EVENT_AFTERPASTE = new object();
		internal static readonly object EVENT_AFTERSELECT = new object();
		internal static readonly object EVENT_BEFOREACTIVATE = new object();
		internal static readonly object EVENT_BEFORECHECK = new object();
		internal static readonly object EVENT_BEFORECOLLAPSE = new object();
		internal static readonly object EVENT_BEFORECOPY = new object();
		internal static readonly object EVENT_BEFORECUT = new object();
		internal static readonly object EVENT_BEFOREDELETE = new object();
		internal static readonly object EVENT_BEFORELABELEDIT = new object();
		internal static readonly object EVENT_BEFOREEXPAND = new object();
		internal static readonly object EVENT_BEFOREPASTE = new object();
		internal static readonly object EVENT_BEFORESELECT = new object();
		internal static readonly object EVENT_PASTEERROR = new object();
		internal static readonly object EVENT_SCROLL = new object();
		internal static readonly object EVENT_SELECTIONDRAGSTART = new object();
		internal static readonly object EVENT_VALIDATELABELEDIT = new object();
		internal static readonly object EVENT_AFTERNODELAYOUTITEMRESIZE = new object();
		internal static readonly object EVENT_AFTERSORTCHANGE = new object();
		internal static readonly object EVENT_BEFORENODELAYOUTITEMRESIZE = new object();
		internal static readonly object EVENT_BEFORESORTCHANGE = new object();
		internal static readonly object EVENT_INITIALIZEDATANODE = new object();
		internal static readonly object EVENT_BEFORENODESCOLLECTIONPOPULATED = new object();
		internal static readonly object EVENT_AFTERNODESCOLLECTIONPOPULATED = new object();
		internal static readonly object EVENT_COLUMNSETGENERATED = new object();
		internal static readonly object EVENT_BEFORECOLUMNMOVED = new object();
		internal static readonly object EVENT_AFTERCOLUMNMOVED = new object();
		internal static readonly object EVENT_BEFORENODELAYOUTITEMSPANRESIZE = new object();
		internal static readonly object EVENT_AFTERNODELAYOUTITEMSPANRESIZE = new object();
		internal static readonly object EVENT_BEFORECELLACTIVATE = new object();
		internal static readonly object EVENT_BEFORECELLDEACTIVATE = new object();
		internal static readonly object EVENT_AFTERCELLACTIVATE = new object();
		internal static readonly object EVENT_BEFORECELLENTEREDITMODE = new object();
		internal static readonly object EVENT_AFTERCELLENTEREDITMODE = new object();
		internal static readonly object EVENT_BEFORECELLEXITEDITMODE = new object();
		internal static readonly object EVENT_AFTERCELLEXITEDITMODE = new object();
		internal static readonly object EVENT_CELLVALUECHANGED = new object();
		internal static readonly object EVENT_DATAERROR = new object();
		private readonly PlainTreeView view;
		private bool syncingView;
		private int metricsVersion = 1;
		private int canBeSelectedVersion = 1;
		private System.Windows.Forms.Timer mouseDownTimerField;
		private string settingsKey;

		/// <summary>Makes an empty tree. The licence is checked as for the library's other controls.</summary>
		public UltraTree()
		{
			// Only a missing licensing file is let through: the control works without one.
			try
			{
				this.license = LicenseManager.Validate(typeof(UltraTree), this) as UltraLicense;
			}
			catch (System.IO.FileNotFoundException)
			{
			}

			this.view = new PlainTreeView(this);
			this.view.Dock = DockStyle.Fill;
			this.view.HideSelection = false;
			this.view.BeforeExpand += this.OnViewBeforeExpand;
			this.view.BeforeCollapse += this.OnViewBeforeCollapse;
			this.view.BeforeSelect += this.OnViewBeforeSelect;
			this.view.BeforeCheck += this.OnViewBeforeCheck;
			this.Controls.Add(this.view);
		}

		#region Licence, element and interfaces

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		/// <summary>The main UI element of the tree.</summary>
		internal UltraTreeUIElement UIElement
		{
			get
			{
				if (this.element == null)
					this.element = new UltraTreeUIElement(this);
				return this.element;
			}
		}

		protected override ControlUIElementBase ControlUIElement
		{
			get { return this.UIElement; }
		}

		bool IValidatorClient.IsValidatorSupported
		{
			get { return false; }
		}

		bool IScrollableControl.IsScrollShown(ScrollBarType scrollBarType)
		{
			return false;
		}

		/// <summary>The image list the nodes' images come from.</summary>
		public ImageList ImageList
		{
			get { return this.imageList; }
			set
			{
				this.imageList = value;
				this.view.ImageList = value;
			}
		}

		void ISupportInitialize.BeginInit()
		{
			this.initializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			this.initializing = false;
			this.RefreshView();
		}

		/// <summary>Whether the tree is being set up (between BeginInit and EndInit); no event is raised meanwhile.</summary>
		internal bool Initializing
		{
			get { return this.initializing; }
		}

		internal TreeEventManager EventManager
		{
			get
			{
				if (this.eventManager == null)
					this.eventManager = new TreeEventManager();
				return this.eventManager;
			}
		}

		/// <summary>Whether the tree's nodes are kept in the user settings.</summary>
		public bool SaveSettings
		{
			get { return this.saveSettings; }
			set { this.saveSettings = value; }
		}

		/// <summary>The key the tree's settings are kept under (the control's name unless set).</summary>
		public string SettingsKey
		{
			get { return this.settingsKey ?? this.Name; }
			set
			{
				this.settingsKey = value;
				this.settings = null;
			}
		}

		private UltraTreeApplicationSettings Settings
		{
			get
			{
				if (this.settings == null)
					this.settings = new UltraTreeApplicationSettings(this.SettingsKey);
				return this.settings;
			}
		}

		/// <summary>Replaces the tree's nodes with those kept in the user settings (nothing when none are kept).</summary>
		void System.Configuration.IPersistComponentSettings.LoadComponentSettings()
		{
			byte[] data = this.Settings.BinaryData;
			if (data == null || data.Length == 0)
				return;
			UltraTreeStreamer streamer;
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream(data))
				streamer = (UltraTreeStreamer)new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Deserialize(stream);
			if (streamer.nodes == null)
				return;
			this.Nodes.Clear();
			foreach (UltraTreeNode node in streamer.nodes.TakeDeserializedNodes())
				this.Nodes.Add(node);
		}

		void System.Configuration.IPersistComponentSettings.ResetComponentSettings()
		{
			this.Settings.Reset();
		}

		/// <summary>Keeps the tree's nodes in the user settings (written through the tree's streamer).</summary>
		void System.Configuration.IPersistComponentSettings.SaveComponentSettings()
		{
			using (System.IO.MemoryStream stream = new System.IO.MemoryStream())
			{
				new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter().Serialize(stream, new UltraTreeStreamer(this));
				this.Settings.BinaryData = stream.ToArray();
			}
			this.Settings.Save();
		}

		#endregion // Licence, element and interfaces

		#region Nodes and keys

		/// <summary>The root nodes of the tree.</summary>
		public TreeNodesCollection Nodes
		{
			get
			{
				if (this.nodes == null)
				{
					this.nodes = new TreeNodesCollection(this, null);
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.nodes;
			}
		}

		private SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if (this.subObjectPropChangeHandler == null)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
				return this.subObjectPropChangeHandler;
			}
		}

		private void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.BumpMetricsVersion();
		}

		/// <summary>The keys of the tree's nodes (lower case), each with its node.</summary>
		internal HybridDictionary TreeNodeKeys
		{
			get
			{
				if (this.treeNodeKeys == null)
					this.treeNodeKeys = new HybridDictionary(true);
				return this.treeNodeKeys;
			}
		}

		/// <summary>The node with the key anywhere in the tree (null when none).</summary>
		public UltraTreeNode GetNodeByKey(string key)
		{
			if (string.IsNullOrEmpty(key))
				return null;
			return this.TreeNodeKeys[key] as UltraTreeNode;
		}

		/// <summary>Throws <see cref="ArgumentException"/> when a node of the tree has the key.</summary>
		internal void ValidateKeyDoesNotExist(string key)
		{
			if (!string.IsNullOrEmpty(key) && this.TreeNodeKeys.Contains(key))
				throw new ArgumentException("A node with the key '" + key + "' exists already.", "key");
		}

		/// <summary>Refuses a node whose key, or a descendant's key, another node of the tree has.</summary>
		internal void ValidateNewNodeKeys(UltraTreeNode node)
		{
			if (node.Control == this)
				return;
			this.ValidateKeyDoesNotExist(node.Key);
			if (node.HasNodes)
			{
				foreach (UltraTreeNode child in node.Nodes)
					this.ValidateNewNodeKeys(child);
			}
		}

		internal void AddNodeKey(UltraTreeNode node, bool includeDescendants)
		{
			if (node.Key.Length > 0)
				this.TreeNodeKeys[node.Key] = node;
			if (includeDescendants && node.HasNodes)
			{
				foreach (UltraTreeNode child in node.Nodes)
					this.AddNodeKey(child, true);
			}
		}

		internal void RemoveNodeKey(UltraTreeNode node, bool includeDescendants)
		{
			if (node.Key.Length > 0 && this.TreeNodeKeys[node.Key] == node)
				this.TreeNodeKeys.Remove(node.Key);
			if (includeDescendants && node.HasNodes)
			{
				foreach (UltraTreeNode child in node.Nodes)
					this.RemoveNodeKey(child, true);
			}
		}

		/// <summary>Called after a node (with its descendants) came into the tree.</summary>
		internal void OnNodeAdded(UltraTreeNode node)
		{
			this.AddNodeKey(node, true);
			this.OnNodesChanged();
		}

		/// <summary>Called before a node (with its descendants) leaves the tree: it stops being active and selected.</summary>
		internal void OnNodeRemoving(UltraTreeNode node)
		{
			if (this.activeNode != null && (this.activeNode == node || this.activeNode.IsDescendantOf(node)))
				this.activeNode = null;
			if (this.selectedNodes != null)
			{
				for (int i = this.selectedNodes.Count - 1; i >= 0; i--)
				{
					UltraTreeNode selected = this.selectedNodes[i];
					if (selected == node || selected.IsDescendantOf(node))
						this.selectedNodes.InternalRemove(selected);
				}
			}
			this.RemoveNodeKey(node, true);
		}

		/// <summary>Whether the node is about to be deleted by a cut (never: the stand-in cuts no nodes).</summary>
		internal bool IsMarkedForDeletion(UltraTreeNode node)
		{
			return false;
		}

		/// <summary>Whether a level has settings of its own.</summary>
		internal bool HasNodeLevelOverride(int level)
		{
			return this.nodeLevelOverrides != null && this.nodeLevelOverrides.Has(level);
		}

		/// <summary>The node settings of each level.</summary>
		public NodeLevelOverridesCollection NodeLevelOverrides
		{
			get
			{
				if (this.nodeLevelOverrides == null)
				{
					this.nodeLevelOverrides = new NodeLevelOverridesCollection();
					this.nodeLevelOverrides.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.nodeLevelOverrides;
			}
		}

		/// <summary>The node settings of the whole tree.</summary>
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

		internal bool HasOverride
		{
			get { return this.overrideObj != null; }
		}

		#endregion // Nodes and keys

		#region Visible nodes

		internal VisibleNodesManager VisibleNodesManager
		{
			get
			{
				if (this.visibleNodesManager == null)
					this.visibleNodesManager = new VisibleNodesManager(this);
				return this.visibleNodesManager;
			}
		}

		/// <summary>The nodes the tree shows (all ancestors expanded), in display order.</summary>
		internal ArrayList VisibleNodesArray
		{
			get { return this.VisibleNodesManager.VisibleNodes; }
		}

		/// <summary>Called after nodes were added, removed, moved, shown or hidden.</summary>
		internal void OnNodesChanged()
		{
			this.VisibleNodesManager.IsDirty = true;
			this.canBeSelectedVersion++;
			this.RefreshView();
		}

		internal void OnNodeExpandedChanged(UltraTreeNode node)
		{
			this.VisibleNodesManager.IsDirty = true;
			if (this.syncingView)
				return;
			TreeNode viewNode = this.FindViewNode(node);
			if (viewNode == null)
				return;
			this.syncingView = true;
			try
			{
				if (node.Expanded)
					viewNode.Expand();
				else
					viewNode.Collapse();
			}
			finally
			{
				this.syncingView = false;
			}
		}

		/// <summary>Shows the node's text and check state in the view.</summary>
		internal void OnNodeDisplayChanged(UltraTreeNode node)
		{
			TreeNode viewNode = this.FindViewNode(node);
			if (viewNode == null)
				return;
			bool syncing = this.syncingView;
			this.syncingView = true;
			try
			{
				viewNode.Text = node.Text;
				viewNode.Checked = node.CheckedState == CheckState.Checked;
			}
			finally
			{
				this.syncingView = syncing;
			}
		}

		/// <summary>The first node the tree shows.</summary>
		public UltraTreeNode FirstVisibleNode
		{
			get { return this.VisibleNodesArray.Count > 0 ? (UltraTreeNode)this.VisibleNodesArray[0] : null; }
		}

		/// <summary>The last node the tree shows.</summary>
		public UltraTreeNode LastVisibleNode
		{
			get { return this.VisibleNodesArray.Count > 0 ? (UltraTreeNode)this.VisibleNodesArray[this.VisibleNodesArray.Count - 1] : null; }
		}

		/// <summary>The node shown at the top of the view.</summary>
		public UltraTreeNode TopNode
		{
			get
			{
				UltraTreeNode top = this.view.TopNode == null ? null : (UltraTreeNode)this.view.TopNode.Tag;
				return top == null || top.Control != this || top.VisibleIndex < 0 ? this.FirstVisibleNode : top;
			}
			set
			{
				if (value != null && value.VisibleIndex < 0)
					return;
				TreeNode viewNode = this.FindViewNode(value);
				if (viewNode != null)
					this.view.TopNode = viewNode;
			}
		}

		internal UltraTreeNode InternalTopNode
		{
			get { return this.TopNode; }
		}

		/// <summary>How many nodes fit into the view (at least one).</summary>
		private int NodesPerPage
		{
			get
			{
				int itemHeight = this.view.ItemHeight > 0 ? this.view.ItemHeight : this.Font.Height + 2;
				return Math.Max(1, this.ClientSize.Height / itemHeight);
			}
		}

		/// <summary>The last node that fits into the view below the top node.</summary>
		internal UltraTreeNode BottomVisibleNode
		{
			get
			{
				UltraTreeNode top = this.TopNode;
				if (top == null)
					return null;
				int index = Math.Min(this.VisibleNodesArray.Count - 1, top.VisibleIndex + this.NodesPerPage - 1);
				return (UltraTreeNode)this.VisibleNodesArray[index];
			}
		}

		/// <summary>Whether every shown node fits into the view.</summary>
		internal bool AllVisibleNodesAreInView
		{
			get { return this.VisibleNodesArray.Count <= this.NodesPerPage; }
		}

		/// <summary>Scrolls so that the node is in the view.</summary>
		internal void ScrollNodeIntoView(UltraTreeNode node, bool includeChildNodes)
		{
			if (node == null || node.VisibleIndex < 0)
				return;
			TreeNode viewNode = this.FindViewNode(node);
			if (viewNode != null)
				viewNode.EnsureVisible();
		}

		/// <summary>Scrolls the view a page up or down.</summary>
		internal void ScrollLargeChange(ScrollEventType type)
		{
			UltraTreeNode top = this.TopNode;
			if (top == null)
				return;
			int index = top.VisibleIndex + (type == ScrollEventType.LargeDecrement ? -this.NodesPerPage : this.NodesPerPage);
			index = Math.Max(0, Math.Min(index, this.VisibleNodesArray.Count - this.NodesPerPage));
			this.TopNode = (UltraTreeNode)this.VisibleNodesArray[Math.Max(0, index)];
		}

		/// <summary>The vertical scroll position in pixels (the top node's place).</summary>
		internal int VScrollOriginOffSet
		{
			get { return this.TopNode == null ? 0 : this.TopNode.VerticalPosition; }
		}

		internal int GetScrollPosition(ScrollBarType scrollBarType)
		{
			return scrollBarType == ScrollBarType.vertical ? this.VScrollOriginOffSet : this.ScrollbarControl.HScrollPosition;
		}

		internal void ShowScrollBar(ScrollBarType scrollBarType, bool show)
		{
		}

		internal ScrollbarControl ScrollbarControl
		{
			get
			{
				if (this.scrollbarControl == null)
					this.scrollbarControl = new ScrollbarControl(this);
				return this.scrollbarControl;
			}
		}

		/// <summary>The area the nodes are shown in.</summary>
		internal Rectangle ViewableArea
		{
			get { return this.ClientRectangle; }
		}

		internal UltraTreeNode GetFirstActivateableNodeInTree(bool includeDisabled)
		{
			foreach (UltraTreeNode node in this.VisibleNodesArray)
			{
				if (includeDisabled || node.IsActivateable)
					return node;
			}
			return null;
		}

		internal UltraTreeNode GetLastActivateableNodeInTree(bool includeDisabled)
		{
			for (int i = this.VisibleNodesArray.Count - 1; i >= 0; i--)
			{
				UltraTreeNode node = (UltraTreeNode)this.VisibleNodesArray[i];
				if (includeDisabled || node.IsActivateable)
					return node;
			}
			return null;
		}

		#endregion // Visible nodes

		#region Active node and selection

		/// <summary>
		/// The active node (the one with the focus). Setting it raises BeforeActivate (a handler
		/// can cancel) and AfterActivate.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraTreeNode ActiveNode
		{
			get { return this.activeNode; }
			set
			{
				if (this.activeNode == value)
					return;
				if (value != null && value.Control != this)
					throw new ArgumentException("The node is not in this tree.", "value");
				CancelableNodeEventArgs before = new CancelableNodeEventArgs(value);
				this.FireEvent(TreeEventIds.BeforeActivate, before);
				if (before.Cancel)
					return;
				this.activeNode = value;
				this.activeCellColumn = null;
				this.ShowActiveNodeInView();
				if (value != null)
					this.FireEvent(TreeEventIds.AfterActivate, new NodeEventArgs(value));
			}
		}

		/// <summary>The selected nodes.</summary>
		[Browsable(false)]
		public SelectedNodesCollection SelectedNodes
		{
			get
			{
				if (this.selectedNodes == null)
					this.selectedNodes = new SelectedNodesCollection(false);
				return this.selectedNodes;
			}
		}

		/// <summary>Whether one selection may hold nodes of different collections.</summary>
		internal bool CanSelectAcrossCollections
		{
			get
			{
				return this.selectionBehavior == SelectionBehavior.ExtendedAcrossCollections
					|| this.selectionBehavior == SelectionBehavior.ExtendedAutoDragAcrossCollections;
			}
		}

		internal int CanBeSelectedVersion
		{
			get { return this.canBeSelectedVersion; }
		}

		/// <summary>
		/// Makes <paramref name="newSelection"/> the selection: BeforeSelect (a handler can
		/// cancel), then the change, then AfterSelect. False when cancelled.
		/// </summary>
		internal bool SelectNewSelection(SelectedNodesCollection newSelection)
		{
			BeforeSelectEventArgs before = new BeforeSelectEventArgs(newSelection);
			this.FireEvent(TreeEventIds.BeforeSelect, before);
			if (before.Cancel)
				return false;
			SelectedNodesCollection selection = this.SelectedNodes;
			selection.Clear();
			foreach (UltraTreeNode node in newSelection)
				selection.InternalAdd(node);
			this.FireEvent(TreeEventIds.AfterSelect, new SelectEventArgs(selection));
			return true;
		}

		/// <summary>The selection as it is, with <paramref name="node"/> added or taken out (and the rest dropped when <paramref name="clearExisting"/>).</summary>
		private SelectedNodesCollection ProposeSelection(UltraTreeNode node, bool select, bool clearExisting)
		{
			SelectedNodesCollection proposal = new SelectedNodesCollection(true);
			if (!clearExisting)
			{
				foreach (UltraTreeNode selected in this.SelectedNodes)
				{
					if (selected != node)
						proposal.InternalAdd(selected);
				}
			}
			if (select)
				proposal.InternalAdd(node);
			return proposal;
		}

		/// <summary>Selects or unselects the node; a node that allows only single selection replaces the selection.</summary>
		internal bool SetNodeSelected(UltraTreeNode node, bool value)
		{
			if (value && !node.CanBeSelected(false, true) && !node.CanBeSelected(true, true))
				return false;
			bool single = node.SelectionTypeResolved == SelectType.Single || node.SelectionTypeResolved == SelectType.SingleAutoDrag;
			bool clearExisting = value && (single || !node.CanBeSelected(false, true));
			return this.SelectNewSelection(this.ProposeSelection(node, value, clearExisting));
		}

		internal bool InternalSelectItem(UltraTreeNode node, bool clearExistingSelection, bool select)
		{
			return this.SelectNewSelection(this.ProposeSelection(node, select, clearExistingSelection));
		}

		/// <summary>
		/// Makes the node active and selects it: alone; from the pivot node on with
		/// <paramref name="shift"/> (extended selection); not at all with <paramref name="control"/>
		/// alone. False when there is no node or the activation was cancelled.
		/// </summary>
		internal bool SelectNode(UltraTreeNode node, bool shift, bool control)
		{
			if (node == null)
				return false;
			this.ActiveNode = node;
			if (this.ActiveNode != node)
				return false;
			if (control && !shift)
				return true;
			if (node.SelectionTypeResolved == SelectType.None)
				return true;
			bool extended = node.CanBeSelected(false, true) && node.SelectionTypeResolved != SelectType.Single && node.SelectionTypeResolved != SelectType.SingleAutoDrag;
			if (shift && extended && this.pivotItem != null && this.pivotItem.Control == this && this.pivotItem.VisibleIndex >= 0)
			{
				SelectedNodesCollection range = new SelectedNodesCollection(true);
				int from = Math.Min(this.pivotItem.VisibleIndex, node.VisibleIndex);
				int to = Math.Max(this.pivotItem.VisibleIndex, node.VisibleIndex);
				for (int i = from; i <= to; i++)
				{
					UltraTreeNode candidate = (UltraTreeNode)this.VisibleNodesArray[i];
					if (candidate.CanBeSelected(false, true))
						range.InternalAdd(candidate);
				}
				return this.SelectNewSelection(range);
			}
			this.pivotItem = node;
			return this.SelectNewSelection(this.ProposeSelection(node, true, true));
		}

		internal ISelectionManager GetSelectionManager()
		{
			return this;
		}

		/// <summary>Removes the nodes that may be deleted: BeforeDelete (a handler can cancel), the removal, AfterDelete.</summary>
		internal bool InternalDeleteNodesHelper(SelectedNodesCollection nodesToDelete)
		{
			if (nodesToDelete == null || nodesToDelete.Count == 0)
				return false;
			List<UltraTreeNode> deletable = new List<UltraTreeNode>();
			foreach (UltraTreeNode node in nodesToDelete)
			{
				if (node.AllowDeleteResolved)
					deletable.Add(node);
			}
			if (deletable.Count == 0)
				return false;
			BeforeNodesDeletedEventArgs before = new BeforeNodesDeletedEventArgs(deletable.ToArray());
			this.FireEvent(TreeEventIds.BeforeDelete, before);
			if (before.Cancel)
				return false;
			foreach (UltraTreeNode node in deletable)
				node.Remove();
			this.FireEvent(TreeEventIds.AfterDelete, EventArgs.Empty);
			return true;
		}

		/// <summary>Cutting nodes to the clipboard: the stand-in keeps no clipboard of nodes, so nothing is cut.</summary>
		internal bool CutSelectedNodesHelper(bool ignoreAllowCut, bool fireEvents)
		{
			return false;
		}

		/// <summary>Copying nodes to the clipboard: the stand-in keeps no clipboard of nodes, so nothing is copied.</summary>
		internal bool CopySelectedNodesHelper(bool ignoreAllowCopy, bool fireEvents)
		{
			return false;
		}

		/// <summary>Pasting nodes from the clipboard: the stand-in keeps no clipboard of nodes, so nothing is pasted.</summary>
		internal bool PasteNodes()
		{
			return false;
		}

		/// <summary>Whether nodes may be pasted into the root collection.</summary>
		internal bool AllowPasteResolved
		{
			get { return this.HasOverride && this.Override.AllowPaste == DefaultableBoolean.True; }
		}

		#endregion // Active node and selection

		#region ISelectionManager

		bool ISelectionManager.ActivateItem(ISelectableItem item)
		{
			UltraTreeNode node = item as UltraTreeNode;
			this.ActiveNode = node;
			return this.ActiveNode == node;
		}

		void ISelectionManager.ClearInitialSelection()
		{
			this.initialSelection = null;
		}

		bool ISelectionManager.DoesDragNeedScrollHorizontal(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}

		bool ISelectionManager.DoesDragNeedScrollVertical(Point mouseLocation, ref int timerInterval)
		{
			return false;
		}

		void ISelectionManager.DoDragScrollHorizontal(int timerInterval)
		{
		}

		void ISelectionManager.DoDragScrollVertical(int timerInterval)
		{
		}

		void ISelectionManager.EnterSnakingMode(ISelectableItem item)
		{
		}

		Control ISelectionManager.GetControl()
		{
			return this;
		}

		ISelectableItem ISelectionManager.GetPivotItem(ISelectableItem item)
		{
			return this.pivotItem;
		}

		/// <summary>The strategy of the node's resolved selection type (none for a node that can't be selected).</summary>
		ISelectionStrategy ISelectionManager.GetSelectionStrategy(ISelectableItem item)
		{
			UltraTreeNode node = item as UltraTreeNode;
			if (node == null)
				return null;
			if (this.selectionStrategies == null)
			{
				this.selectionStrategies = new SelectionStrategyBase[]
				{
					new SelectionStrategySingle(this), new SelectionStrategySingleAutoDrag(this), new SelectionStrategyExtended(this),
				};
			}
			switch (node.SelectionTypeResolved)
			{
				case SelectType.None:
					return null;
				case SelectType.Single:
					return this.selectionStrategies[0];
				case SelectType.SingleAutoDrag:
					return this.selectionStrategies[1];
				default:
					return this.selectionStrategies[2];
			}
		}

		bool ISelectionManager.IsItemSelectableWithCurrentSelection(ISelectableItem item)
		{
			UltraTreeNode node = item as UltraTreeNode;
			return node != null && node.CanBeSelected(false);
		}

		bool ISelectionManager.IsMaxSelectedItemsExceeded(ISelectableItem item)
		{
			return false;
		}

		ISelectableItem ISelectionManager.ItemNearestPoint(Point point, ISelectableItem item)
		{
			return this.GetNodeFromPoint(point);
		}

		void ISelectionManager.OnDragEnd(bool cancelled)
		{
		}

		void ISelectionManager.OnDragMove(ref MouseMessageInfo msginfo)
		{
		}

		bool ISelectionManager.OnDragStart(ISelectableItem dragObject, Point mousePosition)
		{
			return false;
		}

		void ISelectionManager.OnMouseUp(ref MouseMessageInfo msginfo)
		{
		}

		bool ISelectionManager.SelectItem(ISelectableItem item, bool forceToggle)
		{
			UltraTreeNode node = item as UltraTreeNode;
			return node != null && this.SetNodeSelected(node, !(forceToggle && node.Selected));
		}

		bool ISelectionManager.SelectRange(ISelectableItem item, bool forceToggle)
		{
			return this.SelectNode(item as UltraTreeNode, true, false);
		}

		void ISelectionManager.SetInitialSelection(ISelectableItem item)
		{
			this.initialSelection = new SelectedNodesCollection(true);
			foreach (UltraTreeNode node in this.SelectedNodes)
				this.initialSelection.InternalAdd(node);
		}

		void ISelectionManager.SetPivotItem(ISelectableItem item, bool isRangeSelect)
		{
			this.pivotItem = item as UltraTreeNode;
		}

		void ISelectionManager.TranslateItem(ref ISelectableItem item)
		{
		}

		bool ISelectionManager.UnselectItem(ISelectableItem item, bool forceToggle)
		{
			UltraTreeNode node = item as UltraTreeNode;
			return node != null && this.SetNodeSelected(node, false);
		}

		bool ISelectionManager.UnselectRange(ISelectableItem item, bool forceToggle)
		{
			UltraTreeNode node = item as UltraTreeNode;
			return node != null && this.SetNodeSelected(node, false);
		}

		#endregion // ISelectionManager

		#region Key actions

		internal KeyActionMappingsBase GetKeyActionMappings()
		{
			return this.KeyActionMappings;
		}

		internal long GetCurrentState()
		{
			return (long)this.CurrentState;
		}

		/// <summary>
		/// Performs the action a key is mapped to. The mappings name some actions differently from
		/// <see cref="PerformAction"/> (for example ToggleCheckbox for ToggleCheck); the
		/// "NoSelect" actions move the active node without selecting it (as with Ctrl held).
		/// </summary>
		internal bool PerformKeyAction(Enum actionCode, bool shiftKeyDown, bool ctlKeyDown)
		{
			UltraTreeAction action = (UltraTreeAction)actionCode;
			switch (action)
			{
				case UltraTreeAction.NextNodeNoSelect:
					return this.PerformAction(UltraTreeAction.NextNode, false, true);
				case UltraTreeAction.PrevNodeNoSelect:
					return this.PerformAction(UltraTreeAction.PrevNode, false, true);
				case UltraTreeAction.FirstNodeNoSelect:
					return this.PerformAction(UltraTreeAction.FirstNode, false, true);
				case UltraTreeAction.LastNodeNoSelect:
					return this.PerformAction(UltraTreeAction.LastNode, false, true);
				case UltraTreeAction.PageUpNoSelect:
					return this.PerformAction(UltraTreeAction.PageUp, false, true);
				case UltraTreeAction.PageDownNoSelect:
					return this.PerformAction(UltraTreeAction.PageDown, false, true);
				case UltraTreeAction.ExpandAllNode:
					return this.PerformAction(UltraTreeAction.ExpandAll, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ToggleCheckbox:
					return this.PerformToggleCheck();
				case UltraTreeAction.CheckOptionButton:
					return this.PerformAction(UltraTreeAction.CheckNode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ClearAllSelectedNodes:
					return this.PerformAction(UltraTreeAction.ClearSelection, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ExitEditModeAndSave:
					return this.PerformAction(UltraTreeAction.CommitAndExitEditMode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ScrollUp:
					return this.PerformAction(UltraTreeAction.PrevVisibleView, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ScrollDown:
					return this.PerformAction(UltraTreeAction.NextVisibleView, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ScrollTop:
					return this.PerformAction(UltraTreeAction.FirstVisibleView, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ScrollBottom:
					return this.PerformAction(UltraTreeAction.LastVisibleView, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ScrollPageUp:
					this.ScrollLargeChange(ScrollEventType.LargeDecrement);
					return true;
				case UltraTreeAction.ScrollPageDown:
					this.ScrollLargeChange(ScrollEventType.LargeIncrement);
					return true;
				case UltraTreeAction.PreviousCell:
					return this.PerformAction(UltraTreeAction.PrevCell, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.FirstCellInNode:
					return this.PerformAction(UltraTreeAction.FirstCellInSameRow, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.LastCellInNode:
					return this.PerformAction(UltraTreeAction.LastCellInSameRow, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.FirstCellInNodesCollection:
					return this.PerformAction(UltraTreeAction.FirstCellInFirstRow, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.LastCellInNodesCollection:
					return this.PerformAction(UltraTreeAction.LastCellInLastRow, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.FirstCellInTree:
					return this.PerformAction(UltraTreeAction.FirstCellInFirstNode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.LastCellInTree:
					return this.PerformAction(UltraTreeAction.LastCellInLastNode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.EnterEditModeOnCell:
					return this.PerformAction(UltraTreeAction.EnterCellEditMode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.ExitEditModeOnCellSaveChanges:
					return this.PerformAction(UltraTreeAction.CommitChangesAndExitEditMode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.UndoCellEdit:
					return this.PerformAction(UltraTreeAction.ExitCellEditMode, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.UndoNodeEdit:
					return this.PerformAction(UltraTreeAction.ExitEditWithoutChange, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.NextCellEnterEditMode:
					return this.PerformAction(UltraTreeAction.NextCellByTab, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.PreviousCellEnterEditMode:
					return this.PerformAction(UltraTreeAction.PrevCellByTab, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.DeactivateCell:
					return this.PerformAction(UltraTreeAction.ContextMenuKey, shiftKeyDown, ctlKeyDown);
				case UltraTreeAction.SelectNextControl:
				case UltraTreeAction.SelectPreviousControl:
					return this.Parent != null && this.Parent.SelectNextControl(this, action == UltraTreeAction.SelectNextControl, true, true, true);
				default:
					return this.PerformAction(action, shiftKeyDown, ctlKeyDown);
			}
		}

		/// <summary>Toggles the active node's check state (a check box node, or an unchecked option button).</summary>
		private bool PerformToggleCheck()
		{
			UltraTreeNode node = this.ActiveNode;
			if (node == null || !this.KeyActionMappings.IsActionAllowed(UltraTreeAction.ToggleCheckbox, (long)this.CurrentState))
				return false;
			node.CheckedState = node.NewCheckValue;
			return true;
		}

		#endregion // Key actions

		#region Label editing

		internal LabelEditNodeBase LabelEditNode
		{
			get
			{
				if (this.labelEditNode == null)
					this.labelEditNode = new LabelEditNodeBase(this);
				return this.labelEditNode;
			}
		}

		/// <summary>
		/// Ends editing the node's label: ValidateLabelEdit may cancel the new text; without
		/// <paramref name="cancel"/> the text is kept; AfterLabelEdit follows when <paramref name="fireEvents"/>.
		/// </summary>
		internal void EndEdit(UltraTreeNode node, bool cancel, bool fireEvents)
		{
			if (node == null || !node.IsEditing || this.inEndEdit)
				return;
			this.inEndEdit = true;
			try
			{
				string newText = this.LabelEditNode.Text;
				if (!cancel && fireEvents)
				{
					ValidateLabelEditEventArgs validate = new ValidateLabelEditEventArgs();
					this.FireEvent(TreeEventIds.ValidateLabelEdit, validate);
					cancel = validate.Cancel;
				}
				this.LabelEditNode.Active = false;
				node.InternalSetEditing(false);
				if (!cancel && newText != null)
					node.Text = newText;
				this.oldLabelEditText = null;
				if (fireEvents)
					this.FireEvent(TreeEventIds.AfterLabelEdit, new NodeEventArgs(node));
			}
			finally
			{
				this.inEndEdit = false;
			}
		}

		/// <summary>Whether the nodes show their labels only (the standard view style).</summary>
		internal bool IsViewStyleStandard
		{
			get { return this.ViewStyleResolved == ViewStyle.Standard; }
		}

		internal bool IsViewStyleOutlookExpress
		{
			get { return this.ViewStyleResolved == ViewStyle.OutlookExpress; }
		}

		internal ViewStyle ViewStyleResolved
		{
			get { return this.viewStyle == ViewStyle.Default ? ViewStyle.Standard : this.viewStyle; }
		}

		internal void HookIntoEditorEvents(EmbeddableEditorBase editor)
		{
		}

		internal void AccessibilityNotifyClientsInternal(AccessibleEvents accEvent, int childID)
		{
			this.AccessibilityNotifyClients(accEvent, childID);
		}

		internal AccessibleObject CreateNodeAccessibilityInstance(UltraTreeNode node)
		{
			return new AccessibleObject();
		}

		internal UltraTreeEditorOwner EditorOwner
		{
			get
			{
				if (this.editorOwner == null)
					this.editorOwner = new UltraTreeEditorOwner(this);
				return this.editorOwner;
			}
		}

		internal bool IsOnNodePropertyEditor
		{
			get { return this.isOnNodePropertyEditor; }
		}

		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		internal System.Windows.Forms.Timer MouseDownTimer
		{
			get
			{
				if (this.mouseDownTimerField == null)
					this.mouseDownTimerField = new System.Windows.Forms.Timer();
				return this.mouseDownTimerField;
			}
		}

		internal ToolTip ToolTip
		{
			get
			{
				if (this.toolTip == null)
					this.toolTip = new ToolTip(this);
				return this.toolTip;
			}
		}

		internal UltraTreeNode ShowingTipForNode
		{
			get { return this.showingTipForNode; }
			set { this.showingTipForNode = value; }
		}

		#endregion // Label editing

		#region Cells and column sets

		/// <summary>The column sets and the column settings of the tree.</summary>
		public UltraTreeColumnSettings ColumnSettings
		{
			get
			{
				if (this.columnSettings == null)
					this.columnSettings = new UltraTreeColumnSettings(this);
				return this.columnSettings;
			}
		}

		/// <summary>The column of the active cell of the active node (null when no cell is active).</summary>
		internal UltraTreeNodeColumn ActiveCellColumn
		{
			get { return this.activeCellColumn; }
		}

		internal bool HasActiveCell
		{
			get { return this.activeNode != null && this.activeCellColumn != null; }
		}

		internal bool IsCellInEditMode
		{
			get { return false; }
		}

		/// <summary>Makes <paramref name="node"/> active and the cell of <paramref name="column"/> its active cell (none when null).</summary>
		internal bool SetActiveCellHelper(UltraTreeNode node, UltraTreeNodeColumn column)
		{
			if (node != this.ActiveNode)
			{
				this.ActiveNode = node;
				if (this.ActiveNode != node)
					return false;
			}
			this.activeCellColumn = column;
			return true;
		}

		/// <summary>Makes the next cell of the active node's layout active.</summary>
		internal bool PerformActionNextCell()
		{
			CellNavigator navigator = new CellNavigator(this.ActiveNode);
			LightweightCell cell = navigator.NextCell;
			return cell != null && this.SetActiveCellHelper(cell.Node, cell.DataColumn);
		}

		internal bool PerformActionPreviousCell()
		{
			CellNavigator navigator = new CellNavigator(this.ActiveNode);
			LightweightCell cell = navigator.PreviousCell;
			return cell != null && this.SetActiveCellHelper(cell.Node, cell.DataColumn);
		}

		/// <summary>Every nodes collection of the tree (with <paramref name="includeCollapsed"/>, those under collapsed nodes too).</summary>
		internal ArrayList GetAllNodesCollections(bool includeCollapsed)
		{
			ArrayList list = new ArrayList();
			this.AddNodesCollections(list, this.Nodes, includeCollapsed);
			return list;
		}

		private void AddNodesCollections(ArrayList list, TreeNodesCollection collection, bool includeCollapsed)
		{
			list.Add(collection);
			foreach (UltraTreeNode node in collection)
			{
				if (node.HasNodes && (includeCollapsed || node.Expanded))
					this.AddNodesCollections(list, node.Nodes, includeCollapsed);
			}
		}

		/// <summary>Adds the nodes collections whose nodes show <paramref name="columnSet"/>.</summary>
		internal void GetAssociatedNodesCollections(ref ArrayList list, TreeNodesCollection startCollection, UltraTreeColumnSet columnSet, bool includeCollapsed)
		{
			if (list == null)
				list = new ArrayList();
			foreach (TreeNodesCollection collection in this.GetAllNodesCollections(includeCollapsed))
			{
				if (collection.Count > 0 && collection[0].DisplayColumnSetResolved == columnSet)
					list.Add(collection);
			}
		}

		/// <summary>Adds the nodes that show <paramref name="columnSet"/>.</summary>
		internal void GetAssociatedNodes(ref ArrayList list, TreeNodesCollection startCollection, UltraTreeColumnSet columnSet)
		{
			if (list == null)
				list = new ArrayList();
			foreach (TreeNodesCollection collection in this.GetAllNodesCollections(true))
			{
				foreach (UltraTreeNode node in collection)
				{
					if (node.DisplayColumnSetResolved == columnSet)
						list.Add(node);
				}
			}
		}

		#endregion // Cells and column sets

		#region Metrics and appearance (plain)

		/// <summary>The appearance of the tree's background and border.</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearanceHolder.Appearance;
			}
		}

		internal bool HasAppearance
		{
			get { return this.appearanceHolder != null && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>The node under the mouse while the tree hot-tracks (null when none).</summary>
		internal UltraTreeNode HotTrackingNode
		{
			get { return this.hotTrackingNode; }
			set { this.hotTrackingNode = value; }
		}

		internal bool IsViewStyleFreeForm
		{
			get { return this.ViewStyleResolved == ViewStyle.FreeForm; }
		}

		/// <summary>The opacity of the expansion indicators (opaque: the plain tree does not fade them).</summary>
		internal short expansionIndicatorAlpha = 255;

		internal Color ImageTransparentColorResolved
		{
			get { return Color.Transparent; }
		}

		internal int ImagePadding
		{
			get { return DEFAULT_IMAGE_PADDING; }
		}

		internal Size LeftImagesSize
		{
			get { return new Size(DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE); }
		}

		internal Size RightImagesSize
		{
			get { return new Size(DEFAULT_IMAGES_SIZE, DEFAULT_IMAGES_SIZE); }
		}

		internal Image ExpansionIndicatorImageCollapsedResolved
		{
			get { return this.expansionIndicatorImageCollapsed; }
		}

		internal Image ExpansionIndicatorImageExpandedResolved
		{
			get { return this.expansionIndicatorImageExpanded; }
		}

		internal Image ExpansionIndicatorImageCollapsedHotTrackedResolved
		{
			get { return this.expansionIndicatorImageCollapsedHotTracked; }
		}

		internal Image ExpansionIndicatorImageExpandedHotTrackedResolved
		{
			get { return this.expansionIndicatorImageExpandedHotTracked; }
		}

		/// <summary>Whether the tree has been painted once.</summary>
		internal bool HasPainted
		{
			get { return this.hasPainted; }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			this.hasPainted = true;
		}

		internal bool AutoScrollHorizontalResolved
		{
			get { return this.autoScrollHorizontal == DefaultableBoolean.True; }
		}

		/// <summary>Scrolls horizontally to the position (at once: the plain tree does not animate).</summary>
		internal void StartHorizontalScrollAnimationTimer(int target)
		{
			this.ScrollbarControl.HScrollPosition = target;
		}

		/// <summary>Keeps a node to bring into view once the tree has been painted.</summary>
		internal void SetPendingBringIntoViewInfo(UltraTreeNode node, bool includeChildNodes, bool includeHorizontal, bool includeVertical, bool leftOnly)
		{
			this.pendingBringIntoViewInfo = new UltraTreeNode.BringIntoViewInfo(node, includeChildNodes);
			this.ScrollNodeIntoView(node, includeChildNodes);
		}

		/// <summary>How an extended selection treats nodes of other collections.</summary>
		public SelectionBehavior SelectionBehavior
		{
			get { return this.selectionBehavior; }
			set { this.selectionBehavior = value; }
		}

		/// <summary>The editor the tree's override assigns to the nodes.</summary>
		internal EmbeddableEditorBase EditorResolved
		{
			get { return this.HasOverride ? this.Override.EditorResolved : null; }
		}

		/// <summary>The editor nodes use when none is assigned: a plain text editor.</summary>
		internal EmbeddableEditorBase DefaultEditor
		{
			get
			{
				if (this.defaultEditor == null)
					this.defaultEditor = new EditorWithText();
				return this.defaultEditor;
			}
		}

		internal bool LabelEditResolved
		{
			get { return this.HasOverride && this.Override.LabelEdit == DefaultableBoolean.True; }
		}

		internal ShowExpansionIndicator ShowExpansionIndicatorResolved
		{
			get { return this.HasOverride && this.Override.ShouldSerializeShowExpansionIndicator() ? this.Override.ShowExpansionIndicator : ShowExpansionIndicator.CheckOnDisplay; }
		}

		internal bool HotTrackingResolved
		{
			get { return this.HasOverride && this.Override.HotTracking == DefaultableBoolean.True; }
		}

		internal NodeDoubleClickAction NodeDoubleClickActionResolved
		{
			get { return this.HasOverride && this.Override.ShouldSerializeNodeDoubleClickAction() ? this.Override.NodeDoubleClickAction : NodeDoubleClickAction.ToggleExpansion; }
		}

		/// <summary>Whether nodes may be deleted (they may unless the tree's override forbids it).</summary>
		internal bool AllowDeleteResolved
		{
			get { return !this.HasOverride || this.Override.AllowDelete != DefaultableBoolean.False; }
		}

		internal AllowAutoDragExpand AllowAutoDragExpandResolved
		{
			get { return this.HasOverride && this.Override.ShouldSerializeAllowAutoDragExpand() ? this.Override.AllowAutoDragExpand : AllowAutoDragExpand.ExpandOnDragHoverIfExpansionIndicator; }
		}

		internal TipStyleNode TipStyleNodeResolved
		{
			get { return this.HasOverride && this.Override.ShouldSerializeTipStyleNode() ? this.Override.TipStyleNode : TipStyleNode.Show; }
		}

		internal DefaultableBoolean DrawImageBackgroundResolved
		{
			get { return this.HasOverride && this.Override.ShouldSerializeDrawImageBackground() ? this.Override.DrawImageBackground : DefaultableBoolean.False; }
		}

		internal bool AllowCopyResolved
		{
			get { return this.HasOverride && this.Override.AllowCopy == DefaultableBoolean.True; }
		}

		internal bool AllowCutResolved
		{
			get { return this.HasOverride && this.Override.AllowCut == DefaultableBoolean.True; }
		}

		internal int MetricsVersion
		{
			get { return this.metricsVersion; }
		}

		/// <summary>Marks every measured size as stale.</summary>
		internal void BumpMetricsVersion()
		{
			this.metricsVersion++;
			this.Invalidate();
		}

		/// <summary>The border of the control.</summary>
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; }
		}

		internal UIElementBorderStyle BorderStyleResolved
		{
			get { return this.borderStyle == UIElementBorderStyle.Default ? UIElementBorderStyle.Solid : this.borderStyle; }
		}

		internal void ResolveBorderProperties(ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if ((requestedProps & AppearancePropFlags.BorderColor) != 0)
			{
				appData.BorderColor = defaultBorderColor;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}
		}

		internal bool UseOsThemesResolved
		{
			get { return false; }
		}

		internal UltraTreeDisplayStyle DisplayStyleResolved
		{
			get { return this.displayStyle == UltraTreeDisplayStyle.Default ? UltraTreeDisplayStyle.Standard : this.displayStyle; }
		}

		internal bool DrawsFocusRectResolved
		{
			get { return this.drawsFocusRect != DefaultableBoolean.False; }
		}

		internal bool IsInFullRowSelectMode
		{
			get { return this.fullRowSelect && this.IsViewStyleStandard; }
		}

		internal bool OptimizeElementRegeneration
		{
			get { return this.optimizeElementRegeneration; }
		}

		internal int IndentResolved
		{
			get { return DEFAULT_INDENT; }
		}

		internal Color ExpansionIndicatorColorResolved
		{
			get { return defaultExpansionIndicatorColor; }
		}

		internal Color NodeConnectorColorResolved
		{
			get { return defaultNodeConnectorColor; }
		}

		internal NodeConnectorStyle NodeConnectorStyleResolved
		{
			get { return this.nodeConnectorStyle == NodeConnectorStyle.Default ? defaultNodeConnectorStyle : this.nodeConnectorStyle; }
		}

		/// <summary>The appearances the tree's objects refer to by key.</summary>
		public AppearancesCollection Appearances
		{
			get
			{
				if (this.appearances == null)
					this.appearances = new AppearancesCollection(this);
				return this.appearances;
			}
		}

		/// <summary>Makes the colour of the image transparent (the plain images have none to make).</summary>
		internal static void ApplyTransparentColor(ImageUIElement imageElement, Color transparentColor)
		{
		}

		/// <summary>Writes the tree's layout into the serialization data of its streamer: its nodes.</summary>
		internal void SerializationHelper(SerializationInfo info, StreamingContext context)
		{
			if (this.nodes != null && this.nodes.Count > 0)
				info.AddValue("Nodes", this.nodes);
		}

		#endregion // Metrics and appearance (plain)

		#region The plain view

		/// <summary>Builds the view's nodes anew from the tree's nodes (not while the tree is updating or being set up).</summary>
		private void RefreshView()
		{
			if (this.initializing || this.IsUpdating)
				return;
			this.syncingView = true;
			try
			{
				this.view.BeginUpdate();
				this.view.CheckBoxes = this.HasOverride && this.Override.NodeStyle != NodeStyle.Default && this.Override.NodeStyle != NodeStyle.Standard;
				this.view.Nodes.Clear();
				if (this.nodes != null)
					this.AddViewNodes(this.view.Nodes, this.nodes);
				this.view.EndUpdate();
			}
			finally
			{
				this.syncingView = false;
			}
			this.ShowActiveNodeInView();
		}

		private void AddViewNodes(TreeNodeCollection viewNodes, TreeNodesCollection treeNodes)
		{
			foreach (UltraTreeNode node in treeNodes)
			{
				if (!node.Visible)
					continue;
				TreeNode viewNode = new TreeNode(node.Text);
				viewNode.Tag = node;
				viewNode.Checked = node.CheckedState == CheckState.Checked;
				viewNodes.Add(viewNode);
				if (node.HasNodes)
					this.AddViewNodes(viewNode.Nodes, node.Nodes);
				if (node.Expanded)
					viewNode.Expand();
			}
		}

		public override void EndUpdate(bool invalidate)
		{
			base.EndUpdate(invalidate);
			if (!this.IsUpdating)
				this.RefreshView();
		}

		private TreeNode FindViewNode(UltraTreeNode node)
		{
			if (node == null)
				return null;
			TreeNodeCollection viewNodes;
			if (node.Parent == null)
				viewNodes = this.view.Nodes;
			else
			{
				TreeNode parentView = this.FindViewNode(node.Parent);
				if (parentView == null)
					return null;
				viewNodes = parentView.Nodes;
			}
			foreach (TreeNode viewNode in viewNodes)
			{
				if (viewNode.Tag == node)
					return viewNode;
			}
			return null;
		}

		private void ShowActiveNodeInView()
		{
			if (this.syncingView)
				return;
			this.syncingView = true;
			try
			{
				this.view.SelectedNode = this.FindViewNode(this.activeNode);
			}
			finally
			{
				this.syncingView = false;
			}
		}

		private void OnViewBeforeExpand(object sender, TreeViewCancelEventArgs e)
		{
			this.OnViewExpanding(e, true);
		}

		private void OnViewBeforeCollapse(object sender, TreeViewCancelEventArgs e)
		{
			this.OnViewExpanding(e, false);
		}

		/// <summary>Expanding or collapsing in the view goes through the node, so the tree's events are raised and a handler can cancel.</summary>
		private void OnViewExpanding(TreeViewCancelEventArgs e, bool expand)
		{
			if (this.syncingView)
				return;
			UltraTreeNode node = e.Node.Tag as UltraTreeNode;
			if (node == null)
				return;
			this.syncingView = true;
			try
			{
				node.Expanded = expand;
			}
			finally
			{
				this.syncingView = false;
			}
			if (node.Expanded != expand)
				e.Cancel = true;
		}

		/// <summary>
		/// Checking a node's box in the view sets the node's check state through the tree
		/// (BeforeCheck can cancel); the view's box then shows the node's state.
		/// </summary>
		private void OnViewBeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if (this.syncingView)
				return;
			UltraTreeNode node = e.Node.Tag as UltraTreeNode;
			if (node == null)
				return;
			node.CheckedState = node.IsStyleCheckBox || node.IsStyleOptionButton ? node.NewCheckValue : (e.Node.Checked ? CheckState.Unchecked : CheckState.Checked);
			e.Cancel = true;
			this.OnNodeDisplayChanged(node);
		}

		/// <summary>Selecting in the view activates and selects the node through the tree (BeforeActivate or BeforeSelect can cancel).</summary>
		private void OnViewBeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (this.syncingView)
				return;
			UltraTreeNode node = e.Node.Tag as UltraTreeNode;
			if (node == null)
				return;
			this.syncingView = true;
			try
			{
				this.SelectNode(node, false, false);
			}
			finally
			{
				this.syncingView = false;
			}
			if (this.activeNode != node)
				e.Cancel = true;
		}

		/// <summary>
		/// Performs, in their order, the actions of every key-action mapping that applies to the
		/// key in the tree's state before the key (Space, for example, clears the selection,
		/// selects the active node and toggles its check box). False when no mapping applies.
		/// </summary>
		internal bool ProcessKeyActions(Keys keyData)
		{
			long state = (long)this.CurrentState;
			Keys keyCode = keyData & Keys.KeyCode;
			Infragistics.Win.SpecialKeys special = 0;
			if ((keyData & Keys.Alt) != 0)
				special |= Infragistics.Win.SpecialKeys.Alt;
			if ((keyData & Keys.Control) != 0)
				special |= Infragistics.Win.SpecialKeys.Ctrl;
			if ((keyData & Keys.Shift) != 0)
				special |= Infragistics.Win.SpecialKeys.Shift;
			bool matched = false;
			foreach (TreeKeyActionMapping mapping in this.KeyActionMappings)
			{
				if (!mapping.Matches(keyCode, state, special))
					continue;
				matched = true;
				this.PerformKeyAction(mapping.ActionCode, (keyData & Keys.Shift) != 0, (keyData & Keys.Control) != 0);
			}
			return matched;
		}

		/// <summary>The WinForms tree view that shows the nodes; keys mapped to the tree's key actions perform those and nothing else.</summary>
		private sealed class PlainTreeView : TreeView
		{
			private readonly UltraTree tree;

			internal PlainTreeView(UltraTree tree)
			{
				this.tree = tree;
			}

			protected override void OnKeyDown(KeyEventArgs e)
			{
				if (this.tree.ProcessKeyActions(e.KeyData))
				{
					e.Handled = true;
					return;
				}
				base.OnKeyDown(e);
			}
		}

		#endregion // The plain view

		#region Events

		/// <summary>Raises <see cref="AfterActivate"/>.</summary>
		protected virtual void OnAfterActivate(NodeEventArgs e)
		{
			AfterNodeChangedEventHandler handler = this.EventsOptimized[EVENT_AFTERACTIVATE] as AfterNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCheck"/>.</summary>
		protected virtual void OnAfterCheck(NodeEventArgs e)
		{
			AfterNodeChangedEventHandler handler = this.EventsOptimized[EVENT_AFTERCHECK] as AfterNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCollapse"/>.</summary>
		protected virtual void OnAfterCollapse(NodeEventArgs e)
		{
			AfterNodeChangedEventHandler handler = this.EventsOptimized[EVENT_AFTERCOLLAPSE] as AfterNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCopy"/>.</summary>
		protected virtual void OnAfterCopy(AfterCopyEventArgs e)
		{
			AfterCopyEventHandler handler = this.EventsOptimized[EVENT_AFTERCOPY] as AfterCopyEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCut"/>.</summary>
		protected virtual void OnAfterCut(AfterCutEventArgs e)
		{
			AfterCutEventHandler handler = this.EventsOptimized[EVENT_AFTERCUT] as AfterCutEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterDelete"/>.</summary>
		protected virtual void OnAfterDelete(EventArgs e)
		{
			ChangedEventHandler handler = this.EventsOptimized[EVENT_AFTERDELETE] as ChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterExpand"/>.</summary>
		protected virtual void OnAfterExpand(NodeEventArgs e)
		{
			AfterNodeChangedEventHandler handler = this.EventsOptimized[EVENT_AFTEREXPAND] as AfterNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterLabelEdit"/>.</summary>
		protected virtual void OnAfterLabelEdit(NodeEventArgs e)
		{
			AfterNodeChangedEventHandler handler = this.EventsOptimized[EVENT_AFTERLABELEDIT] as AfterNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterPaste"/>.</summary>
		protected virtual void OnAfterPaste(AfterPasteEventArgs e)
		{
			AfterPasteEventHandler handler = this.EventsOptimized[EVENT_AFTERPASTE] as AfterPasteEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterSelect"/>.</summary>
		protected virtual void OnAfterSelect(SelectEventArgs e)
		{
			AfterNodeSelectEventHandler handler = this.EventsOptimized[EVENT_AFTERSELECT] as AfterNodeSelectEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeActivate"/>.</summary>
		protected virtual void OnBeforeActivate(CancelableNodeEventArgs e)
		{
			BeforeNodeChangedEventHandler handler = this.EventsOptimized[EVENT_BEFOREACTIVATE] as BeforeNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCheck"/>.</summary>
		protected virtual void OnBeforeCheck(BeforeCheckEventArgs e)
		{
			BeforeCheckEventHandler handler = this.EventsOptimized[EVENT_BEFORECHECK] as BeforeCheckEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCollapse"/>.</summary>
		protected virtual void OnBeforeCollapse(CancelableNodeEventArgs e)
		{
			BeforeNodeChangedEventHandler handler = this.EventsOptimized[EVENT_BEFORECOLLAPSE] as BeforeNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCopy"/>.</summary>
		protected virtual void OnBeforeCopy(BeforeCopyEventArgs e)
		{
			BeforeCopyEventHandler handler = this.EventsOptimized[EVENT_BEFORECOPY] as BeforeCopyEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCut"/>.</summary>
		protected virtual void OnBeforeCut(BeforeCutEventArgs e)
		{
			BeforeCutEventHandler handler = this.EventsOptimized[EVENT_BEFORECUT] as BeforeCutEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeDelete"/>.</summary>
		protected virtual void OnBeforeDelete(BeforeNodesDeletedEventArgs e)
		{
			BeforeNodeDeleteChangedEventHandler handler = this.EventsOptimized[EVENT_BEFOREDELETE] as BeforeNodeDeleteChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeLabelEdit"/>.</summary>
		protected virtual void OnBeforeLabelEdit(CancelableNodeEventArgs e)
		{
			BeforeNodeChangedEventHandler handler = this.EventsOptimized[EVENT_BEFORELABELEDIT] as BeforeNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeExpand"/>.</summary>
		protected virtual void OnBeforeExpand(CancelableNodeEventArgs e)
		{
			BeforeNodeChangedEventHandler handler = this.EventsOptimized[EVENT_BEFOREEXPAND] as BeforeNodeChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforePaste"/>.</summary>
		protected virtual void OnBeforePaste(BeforePasteEventArgs e)
		{
			BeforePasteEventHandler handler = this.EventsOptimized[EVENT_BEFOREPASTE] as BeforePasteEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeSelect"/>.</summary>
		protected virtual void OnBeforeSelect(BeforeSelectEventArgs e)
		{
			BeforeNodeSelectEventHandler handler = this.EventsOptimized[EVENT_BEFORESELECT] as BeforeNodeSelectEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="PasteError"/>.</summary>
		protected virtual void OnPasteError(PasteErrorEventArgs e)
		{
			PasteErrorEventHandler handler = this.EventsOptimized[EVENT_PASTEERROR] as PasteErrorEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="Scroll"/>.</summary>
		protected virtual void OnScroll(TreeScrollEventArgs e)
		{
			TreeScrollEventHandler handler = this.EventsOptimized[EVENT_SCROLL] as TreeScrollEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="SelectionDragStart"/>.</summary>
		protected virtual void OnSelectionDragStart()
		{
			EventHandler handler = this.EventsOptimized[EVENT_SELECTIONDRAGSTART] as EventHandler;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		/// <summary>Raises <see cref="ValidateLabelEdit"/>.</summary>
		protected virtual void OnValidateLabelEdit(ValidateLabelEditEventArgs e)
		{
			ValidateLabelEditEventHandler handler = this.EventsOptimized[EVENT_VALIDATELABELEDIT] as ValidateLabelEditEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterNodeLayoutItemResize"/>.</summary>
		protected virtual void OnAfterNodeLayoutItemResize(AfterNodeLayoutItemResizeEventArgs e)
		{
			AfterNodeLayoutItemResizeEventHandler handler = this.EventsOptimized[EVENT_AFTERNODELAYOUTITEMRESIZE] as AfterNodeLayoutItemResizeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterSortChange"/>.</summary>
		protected virtual void OnAfterSortChange(AfterSortChangeEventArgs e)
		{
			AfterSortChangeEventHandler handler = this.EventsOptimized[EVENT_AFTERSORTCHANGE] as AfterSortChangeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeNodeLayoutItemResize"/>.</summary>
		protected virtual void OnBeforeNodeLayoutItemResize(BeforeNodeLayoutItemResizeEventArgs e)
		{
			BeforeNodeLayoutItemResizeEventHandler handler = this.EventsOptimized[EVENT_BEFORENODELAYOUTITEMRESIZE] as BeforeNodeLayoutItemResizeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeSortChange"/>.</summary>
		protected virtual void OnBeforeSortChange(BeforeSortChangeEventArgs e)
		{
			BeforeSortChangeEventHandler handler = this.EventsOptimized[EVENT_BEFORESORTCHANGE] as BeforeSortChangeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="InitializeDataNode"/>.</summary>
		protected virtual void OnInitializeDataNode(InitializeDataNodeEventArgs e)
		{
			InitializeDataNodeEventHandler handler = this.EventsOptimized[EVENT_INITIALIZEDATANODE] as InitializeDataNodeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeDataNodesCollectionPopulated"/>.</summary>
		protected virtual void OnBeforeDataNodesCollectionPopulated(BeforeDataNodesCollectionPopulatedEventArgs e)
		{
			BeforeDataNodesCollectionPopulatedEventHandler handler = this.EventsOptimized[EVENT_BEFORENODESCOLLECTIONPOPULATED] as BeforeDataNodesCollectionPopulatedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterDataNodesCollectionPopulated"/>.</summary>
		protected virtual void OnAfterDataNodesCollectionPopulated(AfterDataNodesCollectionPopulatedEventArgs e)
		{
			AfterDataNodesCollectionPopulatedEventHandler handler = this.EventsOptimized[EVENT_AFTERNODESCOLLECTIONPOPULATED] as AfterDataNodesCollectionPopulatedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="ColumnSetGenerated"/>.</summary>
		protected virtual void OnColumnSetGenerated(ColumnSetGeneratedEventArgs e)
		{
			ColumnSetGeneratedEventHandler handler = this.EventsOptimized[EVENT_COLUMNSETGENERATED] as ColumnSetGeneratedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeColumnMoved"/>.</summary>
		protected virtual void OnBeforeColumnMoved(BeforeColumnMovedEventArgs e)
		{
			BeforeColumnMovedEventHandler handler = this.EventsOptimized[EVENT_BEFORECOLUMNMOVED] as BeforeColumnMovedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterColumnMoved"/>.</summary>
		protected virtual void OnAfterColumnMoved(AfterColumnMovedEventArgs e)
		{
			AfterColumnMovedEventHandler handler = this.EventsOptimized[EVENT_AFTERCOLUMNMOVED] as AfterColumnMovedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeNodeLayoutItemSpanResize"/>.</summary>
		protected virtual void OnBeforeNodeLayoutItemSpanResize(BeforeNodeLayoutItemSpanResizeEventArgs e)
		{
			BeforeNodeLayoutItemSpanResizeEventHandler handler = this.EventsOptimized[EVENT_BEFORENODELAYOUTITEMSPANRESIZE] as BeforeNodeLayoutItemSpanResizeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterNodeLayoutItemSpanResize"/>.</summary>
		protected virtual void OnAfterNodeLayoutItemSpanResize(AfterNodeLayoutItemSpanResizeEventArgs e)
		{
			AfterNodeLayoutItemSpanResizeEventHandler handler = this.EventsOptimized[EVENT_AFTERNODELAYOUTITEMSPANRESIZE] as AfterNodeLayoutItemSpanResizeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCellActivate"/>.</summary>
		protected virtual void OnBeforeCellActivate(BeforeCellActivateEventArgs e)
		{
			BeforeCellActivateEventHandler handler = this.EventsOptimized[EVENT_BEFORECELLACTIVATE] as BeforeCellActivateEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCellDeactivate"/>.</summary>
		protected virtual void OnBeforeCellDeactivate(BeforeCellDeactivateEventArgs e)
		{
			BeforeCellDeactivateEventHandler handler = this.EventsOptimized[EVENT_BEFORECELLDEACTIVATE] as BeforeCellDeactivateEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCellActivate"/>.</summary>
		protected virtual void OnAfterCellActivate(EventArgs e)
		{
			EventHandler handler = this.EventsOptimized[EVENT_AFTERCELLACTIVATE] as EventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCellEnterEditMode"/>.</summary>
		protected virtual void OnBeforeCellEnterEditMode(BeforeCellEnterEditModeEventArgs e)
		{
			BeforeCellEnterEditModeEventHandler handler = this.EventsOptimized[EVENT_BEFORECELLENTEREDITMODE] as BeforeCellEnterEditModeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCellEnterEditMode"/>.</summary>
		protected virtual void OnAfterCellEnterEditMode(AfterCellEnterEditModeEventArgs e)
		{
			AfterCellEnterEditModeEventHandler handler = this.EventsOptimized[EVENT_AFTERCELLENTEREDITMODE] as AfterCellEnterEditModeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="BeforeCellExitEditMode"/>.</summary>
		protected virtual void OnBeforeCellExitEditMode(BeforeCellExitEditModeEventArgs e)
		{
			BeforeCellExitEditModeEventHandler handler = this.EventsOptimized[EVENT_BEFORECELLEXITEDITMODE] as BeforeCellExitEditModeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="AfterCellExitEditMode"/>.</summary>
		protected virtual void OnAfterCellExitEditMode(AfterCellExitEditModeEventArgs e)
		{
			AfterCellExitEditModeEventHandler handler = this.EventsOptimized[EVENT_AFTERCELLEXITEDITMODE] as AfterCellExitEditModeEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="CellValueChanged"/>.</summary>
		protected virtual void OnCellValueChanged(CellValueChangedEventArgs e)
		{
			CellValueChangedEventHandler handler = this.EventsOptimized[EVENT_CELLVALUECHANGED] as CellValueChangedEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Raises <see cref="DataError"/>.</summary>
		protected virtual void OnDataError(DataErrorEventArgs e)
		{
			DataErrorEventHandler handler = this.EventsOptimized[EVENT_DATAERROR] as DataErrorEventHandler;
			if (handler != null)
				handler(this, e);
		}

		/// <summary>Called for CellValidationError; the tree offers no event for it.</summary>
		protected virtual void OnCellValidationError(CellValidationErrorEventArgs e)
		{
		}

		/// <summary>Called for AfterNodeUpdate; the tree offers no event for it.</summary>
		protected virtual void OnAfterNodeUpdate(NodeEventArgs e)
		{
		}

		/// <summary>Called for AfterNodeCancelUpdate; the tree offers no event for it.</summary>
		protected virtual void OnAfterNodeCancelUpdate(NodeEventArgs e)
		{
		}

		/// <summary>Called for BeforeNodeUpdate; the tree offers no event for it.</summary>
		protected virtual void OnBeforeNodeUpdate(CancelableNodeEventArgs e)
		{
		}

		/// <summary>Called for BeforeNodeCancelUpdate; the tree offers no event for it.</summary>
		protected virtual void OnBeforeNodeCancelUpdate(CancelableNodeEventArgs e)
		{
		}

		#endregion // Events
	}
}
