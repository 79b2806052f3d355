// Stand-in for the absent part of the controls library: the node settings that a node, a nodes collection, a level or the tree overrides.
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Node settings held by a node, a nodes collection, a level or the tree. A node takes the
	/// first setting made on the way from itself to the tree; a setting is made when its
	/// ShouldSerialize method says so. Every change is told through <see cref="SubObjectBase.SubObjectPropChanged"/>.
	/// </summary>
	public class Override : SubObjectBase
	{
		private DefaultableBoolean labelEdit = DefaultableBoolean.Default;
		private ShowExpansionIndicator showExpansionIndicator = ShowExpansionIndicator.Default;
		private DefaultableBoolean hotTracking = DefaultableBoolean.Default;
		private NodeDoubleClickAction nodeDoubleClickAction = NodeDoubleClickAction.Default;
		private DefaultableBoolean allowDelete = DefaultableBoolean.Default;
		private AllowAutoDragExpand allowAutoDragExpand = AllowAutoDragExpand.Default;
		private TipStyleNode tipStyleNode = TipStyleNode.Default;
		private DefaultableBoolean drawImageBackground = DefaultableBoolean.Default;
		private SelectType selectionType = SelectType.Default;
		private DefaultableBoolean allowCopy = DefaultableBoolean.Default;
		private DefaultableBoolean allowCut = DefaultableBoolean.Default;
		private DefaultableBoolean allowPaste = DefaultableBoolean.Default;
		private int maxLabelHeight = -1;
		private int maxLabelWidth = -1;
		private DefaultableBoolean multiline = DefaultableBoolean.Default;
		private int nodeSpacingAfter = -1;
		private int nodeSpacingBefore = -1;
		private ShowEditorButtons showEditorButtons = ShowEditorButtons.Default;
		private DefaultableBoolean useEditor = DefaultableBoolean.Default;
		private NodeStyle nodeStyle = NodeStyle.Default;
		private AppearanceBase nodeAppearance;
		private AppearanceBase activeNodeAppearance;
		private AppearanceBase expandedNodeAppearance;
		private AppearanceBase hotTrackingNodeAppearance;
		private AppearanceBase labelEditAppearance;
		private AppearanceBase selectedNodeAppearance;
		private UltraTreeColumnSet columnSet;

		/// <summary>Whether the node labels may be edited.</summary>
		public DefaultableBoolean LabelEdit
		{
			get { return this.labelEdit; }
			set
			{
				if (this.labelEdit == value)
					return;
				this.labelEdit = value;
				this.NotifyPropChange("LabelEdit");
			}
		}

		public bool ShouldSerializeLabelEdit()
		{
			return this.labelEdit != DefaultableBoolean.Default;
		}

		/// <summary>When the nodes show their expansion indicator.</summary>
		public ShowExpansionIndicator ShowExpansionIndicator
		{
			get { return this.showExpansionIndicator; }
			set
			{
				if (this.showExpansionIndicator == value)
					return;
				this.showExpansionIndicator = value;
				this.NotifyPropChange("ShowExpansionIndicator");
			}
		}

		public bool ShouldSerializeShowExpansionIndicator()
		{
			return this.showExpansionIndicator != ShowExpansionIndicator.Default;
		}

		/// <summary>Whether the node under the mouse is highlighted.</summary>
		public DefaultableBoolean HotTracking
		{
			get { return this.hotTracking; }
			set
			{
				if (this.hotTracking == value)
					return;
				this.hotTracking = value;
				this.NotifyPropChange("HotTracking");
			}
		}

		public bool ShouldSerializeHotTracking()
		{
			return this.hotTracking != DefaultableBoolean.Default;
		}

		/// <summary>What a double click on a node does.</summary>
		public NodeDoubleClickAction NodeDoubleClickAction
		{
			get { return this.nodeDoubleClickAction; }
			set
			{
				if (this.nodeDoubleClickAction == value)
					return;
				this.nodeDoubleClickAction = value;
				this.NotifyPropChange("NodeDoubleClickAction");
			}
		}

		public bool ShouldSerializeNodeDoubleClickAction()
		{
			return this.nodeDoubleClickAction != NodeDoubleClickAction.Default;
		}

		/// <summary>Whether the nodes may be deleted by the user.</summary>
		public DefaultableBoolean AllowDelete
		{
			get { return this.allowDelete; }
			set
			{
				if (this.allowDelete == value)
					return;
				this.allowDelete = value;
				this.NotifyPropChange("AllowDelete");
			}
		}

		public bool ShouldSerializeAllowDelete()
		{
			return this.allowDelete != DefaultableBoolean.Default;
		}

		/// <summary>Whether a node expands while something is dragged over it.</summary>
		public AllowAutoDragExpand AllowAutoDragExpand
		{
			get { return this.allowAutoDragExpand; }
			set
			{
				if (this.allowAutoDragExpand == value)
					return;
				this.allowAutoDragExpand = value;
				this.NotifyPropChange("AllowAutoDragExpand");
			}
		}

		public bool ShouldSerializeAllowAutoDragExpand()
		{
			return this.allowAutoDragExpand != AllowAutoDragExpand.Default;
		}

		/// <summary>Whether a node whose text does not fit shows it in a tip.</summary>
		public TipStyleNode TipStyleNode
		{
			get { return this.tipStyleNode; }
			set
			{
				if (this.tipStyleNode == value)
					return;
				this.tipStyleNode = value;
				this.NotifyPropChange("TipStyleNode");
			}
		}

		public bool ShouldSerializeTipStyleNode()
		{
			return this.tipStyleNode != TipStyleNode.Default;
		}

		/// <summary>Whether the background image is drawn behind the nodes.</summary>
		public DefaultableBoolean DrawImageBackground
		{
			get { return this.drawImageBackground; }
			set
			{
				if (this.drawImageBackground == value)
					return;
				this.drawImageBackground = value;
				this.NotifyPropChange("DrawImageBackground");
			}
		}

		public bool ShouldSerializeDrawImageBackground()
		{
			return this.drawImageBackground != DefaultableBoolean.Default;
		}

		/// <summary>How the nodes are selected.</summary>
		public SelectType SelectionType
		{
			get { return this.selectionType; }
			set
			{
				if (this.selectionType == value)
					return;
				this.selectionType = value;
				this.NotifyPropChange("SelectionType");
			}
		}

		/// <summary>Whether the nodes may be copied.</summary>
		public DefaultableBoolean AllowCopy
		{
			get { return this.allowCopy; }
			set
			{
				if (this.allowCopy == value)
					return;
				this.allowCopy = value;
				this.NotifyPropChange("AllowCopy");
			}
		}

		public bool ShouldSerializeAllowCopy()
		{
			return this.allowCopy != DefaultableBoolean.Default;
		}

		/// <summary>Whether the nodes may be cut.</summary>
		public DefaultableBoolean AllowCut
		{
			get { return this.allowCut; }
			set
			{
				if (this.allowCut == value)
					return;
				this.allowCut = value;
				this.NotifyPropChange("AllowCut");
			}
		}

		public bool ShouldSerializeAllowCut()
		{
			return this.allowCut != DefaultableBoolean.Default;
		}

		/// <summary>Whether nodes may be pasted into the nodes.</summary>
		public DefaultableBoolean AllowPaste
		{
			get { return this.allowPaste; }
			set
			{
				if (this.allowPaste == value)
					return;
				this.allowPaste = value;
				this.NotifyPropChange("AllowPaste");
			}
		}

		public bool ShouldSerializeAllowPaste()
		{
			return this.allowPaste != DefaultableBoolean.Default;
		}

		/// <summary>The largest height of a node label (-1: none set).</summary>
		public int MaxLabelHeight
		{
			get { return this.maxLabelHeight; }
			set
			{
				if (this.maxLabelHeight == value)
					return;
				this.maxLabelHeight = value;
				this.NotifyPropChange("MaxLabelHeight");
			}
		}

		public bool ShouldSerializeMaxLabelHeight()
		{
			return this.maxLabelHeight != -1;
		}

		/// <summary>The largest width of a node label (-1: none set).</summary>
		public int MaxLabelWidth
		{
			get { return this.maxLabelWidth; }
			set
			{
				if (this.maxLabelWidth == value)
					return;
				this.maxLabelWidth = value;
				this.NotifyPropChange("MaxLabelWidth");
			}
		}

		public bool ShouldSerializeMaxLabelWidth()
		{
			return this.maxLabelWidth != -1;
		}

		/// <summary>Whether a node label wraps onto several lines.</summary>
		public DefaultableBoolean Multiline
		{
			get { return this.multiline; }
			set
			{
				if (this.multiline == value)
					return;
				this.multiline = value;
				this.NotifyPropChange("Multiline");
			}
		}

		public bool ShouldSerializeMultiline()
		{
			return this.multiline != DefaultableBoolean.Default;
		}

		/// <summary>The space after each node (-1: none set).</summary>
		public int NodeSpacingAfter
		{
			get { return this.nodeSpacingAfter; }
			set
			{
				if (this.nodeSpacingAfter == value)
					return;
				this.nodeSpacingAfter = value;
				this.NotifyPropChange("NodeSpacingAfter");
			}
		}

		public bool ShouldSerializeNodeSpacingAfter()
		{
			return this.nodeSpacingAfter != -1;
		}

		/// <summary>The space before each node (-1: none set).</summary>
		public int NodeSpacingBefore
		{
			get { return this.nodeSpacingBefore; }
			set
			{
				if (this.nodeSpacingBefore == value)
					return;
				this.nodeSpacingBefore = value;
				this.NotifyPropChange("NodeSpacingBefore");
			}
		}

		public bool ShouldSerializeNodeSpacingBefore()
		{
			return this.nodeSpacingBefore != -1;
		}

		/// <summary>When the nodes show the buttons of their editor.</summary>
		public ShowEditorButtons ShowEditorButtons
		{
			get { return this.showEditorButtons; }
			set
			{
				if (this.showEditorButtons == value)
					return;
				this.showEditorButtons = value;
				this.NotifyPropChange("ShowEditorButtons");
			}
		}

		public bool ShouldSerializeShowEditorButtons()
		{
			return this.showEditorButtons != ShowEditorButtons.Default;
		}

		/// <summary>Whether the nodes show their text through an editor.</summary>
		public DefaultableBoolean UseEditor
		{
			get { return this.useEditor; }
			set
			{
				if (this.useEditor == value)
					return;
				this.useEditor = value;
				this.NotifyPropChange("UseEditor");
			}
		}

		public bool ShouldSerializeUseEditor()
		{
			return this.useEditor != DefaultableBoolean.Default;
		}

		/// <summary>Whether the nodes show a check box or an option button.</summary>
		public NodeStyle NodeStyle
		{
			get { return this.nodeStyle; }
			set
			{
				if (this.nodeStyle == value)
					return;
				this.nodeStyle = value;
				this.NotifyPropChange("NodeStyle");
			}
		}

		public AppearanceBase NodeAppearance
		{
			get
			{
				if (this.nodeAppearance == null)
					this.nodeAppearance = new Appearance();
				return this.nodeAppearance;
			}
		}

		public bool HasNodeAppearance
		{
			get { return this.nodeAppearance != null; }
		}

		public AppearanceBase ActiveNodeAppearance
		{
			get
			{
				if (this.activeNodeAppearance == null)
					this.activeNodeAppearance = new Appearance();
				return this.activeNodeAppearance;
			}
		}

		public bool HasActiveNodeAppearance
		{
			get { return this.activeNodeAppearance != null; }
		}

		public AppearanceBase ExpandedNodeAppearance
		{
			get
			{
				if (this.expandedNodeAppearance == null)
					this.expandedNodeAppearance = new Appearance();
				return this.expandedNodeAppearance;
			}
		}

		public bool HasExpandedNodeAppearance
		{
			get { return this.expandedNodeAppearance != null; }
		}

		public AppearanceBase HotTrackingNodeAppearance
		{
			get
			{
				if (this.hotTrackingNodeAppearance == null)
					this.hotTrackingNodeAppearance = new Appearance();
				return this.hotTrackingNodeAppearance;
			}
		}

		public bool HasHotTrackingNodeAppearance
		{
			get { return this.hotTrackingNodeAppearance != null; }
		}

		public AppearanceBase LabelEditAppearance
		{
			get
			{
				if (this.labelEditAppearance == null)
					this.labelEditAppearance = new Appearance();
				return this.labelEditAppearance;
			}
		}

		public bool HasLabelEditAppearance
		{
			get { return this.labelEditAppearance != null; }
		}

		public AppearanceBase SelectedNodeAppearance
		{
			get
			{
				if (this.selectedNodeAppearance == null)
					this.selectedNodeAppearance = new Appearance();
				return this.selectedNodeAppearance;
			}
		}

		public bool HasSelectedNodeAppearance
		{
			get { return this.selectedNodeAppearance != null; }
		}

		/// <summary>The column set whose columns the nodes show.</summary>
		public UltraTreeColumnSet ColumnSet
		{
			get { return this.columnSet; }
			set
			{
				if (this.columnSet == value)
					return;
				this.columnSet = value;
				this.NotifyPropChange("ColumnSet");
			}
		}

		public bool HasColumnSet
		{
			get { return this.columnSet != null; }
		}

		/// <summary>The editor that shows the nodes' text: none (nothing sets one), so the tree's plain label.</summary>
		internal EmbeddableEditorBase EditorResolved
		{
			get { return null; }
		}
	}
}
