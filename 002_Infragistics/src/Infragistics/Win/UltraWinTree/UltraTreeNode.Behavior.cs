/*
 * Resolves per-node behaviour settings for a tree node and handles the node's small pieces of
 * interaction state. Most "Resolved" properties use the same precedence: the node's own override
 * first, then the override of the collection that holds the node, then the control's per-level
 * override for this.level, then the control's own resolved value, and last a fixed default when
 * the node has no owning control. The Has...NodeAppearance properties differ: they return true if
 * any layer, including the application-styling role, defines the appearance. Other members drive a
 * one-shot timer that starts label editing, cycle check states, keep the control's key index in
 * step with Key, and cache whether the node can be selected. The rest answer position questions
 * from the control's visible-node list, which VisibleIndex rebuilds on demand when it is dirty.
 */
namespace Infragistics.Win.UltraWinTree
{
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Design;
    using System.Drawing.Drawing2D;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using System.Runtime.Serialization.Formatters;
   
    using System.Runtime.Serialization;
    


	using Infragistics.Shared;
    
    
	/// <summary>
	/// Represents an object in a UltraTreeNodeCollection
	/// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, 
		ISerializable,ICloneable, 
		IComparable, ISelectableItem, IDeserializationCallback
	{

		#region LabelEditResolved

		/// <summary>
		/// Returns the resolved value indicating whether the label of the node can be edited.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_LabelEditResolved")]
		[LocalizedCategory("LC_Data")]
		public bool LabelEditResolved
		{
			// A layer only counts when its ShouldSerializeLabelEdit reports that the value was
			// set; unset layers fall through to the next. For example, if the node override is
			// unset and the parent collection's override has LabelEdit set to False, the result is
			// false and the per-level and control settings are never read.
			get
			{
				// A bound node that does not use an editor can never be label-edited, whatever any
				// override says.
				if ( this.IsBound() && !this.UseEditorResolved )
					return false;

				// On the node property editor, editing is always allowed, ahead of every override.
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
					return true;

				// Once this layer's value is set, any value other than DefaultableBoolean.True,
				// Default included, resolves to false.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeLabelEdit( ) )
				{
					if ( this.overrideObj.LabelEdit != DefaultableBoolean.True )
						return false;
					else
						return true;
				}

				// This is the override of the collection that contains this node: the control's
				// root Nodes at level 0, or the parent's Nodes otherwise.
				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeLabelEdit( ) )
				{
					if ( nodesOverride.LabelEdit != DefaultableBoolean.True )
						return false;
					else
						return true;
				}

				// Per-level overrides are looked up by this node's depth, so every node at the
				// same level shares this setting.
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeLabelEdit( ) )
				{
					if ( this.owningControl.NodeLevelOverrides[ this.level ].LabelEdit != DefaultableBoolean.True )
						return false;
					else
						return true;
				}

				if ( null != this.owningControl )
					return this.owningControl.LabelEditResolved;

				// A node with no owning control is never editable.
				return false;
			}
		}

		#endregion // LabelEditResolved

		#region BringIntoView

		/// <summary>
		/// Scrolls the node into view.
		/// </summary>
		public void BringIntoView()
		{
			// Both overloads forward to BringIntoViewHelper. This one passes false, so child nodes
			// are not included.
			this.BringIntoViewHelper( false );
		}

		/// <summary>
		/// Scrolls the node and optionally its child nodes into view.
		/// </summary>
		public void BringIntoView( bool includeChildNodes )
		{
			this.BringIntoViewHelper( includeChildNodes );
		}

		#endregion // BringIntoView

		#region Mouse Timer

		/// <summary>
		/// Arms the owning control's shared MouseDownTimer so that label editing begins 400 ms
		/// later, through Mouseup_Timer. Nothing happens unless OKToStartTimer was set first. The
		/// handler is added on each start and removed again in StopMouseTimer.
		/// </summary>
		internal void StartMouseTimer()
		{
			if ( this.startTimerOK && this.owningControl != null )
			{
				this.owningControl.MouseDownTimer.Tick += new EventHandler( this.Mouseup_Timer );
				// The interval is set on every start because the timer object belongs to the
				// control rather than to this node.
				this.owningControl.MouseDownTimer.Interval = 400;
				this.owningControl.MouseDownTimer.Start();
			}
		}

		/// <summary>
		/// The timer is stopped and the handler detached only while the timer is running. The gate
		/// flag is cleared in every case, so a pending edit cannot start afterwards.
		/// </summary>
		internal void StopMouseTimer()
		{
			if ( this.owningControl != null && this.owningControl.MouseDownTimer.Enabled )
			{
				this.owningControl.MouseDownTimer.Stop();
				this.owningControl.MouseDownTimer.Tick -= new EventHandler( this.Mouseup_Timer );
			}

			// After this, StartMouseTimer and Mouseup_Timer both do nothing until OKToStartTimer
			// is set to true again.
			this.OKToStartTimer = false;
		}

		/// <summary>
		/// Runs on the timer's tick. It starts a label edit only if the gate is still open, then
		/// stops the timer, so each start leads to at most one edit attempt.
		/// </summary>
		private void Mouseup_Timer( object sender, EventArgs e )
		{
			if ( this.startTimerOK )
				this.BeginEdit( false );

			this.StopMouseTimer();
		}

		/// <summary>
		/// This is the gate read by StartMouseTimer and Mouseup_Timer; StopMouseTimer always closes
		/// it.
		/// </summary>
		internal bool OKToStartTimer
		{
			get { return this.startTimerOK; }
			set { this.startTimerOK = value; }
		}

		#endregion // Mouse Timer

		#region ToggleCheckState

		/// <summary>
		/// Only Checked maps to Unchecked. Both Unchecked and Indeterminate become Checked.
		/// </summary>
		internal void ToggleCheckState()
		{
			if ( this.CheckedState == CheckState.Checked )
				this.CheckedState = CheckState.Unchecked;
			else
				this.CheckedState = CheckState.Checked;
		}

		#endregion // ToggleCheckState

		#region RecalcSize

		/// <summary>
		/// The assigned value is not read. Any assignment clears metricsVersion to 0, which is the
		/// marker that this node's metrics must be measured again.
		/// </summary>
		internal bool RecalcSize
		{
			set
			{
				// When metricsVersion is already 0, repeated assignments return without touching
				// the scroll state again.
				if ( this.metricsVersion != 0 )
				{
					this.metricsVersion = 0;

					// Only a node that is in the visible list (VisibleIndex of 0 or more) marks
					// the scroll size dirty, and only if it is not already dirty.
					if (this.owningControl != null && 
						!this.owningControl.VisibleNodesManager.IsScrollSizeDirty &&
						this.VisibleIndex >= 0)
						this.owningControl.VisibleNodesManager.IsScrollSizeDirty = true;
				}
			}
		}

		#endregion RecalcSize

		#region RootNode

		/// <summary>
		/// Returns the root node in the tree that the node belongs to recursively.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraTreeNode_P_RootNode")]
		public UltraTreeNode RootNode
		{
			// Follows parent links upward until it reaches a node without a parent. A root-level
			// node returns itself.
			get
			{
				UltraTreeNode node = this;

				while ( node.parent != null )
					node = node.parent;
                
				return node;
			}
		}
		#endregion // RootNode	
				
		#region ShowExpansionIndicatorResolved

		[Browsable(false)]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_ShowExpansionIndicatorResolved")]
		public ShowExpansionIndicator ShowExpansionIndicatorResolved
		{
			// Uses the same four-layer precedence as LabelEditResolved but has no bound-node or
			// editor shortcuts. With no owning control it returns CheckOnDisplay.
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeShowExpansionIndicator( ) )
					return this.overrideObj.ShowExpansionIndicator;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeShowExpansionIndicator( ) )
					return nodesOverride.ShowExpansionIndicator;
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeShowExpansionIndicator( ) )
					return this.owningControl.NodeLevelOverrides[ this.level ].ShowExpansionIndicator;

				return null == this.owningControl ? 
					ShowExpansionIndicator.CheckOnDisplay :
					this.owningControl.ShowExpansionIndicatorResolved;
			}
		}
		#endregion // ShowExpansionIndicatorResolved	

		#region HotTrackingResolved

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_HotTrackingResolved")]
		public bool HotTrackingResolved
		{
			// Each layer's DefaultableBoolean is reduced to a bool, and anything other than True,
			// once set, means false. A node with no owning control never hot-tracks.
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeHotTracking( ) )
				{
					if ( this.overrideObj.HotTracking != DefaultableBoolean.True )
						return false;
					else
						return true;
				}

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeHotTracking( ) )
				{
					if ( nodesOverride.HotTracking != DefaultableBoolean.True )
						return false;
					else
						return true;
				}
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeHotTracking( ) )
				{
					if ( this.owningControl.NodeLevelOverrides[ this.level ].HotTracking != DefaultableBoolean.True )
						return false;
					else
						return true;
				}

				return null == this.owningControl ? 
					false :
					this.owningControl.HotTrackingResolved;
			}
		}
		#endregion // HotTrackingResolved	
		
		#region NodeDoubleClickActionResolved

		[LocalizedCategory("LC_Data")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_NodeDoubleClickActionResolved")]
		public NodeDoubleClickAction NodeDoubleClickActionResolved
		{
			// In design mode or on the node property editor, a double click always toggles
			// expansion, ignoring all overrides. Otherwise the usual layer precedence applies,
			// with ToggleExpansion as the default when there is no control.
			get
			{
				if ( this.owningControl != null )
				{
					if ( this.owningControl.IsDesignMode || this.owningControl.IsOnNodePropertyEditor )
					{
						return NodeDoubleClickAction.ToggleExpansion;
					}
				}

				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeDoubleClickAction( ) )
					return this.overrideObj.NodeDoubleClickAction;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeNodeDoubleClickAction( ) )
					return nodesOverride.NodeDoubleClickAction;
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeNodeDoubleClickAction( ) )
					return this.owningControl.NodeLevelOverrides[ this.level ].NodeDoubleClickAction;

				return null == this.owningControl ? 
					NodeDoubleClickAction.ToggleExpansion :
					this.owningControl.NodeDoubleClickActionResolved;
			}
		}
		#endregion // NodeDoubleClickActionResolved

		#region AllowDeleteResolved

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraTreeNode_P_AllowDeleteResolved")]
		public bool AllowDeleteResolved
		{
			// Deletion is refused outright for a node that is bound or has a bound descendant.
			// After that, a set layer allows deletion only when its value is exactly
			// DefaultableBoolean.True. Without a control the result is false.
			get
			{
				if ( this.IsBoundOrHasBoundDescendant )
					return false;

				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowDelete( ) )
				{
					if ( this.overrideObj.AllowDelete == DefaultableBoolean.True )
						return true;
					else
						return false;
				}

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeAllowDelete( ) )
				{
					if ( nodesOverride.AllowDelete == DefaultableBoolean.True )
						return true;
					else
						return false;
				}

				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeAllowDelete( ) )
				{
					if ( this.owningControl.NodeLevelOverrides[ this.level ].AllowDelete == DefaultableBoolean.True )
						return true;
					else
						return false;
				}

				return null == this.owningControl ? 
					false :
					this.owningControl.AllowDeleteResolved;
			}
		}
		#endregion // AllowDeleteResolved

		#region AllowAutoDragExpandResolved

		[Browsable(false)]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraTreeNode_P_AllowAutoDragExpandResolved")]
		public AllowAutoDragExpand AllowAutoDragExpandResolved
		{
			// The node property editor always expands on drag hover, whatever the overrides say.
			// ExpandOnDragHover is also the fallback when there is no owning control.
			get
			{
				if ( this.owningControl != null && this.owningControl.IsOnNodePropertyEditor )
				{
					return AllowAutoDragExpand.ExpandOnDragHover;
				}

				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowAutoDragExpand( ) )
					return this.overrideObj.AllowAutoDragExpand;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeAllowAutoDragExpand( ) )
					return nodesOverride.AllowAutoDragExpand;
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeAllowAutoDragExpand( ) )
					return this.owningControl.NodeLevelOverrides[ this.level ].AllowAutoDragExpand;

				return null == this.owningControl ? 
					AllowAutoDragExpand.ExpandOnDragHover :
					this.owningControl.AllowAutoDragExpandResolved;
			}
		}
		#endregion // AllowAutoDragExpandResolved

		#region TipStyleNodeResolved

		[Browsable(false)]
		[LocalizedDescription("LD_UltraTreeNode_P_TipStyleNodeResolved")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("LC_Data")]
		public TipStyleNode TipStyleNodeResolved
		{
			// Uses the usual layer precedence, with TipStyleNode.Show as the default when there is
			// no owning control.
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeTipStyleNode( ) )
					return this.overrideObj.TipStyleNode;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null && nodesOverride.ShouldSerializeTipStyleNode( ) )
					return nodesOverride.TipStyleNode;
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) &&
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeTipStyleNode( ) )
					return this.owningControl.NodeLevelOverrides[ this.level ].TipStyleNode;

				return null == this.owningControl ? 
					TipStyleNode.Show :
					this.owningControl.TipStyleNodeResolved;
			}
		}
		#endregion // TipStyleNodeResolved					

		#region DataKey
		
		[LocalizedDescription("LD_UltraTreeNode_P_Key")]
		[LocalizedCategory("LC_Data")]               
		[MergableProperty(false)]
		public override string Key
		{
			// Key is inherited unchanged for reading; only the setter adds work.
			get
			{
				return base.Key;
			}
			// The control indexes its nodes by key, so the order matters. The new key is validated
			// first, the node is removed under its old key, the key is changed, and then the node
			// is re-added under the new key.
			set
			{
				// Assigning the same key again skips validation and re-indexing. Without this
				// check, the validation step would see the node's own key as already in use.
				if ( !this.Key.Equals(value ) )
				{
					if ( this.owningControl != null )
					{
						this.owningControl.ValidateKeyDoesNotExist(value);
						this.owningControl.RemoveNodeKey( this, false );
					}

					base.Key = value;

					if ( this.owningControl != null )
					{
						this.owningControl.AddNodeKey( this, false );
					}
				}

			}

		}
		/// <summary>
		/// The value is an arbitrary object associated with the node. It is edited in the designer
		/// through the primitive-type converter and editor named in the attributes.
		/// </summary>
		[LocalizedDescription("LD_UltraTreeNode_P_DataKey")]
		[LocalizedCategory("LC_Data")]
		[TypeConverter(typeof(PrimitiveTypeConverter))]
		[Editor(typeof(PrimitiveTypeUITypeEditor), typeof(UITypeEditor))]
		public object DataKey
		{
			get{ return dataKey; }
			// The change notification is raised on every assignment, even when the new value
			// equals the old one.
			set
			{
				dataKey = value;
				this.NotifyPropChange( PropertyIds.DataKey );
			}
		}

		/// <summary>
		/// These follow the ShouldSerialize/Reset naming pattern that the WinForms designer finds
		/// by name. A null DataKey is treated as the default and is not serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public bool ShouldSerializeDataKey( )
		{
			return null != this.dataKey	;
		}

		protected void ResetDataKey( )
		{
			this.dataKey = null;
			this.NotifyPropChange( PropertyIds.DataKey );
		}


		#endregion // DataKey

        #region ForceSuppresionOfExpansionIndicator

        /// <summary>
        /// This is a plain flag holder. The reset methods below clear it through the subtree.
        /// </summary>
        internal bool ForceSuppresionOfExpansionIndicator
        {
            get { return this.forceSuppresionOfExpansionIndicator; }
            set { this.forceSuppresionOfExpansionIndicator = value; }
        }

        /// <summary>
        /// Clears the flag on this node and then passes the request to the children collection, but
        /// only when the node has children.
        /// </summary>
        internal void ResetForceSuppresionOfExpansionIndicator( )
        {
            this.forceSuppresionOfExpansionIndicator = false;

            if ( null != this.nodes && this.nodes.Count > 0 )
                this.nodes.ResetForceSuppresionOfExpansionIndicator( );
        }

        /// <summary>
        /// Clears the flag only on nodes exactly at the given depth. For example, called on a root
        /// (Level 0) with level 2, the root passes the request to its children. A node at Level 2
        /// clears its own flag and goes no deeper, and a node at Level 3 returns immediately.
        /// </summary>
        internal void ResetForceSuppresionOfExpansionIndicator( int level )
        {
            if ( this.Level > level )
                return;
            else if ( this.Level == level )
            {
                this.forceSuppresionOfExpansionIndicator = false;
            }
            else if ( null != this.nodes && this.nodes.Count > 0 )
            {
                this.nodes.ResetForceSuppresionOfExpansionIndicator( level );
            }
        }

        #endregion // ForceSuppresionOfExpansionIndicator

        // Determines whether the node should expand on hover during a drag operation
        // based on the resolved AllowAutoDragExpand setting.
        // 
        internal bool ShouldExpandOnHover( )
        {
            // Each setting gives its own test. An unrecognised value falls to the default branch
            // and does not expand.
            AllowAutoDragExpand allowAutoDragExpand = this.AllowAutoDragExpandResolved;
            switch ( allowAutoDragExpand )
            {
                // Nodes that are already expanded return false here, as do collapsed nodes without
                // children.
                case AllowAutoDragExpand.ExpandOnDragHover:
                    // For collapsed nodes, set the expand state only if they have sub nodes. 
                    //
                    return ! this.Expanded && this.HasNodes;
                // Unlike the first case, Expanded is not checked here; only HasExpansionIndicator
                // decides.
                case AllowAutoDragExpand.ExpandOnDragHoverIfExpansionIndicator:
                    // Nodes with expansion indicator should expand themselves on hover.
                    //
                    return this.HasExpansionIndicator;
                case AllowAutoDragExpand.None:
                    // Unlike other settigns, this should not expand themselves on hover.
                    // This is where the name AutoDragExpand comes from i.e. by default 
                    // the nodes auto expand on hover during drag operations.
                    //
                    return false;
                default:
                    return false;
            }
        }
    
		
		
		#region NewCheckValue
		/// <summary>
		/// Gets the new check value based on the nodes check style.
		/// </summary>
		internal CheckState  NewCheckValue
		{
			// Tri-state is tested before the other styles. It cycles Unchecked to Checked to
			// Indeterminate and back to Unchecked.
			get
			{
				if( this.IsTriStateCheckBox )
					if ( this.CheckedState == CheckState.Unchecked )
						return CheckState.Checked;
					else if ( this.CheckedState == CheckState.Checked )
						return CheckState.Indeterminate;
					else if ( this.CheckedState == CheckState.Indeterminate )						
						return CheckState.Unchecked;
	
				// A two-state check box maps Unchecked to Checked and any other state,
				// Indeterminate included, to Unchecked.
				if( this.IsStyleCheckBox )
					if ( this.CheckedState == CheckState.Unchecked )
						return CheckState.Checked;
					else
						return CheckState.Unchecked;

				// An option button maps Checked to Unchecked and anything else to Checked.
				if ( this.IsStyleOptionButton )
				{
					if (this.CheckedState == CheckState.Checked)
						return CheckState.Unchecked;
					else
						return CheckState.Checked;
				}
				
				// This is reached when no check style applies. Debug builds report the failure,
				// and Unchecked is returned.
				Debug.Fail( "Unsupported value of NewCheckValue." );
				return CheckState.Unchecked;
			}
		}


		#endregion NewCheckValue

		#region GetNodesOverride
		/// <summary>
		/// Returns null when there is no owning control, when a non-root node has no parent, or
		/// when the containing collection has no override. HasOverride is checked first, so only an
		/// override that already exists is returned.
		/// </summary>
		private Override GetNodesOverride( )
		{
			if ( null == this.owningControl )
			{
				return null;
			}

			TreeNodesCollection nodesCollection = null;
			if ( 0 == this.level )
				nodesCollection = this.owningControl.Nodes;
			else
			{
				if ( null == this.parent )
					return null;

				nodesCollection = this.parent.Nodes;
			}

			if ( nodesCollection.HasOverride )
				return nodesCollection.Override;
			else
				return null;
		}

		#endregion GetNodesOverride

		#region HasActiveNodeAppearance

		/// <summary>
		/// Unlike the Resolved properties, this does not stop at the first layer that is set; any
		/// layer that defines an active appearance makes it true. The order is: the styling role
		/// (only when UseStyleInfo is on), the node override, the collection override, the
		/// control-wide override, and then the per-level override.
		/// </summary>
		internal bool HasActiveNodeAppearance
		{
			get
			{
				// The as-cast yields null when the control's role is not an UltraTreeRole, and in
				// that case the styling check is skipped.
				UltraTreeRole ultraTreeRole = this.owningControl != null ? 
						this.owningControl.ComponentRole as UltraTreeRole : 
						null;

				if ( null != ultraTreeRole && ultraTreeRole.UseStyleInfo )
				{										
					if ( ultraTreeRole.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, Infragistics.Win.AppStyling.RoleState.Active ) )
						return true;
				
				}
			
				if ( this.HasOverride &&
					this.Override.HasActiveNodeAppearance )
					return true;

				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null	&&
					nodesOverride.HasActiveNodeAppearance )
					return true;

			
				// Everything after this point needs the owning control, so a detached node stops
				// here with false.
				if ( null == this.owningControl )
					return false;

				if ( this.owningControl.HasOverride &&
					this.owningControl.Override.HasActiveNodeAppearance )
					return true;
			
				if ( this.owningControl.HasNodeLevelOverride(this.level) )
				
					if ( this.owningControl.NodeLevelOverrides[this.level].HasActiveNodeAppearance )
						return true;

				return false;

			}

		}

		#endregion HasActiveNodeAppearance

		#region HasHotTrackingNodeAppearance

		/// <summary>
		/// Uses the same any-layer test as HasActiveNodeAppearance, but with the HotTracked role
		/// state and each override's hot-tracking appearance.
		/// </summary>
		internal bool HasHotTrackingNodeAppearance
		{
			get
			{
				UltraTreeRole ultraTreeRole = this.owningControl != null ? 
					this.owningControl.ComponentRole as UltraTreeRole : 
					null;

				if ( null != ultraTreeRole && ultraTreeRole.UseStyleInfo )
				{										
					if ( ultraTreeRole.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, Infragistics.Win.AppStyling.RoleState.HotTracked ) )
						return true;
				
				}
				
				if ( this.HasOverride &&
					this.Override.HasHotTrackingNodeAppearance )
					return true;
                
				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null								&&
					nodesOverride.HasHotTrackingNodeAppearance )
					return true;

			
				if ( null == this.owningControl )
					return false;

				if ( this.owningControl.HasOverride &&
					this.owningControl.Override.HasHotTrackingNodeAppearance )
					return true;
			
				if ( this.owningControl.HasNodeLevelOverride(this.level) )
				
					if ( this.owningControl.NodeLevelOverrides[this.level].HasHotTrackingNodeAppearance )
						return true;

				return false;
			
			}

		}

		#endregion HasHotTrackingNodeAppearance

		#region HasExpandedNodeAppearance

		/// <summary>
		/// Uses the same any-layer test as HasActiveNodeAppearance, but with the Expanded role
		/// state and each override's expanded appearance.
		/// </summary>
		internal bool HasExpandedNodeAppearance
		{
			get
			{
				UltraTreeRole ultraTreeRole = this.owningControl != null ? 
					this.owningControl.ComponentRole as UltraTreeRole : 
					null;

				if ( null != ultraTreeRole && ultraTreeRole.UseStyleInfo )
				{										
					if ( ultraTreeRole.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, Infragistics.Win.AppStyling.RoleState.Expanded ) )
						return true;
				
				}
				
				if ( this.HasOverride &&
					this.Override.HasExpandedNodeAppearance )
					return true;
                
				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null	&&
					nodesOverride.HasExpandedNodeAppearance )
					return true;

			
				if ( null == this.owningControl )
					return false;

				if ( this.owningControl.HasOverride &&
					this.owningControl.Override.HasExpandedNodeAppearance )
					return true;
			
				if ( this.owningControl.HasNodeLevelOverride(this.level) )
				
					if ( this.owningControl.NodeLevelOverrides[this.level].HasExpandedNodeAppearance )
						return true;

				return false;
			}

		}

		#endregion HasExpandedNodeAppearance

		#region HasSelectedNodeAppearance

		/// <summary>
		/// Uses the same any-layer test as HasActiveNodeAppearance, but with the Selected role
		/// state and each override's selected appearance.
		/// </summary>
		internal bool HasSelectedNodeAppearance
		{
			get
			{
				UltraTreeRole ultraTreeRole = this.owningControl != null ? 
					this.owningControl.ComponentRole as UltraTreeRole : 
					null;

				if ( null != ultraTreeRole && ultraTreeRole.UseStyleInfo )
				{										
					if ( ultraTreeRole.IsAppearanceSet( UltraTreeApplicationStylingRole.TreeNode, Infragistics.Win.AppStyling.RoleState.Selected ) )
						return true;
				
				}
				
				if ( this.HasOverride && this.Override.HasSelectedNodeAppearance )
					return true;
           
				Override nodesOverride = this.GetNodesOverride();

				if ( nodesOverride != null	&&
					nodesOverride.HasSelectedNodeAppearance )
					return true;

			
				if ( null == this.owningControl )
					return false;

				if ( this.owningControl.HasOverride &&
					this.owningControl.Override.HasSelectedNodeAppearance )
					return true;
			
				if ( this.owningControl.HasNodeLevelOverride(this.level) )
				
					if ( this.owningControl.NodeLevelOverrides[this.level].HasSelectedNodeAppearance )
						return true;

				return false;
			}
		}

		#endregion HasSelectedNodeAppearance

		#region ClearIsEditingFlag
		/// <summary>
		/// Resets only the editing field. No other edit state is changed here.
		/// </summary>
		internal void ClearIsEditingFlag()
		{
			this.editing = false;
		}
		#endregion //ClearIsEditingFlag

		#region DrawImageBackgroundResolved

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_DrawImageBackgroundResolved")]
		public DefaultableBoolean DrawImageBackgroundResolved
		{
			// Returns the DefaultableBoolean as set on the first layer that has one, without
			// reducing it to a bool. A node with no owning control gets False.
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeDrawImageBackground( ) )
					return this.overrideObj.DrawImageBackground;
				
				Override nodesOverride = this.GetNodesOverride();
				
				if ( nodesOverride != null	&& nodesOverride.ShouldSerializeDrawImageBackground( ) )
					return nodesOverride.DrawImageBackground;
			
				if ( null != this.owningControl && 
					this.owningControl.HasNodeLevelOverride( this.level ) && 
					this.owningControl.NodeLevelOverrides[ this.level ].ShouldSerializeDrawImageBackground( ) )
					return this.owningControl.NodeLevelOverrides[ this.level ].DrawImageBackground;

				if ( null != this.owningControl )
					return this.owningControl.DrawImageBackgroundResolved;

				return DefaultableBoolean.False;
			}
		}

		#endregion // DrawImageBackgroundResolved
        
		#region IDeserializationCallback Members

		/// <summary>
		/// Re-subscribes this node to the property-change events of each sub-object that exists
		/// after deserialization (the child nodes, the override, and the left and right images), so
		/// their changes reach SubObjectPropChangeHandler.
		/// </summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			if ( this.nodes != null )
			{
				this.nodes.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			if ( this.overrideObj != null )
			{
				this.overrideObj.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			if ( this.leftImages != null )
			{
				this.leftImages.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			if ( this.rightImages != null )
			{
				this.rightImages.SubObjectPropChanged +=new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
			}

			// Setting the version one below the control's current MetricsVersion keeps it from
			// matching, so the node's metrics are treated as out of date. With no control, it uses
			// 0, the same marker RecalcSize sets.
			this.metricsVersion = this.owningControl == null ? 0 : this.owningControl.MetricsVersion - 1;

			// The virtual hook runs last, after all handlers are attached.
			this.OnDeserialization();
		}

		/// <summary>
		/// This is an empty extension point that derived node classes can override to finish their
		/// own deserialization.
		/// </summary>
		protected virtual void OnDeserialization()
		{
		}

		#endregion

        /// <summary>
        /// A node can be activated only if the control has not marked it for deletion, it is
        /// Enabled, and VisibleResolved is true.
        /// </summary>
        internal bool IsActivateable
        {
            get
            {
                if (this.owningControl != null && this.owningControl.IsMarkedForDeletion(this))
                    return false;

                if (!this.Enabled)
                    return false;

                return this.VisibleResolved;
            }
        }

        /// <summary>
        /// Walks siblings in the direction given by nodePosition and skips any that cannot be
        /// activated. The final return is reached only when the walk has run out, so it yields
        /// null.
        /// </summary>
        internal UltraTreeNode GetActivateableSibling(NodePosition nodePosition)
        {
            UltraTreeNode node = null;

            node = this.GetSibling(nodePosition);

            while (node != null)
            {
                if (node.IsActivateable)
                    return node;

                node = node.GetSibling(nodePosition);
            }

            return node;

        }

        /// <summary>
        /// This overload treats the request as programmatic, which lets hidden nodes pass the
        /// visibility test.
        /// </summary>
        internal bool CanBeSelected( bool clearExistingSelection )
        {
            return this.CanBeSelected( clearExistingSelection, true );
        }

		/// <summary>
		/// Combines a per-call collection check with a cached classification (None, Single or
		/// Extended). The classification is recomputed whenever this.canBeSelectedVersion differs
		/// from the control's CanBeSelectedVersion. For example, with a Single classification, an
		/// existing selection in another collection and clearExistingSelection false, the result is
		/// false; with clearExistingSelection true, it is true.
		/// </summary>
		internal bool CanBeSelected( bool clearExistingSelection, bool programmatic )
		{
			if ( this.owningControl == null )
				return false;
            
			SelectedNodesCollection selectedNodes = this.owningControl.SelectedNodes;            
            // The first selected node stands for the collection of the whole current selection.
            // When the control forbids selecting across collections, a node from a different
            // collection is refused unless the caller is clearing the selection.
            if ( !clearExistingSelection && !this.owningControl.CanSelectAcrossCollections 
                 && selectedNodes.Count > 0 && selectedNodes[0].ParentNodesCollection != this.ParentNodesCollection )
                return false;

			int canBeSelectedVersion = this.owningControl.CanBeSelectedVersion;
			if ( this.canBeSelectedVersion != canBeSelectedVersion )
			{				
                    // A disabled node is never selectable. A hidden node is selectable only for
                    // programmatic requests.
                    if ( ! this.EnabledResolved || ( ! this.Visible && ! programmatic ) )
						this.cachedCanBeSelected = CanBeSelectedType.None;			
					else
					{
						SelectType selectTypeResolved = this.SelectionTypeResolved;
						if ( SelectType.None == selectTypeResolved )
							this.cachedCanBeSelected = CanBeSelectedType.None;
						else if ( SelectType.Extended == selectTypeResolved || SelectType.ExtendedAutoDrag == selectTypeResolved )
							this.cachedCanBeSelected = CanBeSelectedType.Extended;
						else
							this.cachedCanBeSelected = CanBeSelectedType.Single;
					}
			}
			
			switch( this.cachedCanBeSelected )
			{
				case CanBeSelectedType.None:
					return false;
				case CanBeSelectedType.Single:
					// Single selection accepts this node only if the selection is being cleared,
					// is empty, or already comes from the same collection. Extended falls to the
					// default branch and is always accepted.
					bool isCorrectCollection = clearExistingSelection || selectedNodes.Count == 0 || selectedNodes[0].ParentNodesCollection == this.ParentNodesCollection;
					return isCorrectCollection;
				default:
					return true;
			}
		}


		internal SelectType SelectionTypeResolved 
		{
			get 
			{
				// Only the parent collection's override and the per-level override are read up
				// front; the control-wide override is read later, as the last layer.
				SelectType parentSelectType = this.ParentNodesCollection != null && this.ParentNodesCollection.HasOverride ? this.ParentNodesCollection.Override.SelectionType : SelectType.Default;
				SelectType perLevelSelectType = null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level ) ? this.owningControl.NodeLevelOverrides[ this.level ].SelectionType : SelectType.Default;
				SelectionBehavior selectionBehavior = null != this.owningControl ? this.owningControl.SelectionBehavior : SelectionBehavior.Default;
                
				// A non-default SelectionBehavior still respects an explicit None. That None can
				// come from the parent collection, or from the level override when the collection
				// has no setting. For example, with ExtendedAcrossCollections, a collection set to
				// Single still yields Extended, but a collection set to None yields None.
				if ( SelectionBehavior.Default != selectionBehavior && 
                    ( SelectType.None == parentSelectType || 
					  ( SelectType.Default == parentSelectType && SelectType.None == perLevelSelectType ) ) )
					return SelectType.None;
				if ( SelectionBehavior.ExtendedAcrossCollections == selectionBehavior )
					return SelectType.Extended;
				if ( SelectionBehavior.ExtendedAutoDragAcrossCollections == selectionBehavior )
					return SelectType.ExtendedAutoDrag;
				// With the default behavior, the order is the parent collection, then the
				// per-level override, then the control-wide override, and finally Single.
				if ( SelectType.Default != parentSelectType )
					return parentSelectType;
				if ( SelectType.Default != perLevelSelectType )
					return perLevelSelectType;

				SelectType selectTypeControlLevel = null != this.owningControl && this.owningControl.HasOverride ? this.owningControl.Override.SelectionType : SelectType.Default;
				if ( SelectType.Default != selectTypeControlLevel )
					return selectTypeControlLevel;

				return SelectType.Single;
			}
		}

        internal UInt32 VerticalPositionVersion 
        { 
            get { return this.verticalPositionVersion; } 
            set { this.verticalPositionVersion = value; }
        }

        /// <summary>
        /// Reading the index first rebuilds the control's visible-node list if it is dirty, so the
        /// value returned is current. This can make the getter expensive.
        /// </summary>
        internal int VisibleIndex 
        { 
            get 
			{
				// NOTE: Do not make policy decisions in this method.
				if ( this.owningControl != null && this.owningControl.VisibleNodesManager.IsDirty )
					this.owningControl.VisibleNodesManager.Reinitialize();

                return this.visibleIndex; 
			}
            // Each assignment resets cachedOverallTop to -1, dropping any top value computed for
            // the old index.
            set { this.visibleIndex = value; this.cachedOverallTop = -1; }
		}

		#region UIElement
		/// <summary>
		/// Returns a UIElement object of the node or null (Nothing) if the element doesn't exist.
		/// </summary>
		/// <remarks>Returns the visible node element, if the node is not a visible node there is no element and null (Nothing) is returned</remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeNodeUIElement UIElement
		{
			// Returns null when there is no control, no control element, or no node client area.
			// Otherwise it asks the client area for this node's element and casts the result.
			get
			{
                NodeClientAreaUIElement nodeClientAreaUIElement = this.owningControl != null &&
                    this.owningControl.UIElement != null ? this.owningControl.UIElement.NodeClientAreaUIElement : null;

                return nodeClientAreaUIElement != null ? 
					(TreeNodeUIElement)nodeClientAreaUIElement.GetNodeElement( this ) : null;
			}
		}
		#endregion UIElement
        
		/// <summary>
		/// Determines if this is the first node that is currently being viewed
		/// </summary>
        internal bool IsFirstViewableNode
        {
            // A detached node is never first. Otherwise the node is first when its index in the
            // visible list is 0.
            get
            {
				if ( null == this.owningControl )
					return false;

				return this.VisibleIndex == 0;
            }
        }

		/// <summary>
		/// Determines if this is the last node that is currently being viewed
		/// </summary>
        internal bool IsLastViewableNode
        {
            // Compares against the last slot of the control's visible-node array.
            get
            {
				if ( null == this.owningControl )
					return false;

				return this.VisibleIndex == this.owningControl.VisibleNodesArray.Count - 1;                
            }
        }

		/// <summary>
		/// This function determines if this is the last visible sibling node within the parent nodes collection in the viewable area.
		/// </summary>
        internal bool IsLastVisibleSibling
        {
            // The node must be the last viewable node, or else lie within the viewable area's Top
            // to Bottom range, inclusive. For root-level nodes it then scans the rest of the
            // visible list for another root-level node. For other nodes it checks the later
            // siblings in its own collection.
            get
            {
                if (this.IsLastViewableNode)
                    return true;

                if (this.VisibleIndex == -1)
                    return false;

                if (this.owningControl != null)
                {
                    if (!(this.VerticalPosition >= this.owningControl.ViewableArea.Top && this.VerticalPosition <= this.owningControl.ViewableArea.Bottom))
                        return false;

                    UltraTreeNode visibleNode = null;

                    int bottomOfViewableArea = this.owningControl.ViewableArea.Bottom;

                    // At the root level, any later entry in the visible list with the same level
                    // is a following visible sibling, which means this node is not the last.
                    if (this.level == 0)
                    {
                        for (int i = this.VisibleIndex + 1; i < this.owningControl.VisibleNodesArray.Count; i++)
                        {
                            visibleNode = this.owningControl.VisibleNodesArray[i] as UltraTreeNode;

                            if (visibleNode.Level == this.level)
                                return false;
                        }
                        return true;
                    }
                    else
                    {
                        // An only child has no siblings, so it is trivially the last.
                        if (this.ParentNodesCollection.Count == 1)
                            return true;

                        // Since the visible nodes array is no longer a linear list for root level nodes
                        // we cant rely on getting to the last visible sibling via just iterating thru
                        // the visible array comparing node levels to root level. Nodes in a tree don't
                        // have to be sorted so we could run into a node at or below the current node's
                        // level but with a vertical position below the bottom of the viewable area.
                        // 
                        for (int i = this.Index + 1; i < this.ParentNodesCollection.Count; i++)
                        {
                            visibleNode = this.ParentNodesCollection[i];

                            // Siblings that are not in the visible list are skipped.
                            if (visibleNode.VisibleIndex == -1) continue;

                            // The first visible later sibling decides the answer. For example,
                            // with the bottom at 300, a sibling at 280 gives false and one at 320
                            // gives true. A sibling exactly at the bottom decides nothing, and the
                            // scan moves on.
                            if (visibleNode.VerticalPosition < bottomOfViewableArea)
                                return false;
                            else if (visibleNode.VerticalPosition > bottomOfViewableArea)
                                return true;
                        }
                        return true;

                    }
                }
                return false;
            }
        }
        		
		/// <summary>
		/// Measures islands from the control's TopNode, falling back to index 0 when there is no
		/// control or no top node.
		/// </summary>
		internal bool IsFirstVisibleNodeInIsland
		{
			get
			{
				int topNodeVisibleIndex = ( null != this.owningControl &&
					null != this.owningControl.TopNode ) ? this.owningControl.TopNode.VisibleIndex : 0;

				return this.IsFirstVisibleNodeInIslandHelper( topNodeVisibleIndex );
			}
		}

        /// <summary>
        /// Returns true when the node sits at topNodeVisibleIndex or when the previous entry in the
        /// visible list has a different level. For example, with visible nodes A (level 0), B
        /// (level 1) and C (level 1) and a top index of 0, B qualifies because A's level differs,
        /// while C can only qualify through the top-index test or the free-form rule below.
        /// </summary>
        internal bool IsFirstVisibleNodeInIslandHelper( int topNodeVisibleIndex )
        {
            if (this.owningControl == null || this.owningControl.VisibleNodesArray.Count == 0)
                return false;

            int thisNodeVisibleIndex = this.VisibleIndex;
            // A node at index 0, or one missing from the list (-1), has no previous entry.
            UltraTreeNode previousNodeSnapshot = thisNodeVisibleIndex <= 0 ? null : this.owningControl.VisibleNodesArray[thisNodeVisibleIndex - 1] as UltraTreeNode;

            bool isNewLevelInVisibleArrayDisplayed = false;

            if (previousNodeSnapshot != null)
            {
                if (previousNodeSnapshot.Level != this.Level)
                {
                    isNewLevelInVisibleArrayDisplayed = true;
                }
                else
                {
                    // If there are any nodes of the same level in the top visible nodes then
                    // this node is not the first visible node in its island.
                    //

                    for (int index = topNodeVisibleIndex; index < thisNodeVisibleIndex; index++)
                    {
                        UltraTreeNode node = this.owningControl.VisibleNodesArray[index] as UltraTreeNode;
                        if (node.Level == this.Level)
                        {
                            isNewLevelInVisibleArrayDisplayed = false;
                            break;
                        }
                    }
                }

            }

            if (thisNodeVisibleIndex == topNodeVisibleIndex || isNewLevelInVisibleArrayDisplayed)
                return true;

            // Check if the node above in visible node's array belongs
            // to a different column set.
            if (this.owningControl.IsViewStyleFreeForm && previousNodeSnapshot != null &&
                previousNodeSnapshot.HasOverride && previousNodeSnapshot.Override.HasColumnSet &&
                previousNodeSnapshot.Override.ColumnSet.HasColumns)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// Returns false when there is no control, when the visible list is empty, or when this is
        /// the last viewable node. It returns true when the next entry differs in level or in
        /// resolved display column set, or when both nodes carry their own column sets in free-form
        /// view.
        /// </summary>
        internal bool IsLastVisibleNodeBeforeNewIsland
		{
			get
			{
				if ( null == this.owningControl || 
					0 == this.owningControl.VisibleNodesArray.Count || 
					this.IsLastViewableNode )
					return false;

				int thisNodeVisibleIndex = this.VisibleIndex;
				// Because the last-viewable case was ruled out above, one past this node's index
				// is still within the array for a node that is in the list.
				UltraTreeNode nextNodeSnapshot = this.owningControl.VisibleNodesArray[ 1 + thisNodeVisibleIndex ] as UltraTreeNode;
					
				// A null next entry means the as-cast to UltraTreeNode failed, and that also
				// counts as an island boundary.
				if ( null == nextNodeSnapshot || nextNodeSnapshot.Level != this.Level || this.DisplayColumnSetResolved != 
					nextNodeSnapshot.DisplayColumnSetResolved )
					return true;

				if ( this.owningControl.IsViewStyleFreeForm &&
					this.HasOverride && this.Override.HasColumnSet &&
					nextNodeSnapshot.HasOverride && nextNodeSnapshot.Override.HasColumnSet )
				{
					return true;
				}
				return false;
			}
		}        
	}
}
