// Stand-in for the absent part of the controls library: the missing half of the tree's node (place in the tree, expansion, selection, check state, cells).
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// A node of the tree: its place (owning tree, parent, level, collection), child nodes,
	/// expansion with the tree's before/after events, selection, check state and cells.
	/// </summary>
	[Serializable]
	public partial class UltraTreeNode
	{
		private UltraTree owningControl;
		private UltraTreeNode parent;
		private TreeNodesCollection parentCollection;
		private TreeNodesCollection nodes;
		private Override overrideObj;
		private int level;
		private string text = string.Empty;
		private bool expanded;
		private bool selected;
		private bool visible = true;
		private bool enabled = true;
		private bool editing;
		private CheckState checkedState;
		private object dataKey;
		private UltraTreeNodeCellsCollection cells;
		private Rectangle textRectangle;

		// Cached layout and state the pieces read and write.
		private CanBeSelectedType cachedCanBeSelected;
		private int canBeSelectedVersion;
		private int cachedOverallTop = -1;
		private int visibleIndex = -1;
		private uint verticalPositionVersion;
		private int metricsVersion;
		private bool multilineCached;
		private string singleLineText;
		private bool startTimerOK;
		private bool forceSuppresionOfExpansionIndicator;
		private Size constrainedTextSize;
		private Size unconstrainedTextSize;
		private object editorContext;
		[NonSerialized]
		private AccessibleObject accessibilityObject;
		[NonSerialized]
		private AccessibleObject editorAccessibilityObject;
		private ImagesCollection leftImages;
		private ImagesCollection rightImages;
		private PropertyDescriptorInfo propertyDescriptorInfo;
		[NonSerialized]
		private UltraTreeNode[] deserializedChildren;

		public UltraTreeNode() : this(null, null)
		{
		}

		public UltraTreeNode(string key) : this(key, null)
		{
		}

		public UltraTreeNode(string key, string text) : base(key)
		{
			this.text = text ?? string.Empty;
		}

		/// <summary>Reads a node written by <see cref="ISerializable.GetObjectData"/>, with its child nodes.</summary>
		protected UltraTreeNode(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						this.Key = (string)Utils.DeserializeProperty(entry, typeof(string), null);
						break;
					case "Text":
						this.text = (string)Utils.DeserializeProperty(entry, typeof(string), string.Empty);
						break;
					case "Expanded":
						this.expanded = (bool)Utils.DeserializeProperty(entry, typeof(bool), false);
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty(entry, typeof(bool), true);
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty(entry, typeof(bool), true);
						break;
					case "CheckedState":
						this.checkedState = (CheckState)Utils.DeserializeProperty(entry, typeof(CheckState), CheckState.Unchecked);
						break;
					case "Nodes":
						this.deserializedChildren = (UltraTreeNode[])entry.Value;
						break;
					case TagSerializationName:
						this.DeserializeTag(entry);
						break;
				}
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty(info, "Key", this.Key);
			Utils.SerializeProperty(info, "Text", this.text);
			if (this.expanded)
				Utils.SerializeProperty(info, "Expanded", true);
			if (!this.visible)
				Utils.SerializeProperty(info, "Visible", false);
			if (!this.enabled)
				Utils.SerializeProperty(info, "Enabled", false);
			if (this.checkedState != CheckState.Unchecked)
				Utils.SerializeProperty(info, "CheckedState", this.checkedState);
			if (this.HasNodes)
			{
				UltraTreeNode[] children = new UltraTreeNode[this.nodes.Count];
				for (int i = 0; i < children.Length; i++)
					children[i] = this.nodes[i];
				info.AddValue("Nodes", children);
			}
			if (this.ShouldSerializeTag())
				this.SerializeTag(info);
		}

		/// <summary>Orders nodes by their text (case-insensitive).</summary>
		int IComparable.CompareTo(object obj)
		{
			UltraTreeNode other = obj as UltraTreeNode;
			if (other == null)
				return 1;
			return string.Compare(this.Text, other.Text, StringComparison.CurrentCultureIgnoreCase);
		}

		/// <summary>Takes the settings (not the place in a tree) of <paramref name="source"/>, and copies of its child nodes.</summary>
		internal void InitializeFrom(UltraTreeNode source)
		{
			this.text = source.text;
			this.expanded = source.expanded;
			this.visible = source.visible;
			this.enabled = source.enabled;
			this.checkedState = source.checkedState;
			this.dataKey = source.dataKey;
			this.Tag = source.Tag;
			if (source.HasNodes)
			{
				foreach (UltraTreeNode child in source.nodes)
					this.Nodes.Add((UltraTreeNode)child.Clone());
			}
		}

		#region Place in the tree

		/// <summary>The tree the node belongs to (null while it is in no tree).</summary>
		public UltraTree Control
		{
			get { return this.owningControl; }
		}

		/// <summary>The parent node (null for a root node).</summary>
		public UltraTreeNode Parent
		{
			get { return this.parent; }
		}

		/// <summary>The depth of the node: 0 for a root node.</summary>
		public int Level
		{
			get { return this.level; }
		}

		/// <summary>The position of the node in its collection (-1 when it is in none).</summary>
		public int Index
		{
			get { return this.parentCollection == null ? -1 : this.parentCollection.IndexOf(this); }
		}

		/// <summary>The collection that holds the node.</summary>
		public TreeNodesCollection ParentNodesCollection
		{
			get { return this.parentCollection; }
		}

		/// <summary>The child nodes.</summary>
		public TreeNodesCollection Nodes
		{
			get
			{
				if (this.nodes == null)
				{
					this.nodes = new TreeNodesCollection(this.owningControl, this);
					this.nodes.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.nodes;
			}
		}

		/// <summary>Puts the child nodes read from serialization data into <see cref="Nodes"/> (they may be read after this node).</summary>
		internal void AddDeserializedChildren()
		{
			UltraTreeNode[] children = this.deserializedChildren;
			if (children == null)
				return;
			this.deserializedChildren = null;
			foreach (UltraTreeNode child in children)
				this.Nodes.Add(child);
		}

		internal bool HasNodesWithoutVerification
		{
			get { return this.HasNodes; }
		}

		/// <summary>Puts the node into <paramref name="collection"/> of <paramref name="control"/> under <paramref name="parentNode"/> and gives the subtree its owner and levels.</summary>
		internal void InitializeOwner(UltraTree control, UltraTreeNode parentNode, TreeNodesCollection collection)
		{
			this.parentCollection = collection;
			this.SetParent(parentNode);
			this.SetControl(control);
		}

		internal void SetParent(UltraTreeNode parentNode)
		{
			this.parent = parentNode;
			this.SetLevel(parentNode == null ? 0 : parentNode.level + 1);
			if (parentNode == null && this.owningControl != null && this.parentCollection != this.owningControl.Nodes)
				this.parentCollection = null;
		}

		private void SetLevel(int newLevel)
		{
			this.level = newLevel;
			if (this.nodes != null)
			{
				foreach (UltraTreeNode child in this.nodes)
					child.SetLevel(newLevel + 1);
			}
		}

		private void SetControl(UltraTree control)
		{
			this.owningControl = control;
			if (this.nodes != null)
			{
				this.nodes.SetControl(control);
				foreach (UltraTreeNode child in this.nodes)
					child.SetControl(control);
			}
		}

		/// <summary>Takes the node out of its collection's bookkeeping (the collection already let it go).</summary>
		internal void OnRemovedFromTree()
		{
			this.parentCollection = null;
			this.parent = null;
			this.SetLevel(0);
			this.ResetControl();
			this.SetControl(null);
			this.visibleIndex = -1;
		}

		#endregion // Place in the tree

		#region Text, visibility, enabled

		/// <summary>The text the node shows.</summary>
		public string Text
		{
			get { return this.text; }
			set
			{
				string newText = value ?? string.Empty;
				if (this.text == newText)
					return;
				this.text = newText;
				this.singleLineText = null;
				this.unconstrainedTextSize = Size.Empty;
				if (this.owningControl != null)
					this.owningControl.OnNodeDisplayChanged(this);
			}
		}

		/// <summary>Whether the node is shown (a hidden node hides its descendants).</summary>
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if (this.visible == value)
					return;
				this.visible = value;
				if (this.owningControl != null)
					this.owningControl.OnNodesChanged();
			}
		}

		/// <summary>Whether the node can be activated, selected and edited.</summary>
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}

		/// <summary>Whether the node and all its ancestors are enabled.</summary>
		public bool EnabledResolved
		{
			get { return this.enabled && (this.parent == null || this.parent.EnabledResolved); }
		}

		/// <summary>Whether the node is fully inside the tree's view.</summary>
		internal bool IsInView
		{
			get { return this.owningControl != null && this.owningControl.IsNodeInFullView(this); }
		}

		#endregion // Text, visibility, enabled

		#region Override

		/// <summary>The settings of this node that override those of its collection, level and tree.</summary>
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

		#endregion // Override

		#region Expansion

		/// <summary>
		/// Whether the child nodes are shown. Setting it raises BeforeExpand or BeforeCollapse
		/// (a handler can cancel the change) and then AfterExpand or AfterCollapse.
		/// </summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if (this.expanded == value)
					return;
				UltraTree tree = this.owningControl;
				if (tree != null)
				{
					CancelableNodeEventArgs before = new CancelableNodeEventArgs(this);
					tree.FireEvent(value ? TreeEventIds.BeforeExpand : TreeEventIds.BeforeCollapse, before);
					if (before.Cancel)
						return;
				}
				this.expanded = value;
				if (tree == null)
					return;
				if (!value && tree.ActiveNode != null && tree.ActiveNode.IsDescendantOf(this))
					tree.ActiveNode = this;
				tree.OnNodeExpandedChanged(this);
				tree.FireEvent(value ? TreeEventIds.AfterExpand : TreeEventIds.AfterCollapse, new NodeEventArgs(this));
			}
		}

		/// <summary>Expands the node and all its descendants that have child nodes.</summary>
		public void ExpandAll()
		{
			this.ExpandAll(ExpandAllType.OnlyNodesWithChildren);
		}

		/// <summary>Expands the node and its descendants; <see cref="ExpandAllType.Always"/> expands nodes without children too.</summary>
		public void ExpandAll(ExpandAllType expandAllType)
		{
			if (this.HasNodes || expandAllType == ExpandAllType.Always)
				this.Expanded = true;
			if (this.nodes == null)
				return;
			foreach (UltraTreeNode child in this.nodes)
				child.ExpandAll(expandAllType);
		}

		internal bool IsDescendantOf(UltraTreeNode ancestor)
		{
			for (UltraTreeNode node = this.parent; node != null; node = node.parent)
			{
				if (node == ancestor)
					return true;
			}
			return false;
		}

		/// <summary>Whether the node shows its expansion indicator.</summary>
		internal bool HasExpansionIndicator
		{
			get
			{
				if (this.forceSuppresionOfExpansionIndicator)
					return false;
				switch (this.ShowExpansionIndicatorResolved)
				{
					case ShowExpansionIndicator.Never:
						return false;
					case ShowExpansionIndicator.Always:
					case ShowExpansionIndicator.CheckOnExpand:
						return true;
					default:
						return this.HasVisibleNodes;
				}
			}
		}

		#endregion // Expansion

		#region Visible-node navigation

		/// <summary>The next node in the order the tree shows them (null after the last).</summary>
		public UltraTreeNode NextVisibleNode
		{
			get { return this.GetNextVisibleNode(true); }
		}

		/// <summary>The previous node in the order the tree shows them (null before the first).</summary>
		public UltraTreeNode PrevVisibleNode
		{
			get { return this.GetPrevVisibleNode(true); }
		}

		/// <summary>The next shown node; with <paramref name="includeDisabled"/> false a disabled node is passed over.</summary>
		internal UltraTreeNode GetNextVisibleNode(bool includeDisabled)
		{
			if (this.owningControl == null)
				return null;
			System.Collections.IList shown = this.owningControl.VisibleNodesArray;
			for (int i = this.VisibleIndex + 1; i > 0 && i < shown.Count; i++)
			{
				UltraTreeNode node = (UltraTreeNode)shown[i];
				if (includeDisabled || node.EnabledResolved)
					return node;
			}
			return null;
		}

		/// <summary>The previous shown node; with <paramref name="includeDisabled"/> false a disabled node is passed over.</summary>
		internal UltraTreeNode GetPrevVisibleNode(bool includeDisabled)
		{
			if (this.owningControl == null)
				return null;
			System.Collections.IList shown = this.owningControl.VisibleNodesArray;
			for (int i = this.VisibleIndex - 1; i >= 0 && i < shown.Count; i--)
			{
				UltraTreeNode node = (UltraTreeNode)shown[i];
				if (includeDisabled || node.EnabledResolved)
					return node;
			}
			return null;
		}

		/// <summary>The first (or last) node of this node's collection that can be activated.</summary>
		internal UltraTreeNode GetFirstActivateableNodeInCollection(bool includeThis)
		{
			if (this.parentCollection == null)
				return null;
			foreach (UltraTreeNode node in this.parentCollection)
			{
				if ((includeThis || node != this) && node.IsActivateable)
					return node;
			}
			return null;
		}

		internal UltraTreeNode GetLastActivateableNodeInCollection(bool includeThis)
		{
			if (this.parentCollection == null)
				return null;
			for (int i = this.parentCollection.Count - 1; i >= 0; i--)
			{
				UltraTreeNode node = this.parentCollection[i];
				if ((includeThis || node != this) && node.IsActivateable)
					return node;
			}
			return null;
		}

		#endregion // Visible-node navigation

		#region Activation and selection

		/// <summary>Whether the node is the tree's active node.</summary>
		public bool IsActive
		{
			get { return this.owningControl != null && this.owningControl.ActiveNode == this; }
		}

		/// <summary>Whether the mouse is over the node while the tree hot-tracks.</summary>
		public bool IsHotTracking
		{
			get { return false; }
		}

		/// <summary>Whether the node is selected; setting it goes through the tree's selection (BeforeSelect/AfterSelect).</summary>
		public bool Selected
		{
			get { return this.selected; }
			set
			{
				if (this.selected == value)
					return;
				if (this.owningControl == null)
				{
					this.selected = value;
					return;
				}
				this.owningControl.SetNodeSelected(this, value);
			}
		}

		internal bool ShouldDrawSelected
		{
			get { return this.selected; }
		}

		#endregion // Activation and selection

		#region Check state

		/// <summary>
		/// The node's check state. Setting it raises BeforeCheck (a handler can cancel or change
		/// the new value) and AfterCheck; checking an option-button node unchecks its checked sibling.
		/// </summary>
		public CheckState CheckedState
		{
			get { return this.checkedState; }
			set
			{
				if (this.checkedState == value)
					return;
				UltraTree tree = this.owningControl;
				if (tree != null)
				{
					BeforeCheckEventArgs before = new BeforeCheckEventArgs(this);
					before.NewValue = value;
					tree.FireEvent(TreeEventIds.BeforeCheck, before);
					if (before.Cancel)
						return;
					value = before.NewValue;
				}
				this.checkedState = value;
				if (value == CheckState.Checked && this.IsStyleOptionButton && this.parentCollection != null)
					this.parentCollection.CheckedOptionButtonIndex = this.Index;
				this.NotifyPropChange(PropertyIds.CheckedState);
				if (tree == null)
					return;
				tree.OnNodeDisplayChanged(this);
				tree.FireEvent(TreeEventIds.AfterCheck, new NodeEventArgs(this));
			}
		}

		/// <summary>Whether the node shows a check box (its resolved node style).</summary>
		internal bool IsStyleCheckBox
		{
			get
			{
				NodeStyle style = this.NodeStyleResolved;
				return style == NodeStyle.CheckBox || style == NodeStyle.CheckBoxTriState;
			}
		}

		internal bool IsTriStateCheckBox
		{
			get { return this.NodeStyleResolved == NodeStyle.CheckBoxTriState; }
		}

		internal bool IsStyleOptionButton
		{
			get { return this.NodeStyleResolved == NodeStyle.OptionButton; }
		}

		/// <summary>The node style from the node's override, its collection's, its level's or the tree's.</summary>
		internal NodeStyle NodeStyleResolved
		{
			get
			{
				if (this.overrideObj != null && this.overrideObj.NodeStyle != NodeStyle.Default)
					return this.overrideObj.NodeStyle;
				Override nodesOverride = this.GetNodesOverride();
				if (nodesOverride != null && nodesOverride.NodeStyle != NodeStyle.Default)
					return nodesOverride.NodeStyle;
				UltraTree tree = this.owningControl;
				if (tree != null && tree.HasNodeLevelOverride(this.level) && tree.NodeLevelOverrides[this.level].NodeStyle != NodeStyle.Default)
					return tree.NodeLevelOverrides[this.level].NodeStyle;
				if (tree != null && tree.HasOverride && tree.Override.NodeStyle != NodeStyle.Default)
					return tree.Override.NodeStyle;
				return NodeStyle.Standard;
			}
		}

		#endregion // Check state

		#region Label editing

		/// <summary>Whether the node's label is being edited.</summary>
		public bool IsEditing
		{
			get { return this.editing; }
		}

		internal void InternalSetEditing(bool value)
		{
			this.editing = value;
		}

		/// <summary>Starts editing the label (raises BeforeLabelEdit).</summary>
		public bool BeginEdit(bool ignoreLabelEdit)
		{
			return this.owningControl != null && this.owningControl.BeginEdit(this, ignoreLabelEdit);
		}

		/// <summary>Ends editing the label, keeping the new text unless <paramref name="cancel"/>.</summary>
		public void EndEdit(bool cancel)
		{
			if (this.owningControl != null && this.editing)
				this.owningControl.EndEdit(this, cancel);
		}

		#endregion // Label editing

		#region Cells

		/// <summary>The column set whose columns the node shows (the node's, its collection's or the tree's).</summary>
		internal UltraTreeColumnSet DisplayColumnSetResolved
		{
			get
			{
				if (this.overrideObj != null && this.overrideObj.HasColumnSet)
					return this.overrideObj.ColumnSet;
				Override nodesOverride = this.GetNodesOverride();
				if (nodesOverride != null && nodesOverride.HasColumnSet)
					return nodesOverride.ColumnSet;
				UltraTree tree = this.owningControl;
				if (tree != null && tree.HasNodeLevelOverride(this.level) && tree.NodeLevelOverrides[this.level].HasColumnSet)
					return tree.NodeLevelOverrides[this.level].ColumnSet;
				if (tree != null && tree.HasOverride && tree.Override.HasColumnSet)
					return tree.Override.ColumnSet;
				return null;
			}
		}

		internal UltraTreeColumnSet DataColumnSetResolved
		{
			get { return this.DisplayColumnSetResolved; }
		}

		/// <summary>Whether the node shows cells (it has a column set with columns, outside the standard view).</summary>
		internal bool DisplaysCells
		{
			get
			{
				UltraTreeColumnSet columnSet = this.DisplayColumnSetResolved;
				return columnSet != null && columnSet.HasColumns && this.owningControl != null && !this.owningControl.IsViewStyleStandard;
			}
		}

		internal bool ShowColumnsResolved
		{
			get { return this.DisplaysCells; }
		}

		internal bool DisplaysHeaderArea
		{
			get { return this.DisplaysCells && this.IsFirstVisibleNodeInIsland; }
		}

		internal bool DisplaysHeaderAreaHelper(int topNodeVisibleIndex)
		{
			return this.DisplaysCells && this.IsFirstVisibleNodeInIslandHelper(topNodeVisibleIndex);
		}

		/// <summary>The node's cells, one per column of its column set.</summary>
		public UltraTreeNodeCellsCollection Cells
		{
			get
			{
				if (this.cells == null)
					this.cells = new UltraTreeNodeCellsCollection(this);
				return this.cells;
			}
		}

		internal bool HasCells
		{
			get { return this.cells != null && this.cells.Count > 0; }
		}

		/// <summary>Whether a cell of the node holds an uncommitted edit (never: nothing edits a cell's value).</summary>
		internal bool HasCellChanges
		{
			get { return false; }
		}

		internal UltraTreeNodeColumn GetDataColumnFromDisplayColumn(UltraTreeNodeColumn column)
		{
			return column;
		}

		/// <summary>Makes the cell of the column active and has its editor take the input.</summary>
		internal bool BeginCellEdit(UltraTreeNodeColumn column)
		{
			if (column == null || this.owningControl == null)
				return false;
			this.owningControl.SetActiveCellHelper(this, column);
			return true;
		}

		/// <summary>Ends editing the active cell (no cell holds an uncommitted value, so nothing changes).</summary>
		internal void EndCellEdit(bool commit)
		{
		}

		/// <summary>Drops the uncommitted cell values of the node (there are none).</summary>
		internal void UndoEdit(bool cellsOnly, bool fireEvents)
		{
		}

		internal EmbeddableUIElementBase GetCellEmbeddableElement(UltraTreeNodeColumn column)
		{
			return null;
		}

		#endregion // Cells

		#region Data binding

		/// <summary>Whether the node comes from a data source (the stand-in binds none).</summary>
		internal bool IsBound()
		{
			return false;
		}

		internal bool IsBoundOrHasBoundDescendant
		{
			get { return false; }
		}

		#endregion // Data binding

		#region Metrics and appearance (plain)

		internal int ItemHeightResolved
		{
			get { return this.owningControl == null ? 16 : this.owningControl.Font.Height + 2; }
		}

		internal int Indentation
		{
			get { return this.level * UltraTree.DEFAULT_INDENT; }
		}

		internal int VerticalPosition
		{
			get { return this.VisibleIndex * this.ItemHeightResolved; }
		}

		internal Rectangle TextRectangle
		{
			get { return this.textRectangle; }
			set { this.textRectangle = value; }
		}

		internal int TextWidth
		{
			get { return this.UnconstrainedTextSize.Width; }
		}

		internal Size Size
		{
			get { return new Size(this.Indentation + this.TextWidth, this.ItemHeightResolved); }
		}

		/// <summary>The node's rectangle in the tree's client area (from its place in the shown nodes).</summary>
		internal Rectangle Bounds
		{
			get
			{
				UltraTreeNode top = this.owningControl == null ? null : this.owningControl.TopNode;
				int row = top == null ? this.VisibleIndex : this.VisibleIndex - top.VisibleIndex;
				return new Rectangle(new Point(0, row * this.ItemHeightResolved), this.Size);
			}
		}

		/// <summary>A node to bring into view once the tree has been painted.</summary>
		internal class BringIntoViewInfo
		{
			private readonly UltraTreeNode node;
			private readonly bool includeChildNodes;

			internal BringIntoViewInfo(UltraTreeNode node, bool includeChildNodes)
			{
				this.node = node;
				this.includeChildNodes = includeChildNodes;
			}
		}

		/// <summary>The size of the text in the font, measured plainly.</summary>
		internal Size CalculateLabelSize(Graphics graphics, Font font, string labelText, bool singleLine, bool forceMultiline, int maxWidth, int maxHeight, bool constrained)
		{
			Size size = TextRenderer.MeasureText(labelText ?? string.Empty, font);
			if (maxWidth > 0 && size.Width > maxWidth)
				size.Width = maxWidth;
			if (maxHeight > 0 && size.Height > maxHeight)
				size.Height = maxHeight;
			return size;
		}

		internal bool ShouldUseTextProperty
		{
			get { return true; }
		}

		internal UIElementBorderStyle BorderStyleNodeResolved
		{
			get { return UIElementBorderStyle.None; }
		}

		internal bool ShouldDrawRoundedBorders(bool hotTracking)
		{
			return false;
		}

		/// <summary>The node's image (none: the plain tree sets no node images).</summary>
		internal Image Image
		{
			get { return null; }
		}

		internal bool HasImage
		{
			get { return false; }
		}

		internal Size ImageSizeResolved
		{
			get { return new Size(UltraTree.DEFAULT_IMAGES_SIZE, UltraTree.DEFAULT_IMAGES_SIZE); }
		}

		internal ImagesCollection LeftImages
		{
			get
			{
				if (this.leftImages == null)
					this.leftImages = new ImagesCollection();
				return this.leftImages;
			}
		}

		internal ImagesCollection RightImages
		{
			get
			{
				if (this.rightImages == null)
					this.rightImages = new ImagesCollection();
				return this.rightImages;
			}
		}

		internal bool HasLeftImages
		{
			get { return this.leftImages != null && this.leftImages.Count > 0; }
		}

		internal bool HasRightImages
		{
			get { return this.rightImages != null && this.rightImages.Count > 0; }
		}

		internal VAlign LeftImagesAlignment
		{
			get { return VAlign.Middle; }
		}

		internal VAlign RightImagesAlignment
		{
			get { return VAlign.Middle; }
		}

		/// <summary>Resolves the node's appearance from its overrides (plain: the stateless appearance).</summary>
		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.ResolveStatelessNodeAppearance(ref appearance, ref requestedProps);
		}

		public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool includeActive, bool includeSelected, bool includeHotTracking, bool includeExpanded)
		{
			if (includeActive && this.IsActive)
				this.ResolveActiveNodeAppearance(ref appearance, ref requestedProps);
			if (includeSelected && this.selected)
				this.ResolveSelectedNodeAppearance(ref appearance, ref requestedProps);
			if (includeExpanded)
				this.ResolveExpandedNodeAppearance(ref appearance, ref requestedProps);
			this.ResolveStatelessNodeAppearance(ref appearance, ref requestedProps);
		}

		/// <summary>The horizontal scroll position that shows the node (plain: the current one).</summary>
		private int CalcTargetHorizontalScrollPosition(bool leftOnly, ref Rectangle viewableNodesArea, UltraTreeNode lastVisibleDescendant, int rightExtent, ref Rectangle nodeBounds)
		{
			return this.owningControl == null ? 0 : this.owningControl.ScrollbarControl.HScrollPosition;
		}

		private void ShowToolTipStandard(Rectangle uiElementRect, int maxTextSizeConstraint, Point pt)
		{
			this.owningControl.ToolTip.Show(pt);
		}

		private void ShowToolTipWindowsVista(Rectangle uiElementRect, int maxTextSizeConstraint, Point pt)
		{
			this.owningControl.ToolTip.Show(pt);
		}

		#endregion // Metrics and appearance (plain)

		/// <summary>Marks the node for a new measurement and the tree for a new layout.</summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
