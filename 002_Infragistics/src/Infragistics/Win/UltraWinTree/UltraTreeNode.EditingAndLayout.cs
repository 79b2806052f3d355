using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing;

using System.ComponentModel.Design.Serialization;
using System.Runtime.Serialization.Formatters.Soap;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// An object which represents a node within an UltraTree.
	/// </summary>
	public partial class UltraTreeNode : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, System.ICloneable, System.IComparable, Infragistics.Shared.ISelectableItem, System.Runtime.Serialization.IDeserializationCallback
	{
		#region ControlInternal Properties and Methods 

		#region IsLastViewableSibling

		internal bool IsLastViewableSibling
		{
			get
			{
				TreeNodesCollection siblings = this.ParentNodesCollection;
				int ownVisibleIndex = this.VisibleIndex;

				// While the visible nodes are being initialized the visible indexes
				// can't be relied upon, so check the visibility of the later siblings.
				if ( null != this.owningControl && this.owningControl.VisibleNodesManager.IsInitializing )
				{
					int count = siblings.Count;
					int index = this.Index;

					if ( index < count - 1 )
					{
						for ( int i = index + 1; i < count; i++ )
						{
							UltraTreeNode sibling = siblings[i];

							if ( sibling.visible )
								return false;
						}
					}

					return true;
				}

				// A later sibling whose visible index is at or after this node's index is
				// displayed after this node. That means this node is not the last one shown among
				// its siblings.
				for ( int i = this.Index + 1, count = siblings.Count; i < count; i++ )
				{
					if ( siblings.GetNodeWithoutVerification( i ).visibleIndex >= ownVisibleIndex )
						return false;
				}

				return true;
			}
		}
		#endregion // IsLastViewableSibling

		#region OnReAddedToCollection
		internal void OnReAddedToCollection( Infragistics.Shared.KeyedSubObjectsCollectionBase collection )
		{
			// A re-add goes through the same handling as a first add to a collection.
			this.OnAddedToCollection( collection );
		}
		#endregion //OnReAddedToCollection

		#region EditorResolved

        /// <summary>
        /// Returns the Editor resolved from all the role levels.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false ) ]
		public EmbeddableEditorBase EditorResolved
		{
			get
			{
				// A node that resolves UseEditor to false never reports an editor, even when one
				// is assigned at some level.
				if ( false == this.UseEditorResolved )
				    return null;

				EmbeddableEditorBase editor = null;

				if ( this.HasOverride )
				{
					editor = overrideObj.EditorResolved;
					if (editor != null)
						return editor;
				}

				Override overrideNodes = this.GetNodesOverride();

				if ( overrideNodes != null)
				{
					editor = overrideNodes.EditorResolved;
					if (editor != null)
						return editor;
				}

				if ( null == this.owningControl )
					return null;

				if ( this.owningControl.HasNodeLevelOverride( this.level ) )
				{
					editor = this.owningControl.NodeLevelOverrides[this.level].EditorResolved;
					if (editor != null)
						return editor;
				}

				editor = this.owningControl.EditorResolved;

				if (editor != null)
					return editor;

				// The control's DefaultEditor is the last fallback. It is reached only when the
				// node has an owning control and no level supplies an editor.
				return this.owningControl.DefaultEditor;
			}
		}
		#endregion // EditorResolved	
    
		#region NodeSpacingBeforeResolved

		/// <summary>
		/// Returns the NodeSpacingBefore resolved from all the role levels.
		/// </summary>
		/// <remarks>
		/// <para class="body">When the height of a node is resolved, NodeSpacingBeforeResolved and NodeSpacingAfterResolved
		/// is added to it. The following is the order of how the node determines which role to get the
		/// NodeSpacingBefore from.</para>
		/// <p class="body">TreeNodeOverride > BoundDescendantNodeOverride > NodeLevelOverride > Override</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public int NodeSpacingBeforeResolved
		{
			get
			{
				// Each level counts only when it explicitly sets the value, so an explicit 0 at a
				// node level hides larger values set further up.
				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeSpacingBefore() )
					return this.overrideObj.NodeSpacingBefore;

				Override overrideNodes = this.GetNodesOverride();
				if (  null != overrideNodes && overrideNodes.ShouldSerializeNodeSpacingBefore() )
					return overrideNodes.NodeSpacingBefore;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeSpacingBefore() )
						return this.owningControl.NodeLevelOverrides[this.level].NodeSpacingBefore;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeNodeSpacingBefore() )
						return this.owningControl.Override.NodeSpacingBefore;
				}

				// When no level sets the spacing, or there is no owning control, the spacing
				// before is 0.
				return 0;
			}
		}
		#endregion // NodeSpacingBeforeResolved  		

		#region NodeSpacingAfterResolved
		/// <summary>
		/// Returns the NodeSpacingAfter resolved from all the role levels.
		/// </summary>
		/// <remarks>
		/// <para class="body">When the height of a node is resolved, NodeSpacingBeforeResolved and NodeSpacingAfterResolved
		/// is added to it. The following is the order of how the node determines which role to get the
		/// NodeSpacingAfter from.</para>
		/// <p class="body">TreeNodeOverride > BoundDescendantNodeOverride > NodeLevelOverride > Override</p>
		/// <para class="body">One extra pixel is added when the node height would otherwise be an odd number.</para>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int NodeSpacingAfterResolved
		{
			get
			{
				int nodeSpacingAfterRef = this.NodeSpacingAfterResolvedRaw;
				int height = this.NodeSpacingBeforeResolved + this.ItemHeightResolved + nodeSpacingAfterRef;

				// padding is not allowed if it will make node height an odd number
				if ( height % 2 > 0 )
					nodeSpacingAfterRef += 1;

				return nodeSpacingAfterRef;
			}
		}
		#endregion // NodeSpacingAfterResolved	
	
		#region MaxLabelHeightResolved

		/// <summary>
		/// Returns the MaxLabelHeight resolved from all the role levels.
		/// </summary>
		/// <remarks>
		/// <para class="body">The MaxLabelHeight is used to determine the max size the Node Label can become per node.</para>
		/// <para class="body">The object model will use the following order when it is trying to determine which role's 
		/// properties to resolve the MaxLabelHeight for the node.</para>
		/// <p class="body">TreeNodeOverride > BoundDescendantNodeOverride > NodeLevelOverride > Override</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
		public int MaxLabelHeightResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeMaxLabelHeight() )
					return this.overrideObj.MaxLabelHeight;
					
				Override overrideNodes = this.GetNodesOverride();
				if (  null != overrideNodes && overrideNodes.ShouldSerializeMaxLabelHeight() )
					return overrideNodes.MaxLabelHeight;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeMaxLabelHeight() )
						return this.owningControl.NodeLevelOverrides[this.level].MaxLabelHeight;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMaxLabelHeight() )
						return this.owningControl.Override.MaxLabelHeight;
				}

				// A result of 0 means no level sets a maximum label height.
				return 0;
			}
		}
		#endregion // MaxLabelHeightResolved		

		#region MaxLabelWidthResolved

		/// <summary>
		/// Returns the MaxLabelWidth resolved from all the role levels.
		/// </summary>
		/// <remarks>
		/// <para class="body">The MaxLabelWidth is used to determine the max size the Node Label can become per node.</para>
		/// <para class="body">The object model will use the following order when it is trying to determine which role's 
		/// properties to resolve the MaxLabelWidth for the node.</para>
		/// <p class="body">TreeNodeOverride > BoundDescendantNodeOverride > NodeLevelOverride > Override</p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false ) ]
		public int MaxLabelWidthResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeMaxLabelWidth() )
					return this.overrideObj.MaxLabelWidth;
					
				Override overrideNodes = this.GetNodesOverride();
				if (  null != overrideNodes && overrideNodes.ShouldSerializeMaxLabelWidth() )
					return overrideNodes.MaxLabelWidth;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeMaxLabelWidth() )
						return this.owningControl.NodeLevelOverrides[this.level].MaxLabelWidth;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMaxLabelWidth() )
						return this.owningControl.Override.MaxLabelWidth;
				}

				// A result of 0 means no level sets a maximum label width. ShowTooltipIfNeeded
				// treats 0 as "no width constraint".
				return 0;
			}
		}
		#endregion // MaxLabelWidthResolved		

		#region MultilineResolved

		/// <summary>
		/// Returns the Multiline setting resolved from all the role levels.
		/// </summary>
		/// <returns>boolean value of the determined appearance</returns>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable( false )]
		public bool MultilineResolved
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeMultiline() )
				{
					// A set value other than True yields false and stops the search, so a higher
					// level cannot re-enable multiline.
					if ( this.overrideObj.Multiline != Infragistics.Win.DefaultableBoolean.True )
						return false;

					return true;
				}

				Override overrideNodes = this.GetNodesOverride();
				if ( overrideNodes != null && overrideNodes.ShouldSerializeMultiline() )
				{
					if ( overrideNodes.Multiline != Infragistics.Win.DefaultableBoolean.True )
						return false;

					return true;
				}

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeMultiline() )
					{
						if ( this.owningControl.NodeLevelOverrides[this.level].Multiline != Infragistics.Win.DefaultableBoolean.True )
							return false;

						return true;
					}

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeMultiline() )
					{
						if ( this.owningControl.Override.Multiline != Infragistics.Win.DefaultableBoolean.True )
							return false;

						return true;
					}
				}

				// When no level sets Multiline, the node is single line.
				return false;
			}
		}

		#endregion // MultilineResolved	

		#region UseEditorResolved

		/// <summary>
		/// Returns the UseEditor resolved from all the role levels
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool UseEditorResolved
		{
			get
			{
				// While the node property editor is open, editors are always turned off for the
				// node.
				if (this.owningControl != null && this.owningControl.IsOnNodePropertyEditor)
					return false;

				bool editorAssigned = false;

				// The first level that explicitly sets UseEditor decides the result. Levels that
				// leave it unset only record whether they resolve an editor. That recorded fact,
				// or an ink provider, decides the result when no level sets UseEditor.
				if (this.HasOverride)
				{
					if ( overrideObj.ShouldSerializeUseEditor() )
					{
						if (overrideObj.UseEditor == Infragistics.Win.DefaultableBoolean.True)
							return true;
						else
							return false;
					}
					else
					{
						// Once one level has an editor, the guard stops later levels from
						// evaluating EditorResolved again.
						if (!editorAssigned)
							editorAssigned = (overrideObj.EditorResolved != null);
					}

				}

				Override overrideNodes = this.GetNodesOverride();

				if ( overrideNodes != null)
				{
					if ( overrideNodes.ShouldSerializeUseEditor() )
					{
						if (overrideNodes.UseEditor == Infragistics.Win.DefaultableBoolean.True)
							return true;
						else
							return false;
					}
					else
					{
						if (!editorAssigned)
							editorAssigned = (overrideNodes.EditorResolved != null);
					}
				}

				if ( null == this.owningControl )
					return false;

				if ( this.owningControl.HasNodeLevelOverride( this.level ) )
				{
					if ( this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeUseEditor() )
					{

						if (this.owningControl.NodeLevelOverrides[this.level].UseEditor == Infragistics.Win.DefaultableBoolean.True)
							return true;
						else
							return false;
					}
					else
					{
						if (!editorAssigned)
							editorAssigned = (this.owningControl.NodeLevelOverrides[this.level].EditorResolved != null);
					}
				}


				if ( this.owningControl.HasOverride )
				{
					if ( this.owningControl.Override.ShouldSerializeUseEditor() )
					{

						if (this.owningControl.Override.UseEditor == Infragistics.Win.DefaultableBoolean.True)
							return true;
						else
							return false;
					}
					else
					{
						if (!editorAssigned)
							editorAssigned =  (this.owningControl.Override.EditorResolved != null);
					}
				}

				// If we have an ink provider, the editor is resolved. 
				if (this.owningControl.UIElement.GetInkProvider() != null)				
					return true;

				return editorAssigned;
			}
		}
		#endregion // UseEditorResolved	
    
		#region ShowEditorButtonsResolved
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ Browsable( false ) ]
		public ShowEditorButtons ShowEditorButtonsResolved
		{
			get
			{
				if ( this.HasOverride )
					if ( this.overrideObj.ShouldSerializeShowEditorButtons() )
						return this.overrideObj.ShowEditorButtons;

				Override overrideNodes = this.GetNodesOverride();

				if (  null != overrideNodes &&
					overrideNodes.ShouldSerializeShowEditorButtons() )
					return overrideNodes.ShowEditorButtons;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) )
						if ( this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeShowEditorButtons() )
							return this.owningControl.NodeLevelOverrides[this.level].ShowEditorButtons;

					if ( this.owningControl.HasOverride )
						if ( this.owningControl.Override.ShouldSerializeShowEditorButtons() )
							return this.owningControl.Override.ShowEditorButtons;
				}

				// When no level sets it, buttons show only while the node is active or being
				// edited.
				return ShowEditorButtons.LabelEditOnly;
			}
		}

		/// <summary>
		/// Read-only. Returns whether editor buttons should be shown for this item at the present time.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is read-only. The possible values are:</p>
		/// <p class="body"><b>HotTracking</b> - Editor buttons show when the mouse is over the item.</p>
		/// <p class="body"><b>LabelEditOnly</b> - Editor buttons show only when the item is active or the item is in edit mode.</p>
		/// <p class="body"><b>Always</b> - Editor buttons always show.</p>
		/// </remarks>
		internal bool ShowEditorButtonsNow
		{
			get
			{
				ShowEditorButtons show = this.ShowEditorButtonsResolved;

				switch (show)
				{
					case ShowEditorButtons.LabelEditOnly:
						if (this.IsActive)
							return true;
						break;
					case ShowEditorButtons.HotTracking:
						if (this.IsHotTracking)
							return true;
						break;
					case ShowEditorButtons.HotTrackingOrActive  :
						if (this.IsActive || this.IsHotTracking)
							return true;
						break;
					case ShowEditorButtons.Always:
						return true;
				}

				// Styles whose condition is not met, and any unlisted value, still show buttons
				// while the node is in edit mode.
				return this.IsEditing;
			}
		}

		#endregion //ShowEditorButtonsResolved

		// multilineCached
		internal bool MultilineCached { get { return this.multilineCached; } }

		#region TextToRender
		internal string TextToRender { get 
		{            
			// cache the text of the node
			string text = this.Text;

			// if multilineCached, then return the full text.
			if ( this.multilineCached )
				return text;

			// When the Text property is not in use, the cache is cleared on every call so the
			// first line is recomputed from the current text.
			if (!this.ShouldUseTextProperty)
				this.singleLineText = null;

			// the value will be cached until the UpdateNodeSize gets called again.
			// At that time Dirty/VerifyMetrics get called and then the node's text
			// may have changed.
			if ( null == this.singleLineText )
			{
				int index = text.IndexOf( '\n' );

				// The text is cut at the first line feed, and a carriage return just before it is
				// dropped as well. For example, "ab\r\ncd" renders as "ab", and text starting with
				// "\n" renders as an empty string.
				if ( index >= 0 )
				{
					if ( 0 < index && '\r' == text[ index - 1 ] )
						index -= 1;

					this.singleLineText = text.Substring( 0, index );
				}
				else
				{
					// cache the value
					this.singleLineText = text;
				}
			}

			// return the resulting portion of the string
			return this.singleLineText;
		} 
		}
		#endregion // TextToRender

		#region ShowTooltipIfNeeded
		/// <summary>
		/// Shows the node's tooltip over the node's actual rectangle.
		/// </summary>
		/// <returns>True if a tooltip was shown.</returns>
		internal bool ShowTooltipIfNeeded()
		{
			// make sure we have a ctlr
			if ( null == this.owningControl )
				return false;

			if ( owningControl.ActiveNode != null && 
				owningControl.ActiveNode.IsEditing )
				return false;

			if ( this.DisplaysCells )
				return false;

			TreeNodeUIElement nodeElem = this.UIElement;
			if ( null == nodeElem )
				return false;

			// check for label or editor elem
			UIElement uiElement = nodeElem.GetDescendant( typeof(NodeTextUIElement) );

			if ( null == uiElement )
				uiElement = nodeElem.GetDescendant( typeof(EmbeddableUIElementBase) );

			if ( null == uiElement )
				return false;

			// cache the uiElement's rect since we may need it twice
			Rectangle uiElementRect = uiElement.Rect;

			int maxTextSizeConstraint = 0;

			Size textSize = this.UnconstrainedTextSize;

			// For multiline nodes the rect grows to at least the size found by UpdateNodeSize. It
			// is then replaced by the unconstrained size when no maximum width is set or the text
			// is no wider than that maximum.
			if ( this.multilineCached )
			{
				// cache the max size to pass to the tooltip for show since we need 
				// it both for calculating the tooltip rect
				maxTextSizeConstraint = this.MaxLabelWidthResolved;

				// use the max of the constrainedTextSize determined in UpdateNodeSize method
				// and the display area's size.
				uiElementRect.Height = Math.Max( this.constrainedTextSize.Height, uiElementRect.Height );
				uiElementRect.Width = Math.Max( this.constrainedTextSize.Width, uiElementRect.Width );
				if ( maxTextSizeConstraint == 0 || maxTextSizeConstraint >= textSize.Width )
					uiElementRect.Size = textSize;
			}
			else
				uiElementRect.Size = textSize;
			

			// determine if the ui element's actual size is wider than the rect.
			// if not, we don't need to show a tooltip
			if ( null == singleLineText || singleLineText.Equals( this.Text ) )
			{
				// The viewable area is used instead of the viewable items bounds
				// since the item bounds will reflect a sizing rect that doesn't
				// exist for a node.
				Rectangle viewableArea = this.owningControl.ViewableArea; 
			
				if ( viewableArea.Contains( uiElementRect ) )
				{
					Rectangle elemRect = uiElement.Rect;

					if ( elemRect.Contains( uiElementRect ) )
						return false;
				}
			}

			// figure out where the tooltip should be located
			Point pt = uiElementRect.Location;
			
			// convert item rect from client to screen location
			pt = this.owningControl.PointToScreen( pt );

			// If the label element then call our specialized label
			// tooltip code otherwise call into the embeddable editors.
			// We also use the specialized code when the style is
			// WindowsVista
			//
			if ( uiElement is NodeTextUIElement || 
				this.owningControl.DisplayStyleResolved == UltraTreeDisplayStyle.WindowsVista )
			{

				pt.Offset( -2, -1 );

				// Editors showing a tooltip ask their owner for the tooltip text,
				// so the text has to be set explicitly when no editor is used.
				this.owningControl.ToolTip.ToolTipText = this.Text;
				
				// The control is told which node owns the tip before it is shown, on both the
				// label and editor paths.
				this.owningControl.ShowingTipForNode = this;

				switch (this.owningControl.DisplayStyleResolved)
				{
					default:	// UltraTreeDisplayStyle.Default
					case UltraTreeDisplayStyle.Standard:
						this.ShowToolTipStandard( uiElementRect, maxTextSizeConstraint, pt );
						break;
					case UltraTreeDisplayStyle.WindowsVista:
						this.ShowToolTipWindowsVista( uiElementRect, maxTextSizeConstraint, pt );
						break;
				}

				return true;
			}
			else
			{
				EmbeddableEditorBase editor = this.EditorResolved;

				if ( null == editor )
					return false;

				uiElementRect = uiElement.Rect;
				
				
				this.owningControl.ShowingTipForNode = this;

				this.owningControl.ToolTip.Show(new Rectangle(pt, Size.Empty), 
					true, 
					true, 
					true, 
					Rectangle.Empty, 
					false, 
					false, 
					editor,
					this.owningControl.EditorOwner, 
					this.owningControl.ToolTip, 
					false, 
					maxTextSizeConstraint);

				return true;
			}
		}
		#endregion //ShowTooltipIfNeeded

		#region UnconstrainedTextSize
		/// <summary>
		/// Calculates and returns the unconstrained text size of an individual node. This is the same as calling 
		/// CalculateLabelSize with the size set to the keyword &quot;Unconstrained&quot;.
		/// </summary>
		private Size UnconstrainedTextSize
		{
			get
			{
				// The size is cached until it is reset elsewhere. A measured size of zero leaves
				// it empty, so it is measured again on the next call.
				if ( this.unconstrainedTextSize.IsEmpty ) 
				{
					Graphics graphics = DrawUtility.GetCachedGraphics( this.owningControl );
			
					AppearanceData appdata = new AppearanceData();

					AppearancePropFlags flags = AppearancePropFlags.FontData;
				
					// While editing, the label-edit appearance is measured instead, because its
					// font can differ from the display font.
					if ( this.IsEditing )
						this.ResolveLabelEditAppearance( ref appdata, ref flags );
					else
						this.ResolveAppearance( ref appdata, ref flags );
						
					Font font = this.owningControl.Font;
					Font createdFont = null;
		
					// This block of code is to create a font based off of the resolved appearance
					if ( appdata.HasFontData )
					{
						createdFont = appdata.CreateFont( font );
						
						if ( null != createdFont )
							font = createdFont;
					}

					this.unconstrainedTextSize = this.CalculateLabelSize( graphics, font, this.Text, true, false, 0, 0, false );

					// Only a font created here is disposed. The control's own font is borrowed and
					// must stay alive.
					if ( null != createdFont )
						createdFont.Dispose();

					// The cached graphics is released on every path that acquired it, after
					// measuring is done.
					DrawUtility.ReleaseCachedGraphics( graphics );
				}
			
				return this.unconstrainedTextSize;
			}
		}
		#endregion

		#region AllowCopyResolved
		/// <summary>
		/// Returns a value indicating if node's text can be copied to the clipboard when the node is selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AllowCopyResolved is a way to resolve if the node's text is allowed 
		/// to be copied to the clipboard. The order the nodes text is copied to the clipboard from 
		/// the roles is as follows.</p>
		/// <p class="body">If the node is bound or has a descendant bound, then access is Never, 
		/// otherwise the following logic is used.
		/// TreeNodeOverride > BoundDescendantNodeOverride > NodeLevelOverride > Override</p> 
		/// </remarks>
        [Browsable(false)]
		[ LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowCopyResolved") ]
        [ LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool AllowCopyResolved
		{
			get
			{
				// Bound nodes, and nodes with a bound descendant, never allow copy, whatever any
				// level sets.
				if ( this.IsBoundOrHasBoundDescendant )
					return false;

				// Check TreeNodeOverride
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowCopy() )
				{
					// Only an explicit True allows copying. Any other set value denies it and ends
					// the search.
					if ( this.overrideObj.AllowCopy == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Check BoundDescendantNodeOverride
				Override overrideNodes = this.GetNodesOverride();
				if ( null != overrideNodes && overrideNodes.ShouldSerializeAllowCopy() )
				{
					if ( overrideNodes.AllowCopy == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Check NodeLevelOverride
				if ( null != this.owningControl && owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowCopy() )
				{
					if ( this.owningControl.NodeLevelOverrides[this.level].AllowCopy == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Jump to Override
				if ( null != owningControl )
					return owningControl.AllowCopyResolved;

				return false;
			}
		}
		#endregion //AllowCopyResolved

		#region AllowCutResolved
		/// <summary>
		/// Returns a value indicating if the node's text can be cut from the it and copied to the clipboard when the node is selected.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AllowCutResolved is a way to resolve if the node's text is allowed to be 
		/// cut to the clipboard. The order the cells text is cut to the clipboard from the roles is 
		/// as follows. </p>
		/// <p class="body">If the node is bound or has a descendant bound, then access is Never, 
		/// otherwise the following logic is used.
		/// TreeNodeOverride > BoundDescendantOverride > NodeLevelOverride > Override</p> 
		/// </remarks>
		[ LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowCutResolved") ]
        [ LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool AllowCutResolved
		{
			get
			{
				// Bound nodes, and nodes with a bound descendant, never allow cut, whatever any
				// level sets.
				if ( this.IsBoundOrHasBoundDescendant )
					return false;

				// Check TreeNodeOverride
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowCut() )
				{
					if ( this.overrideObj.AllowCut == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Check BoundDescendantNodeOverride
				Override overrideNodes = this.GetNodesOverride();
				if ( null != overrideNodes && overrideNodes.ShouldSerializeAllowCut() )
				{
					if ( overrideNodes.AllowCut == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Check NodeLevelOverride
				if ( null != this.owningControl && owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowCut() )
				{
					if ( this.owningControl.NodeLevelOverrides[this.level].AllowCut == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Jump to Override
				if ( null != owningControl )
					return owningControl.AllowCutResolved;

				return false;
			}
		}
		#endregion //AllowCutResolved

		#region AllowPasteResolved
		/// <summary>
		/// Returns a value indicating if the node's text borrows from the clipboard the next time the node has focus.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AllowPasteResolved is a way to resolve if the node's text is allowed to 
		/// borrow from the clipboard when the node has focus. The order the cells text restores from 
		/// the clipboard from the roles is as follows.</p>
		/// <p class="body">If the node is bound or has a descendant bound, then access is Never, 
		/// otherwise the following logic is used.
		/// TreeNodeOverride > BoundDescendantNodeOverride > NodeLevelOverride > Override</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraTreeNodeTypeConverter_P_AllowPasteResolved") ]
        [ LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool AllowPasteResolved
		{
			get
			{
				// Bound nodes, and nodes with a bound descendant, never allow paste, whatever any
				// level sets.
				if ( this.IsBoundOrHasBoundDescendant )
					return false;

				// Check TreeNodeOverride
				if ( this.HasOverride && this.overrideObj.ShouldSerializeAllowPaste() )
				{
					if ( this.overrideObj.AllowPaste == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Check BoundDescendantNodeOverride
				Override overrideNodes = this.GetNodesOverride();
				if ( null != overrideNodes && overrideNodes.ShouldSerializeAllowPaste() )
				{
					if ( overrideNodes.AllowPaste == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Check NodeLevelOverride
				if ( null != this.owningControl && owningControl.HasNodeLevelOverride(this.level) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeAllowPaste() )
				{
					if ( this.owningControl.NodeLevelOverrides[this.level].AllowPaste == Infragistics.Win.DefaultableBoolean.True )
						return true;

					return false;
				}

				// Jump to Override
				if ( null != owningControl )
					return owningControl.AllowPasteResolved;

				return false;
			}
		}
		#endregion //AllowPasteResolved

		#region EditorContext		
		// This property is here so that it is always associated with the object and if the PropertyGrid
		// has initialized the item, it won't do it again.
		internal object EditorContext
		{
			get
			{
				return this.editorContext;
			}
			set
			{
				this.editorContext = value;
			}
		}
		#endregion //EditorContext

		#endregion // ControlInternal Properties and Methods

		#region Private/Internal Properties and Methods 

		#region HasNodes

		/// <summary>
		/// Indicates if the node has any child nodes.
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
		public bool HasNodes
		{
			get
			{
				if ( null != this.nodes )
					return this.nodes.Count > 0;

				return false;
			}
		}
		#endregion	// HasNodes

		#region HasVisibleNodes

		/// <summary>
		/// Indicates if the node has any visible child nodes.
		/// </summary>
		[ Browsable( false ) ]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasVisibleNodes
		{
			get
			{
				// Bound nodes with chaptered columns are verified first so that their child nodes
				// exist before they are counted.
				if ( null != this.propertyDescriptorInfo && this.propertyDescriptorInfo.HasChapteredColumns )
					this.Nodes.VerifyBoundNodes( );

				if ( !this.HasNodes )
					return false;

				// This uses VisibleResolved, which reports every child as visible while the node
				// property editor is open.
				foreach ( UltraTreeNode node in this.nodes )
					if ( node.VisibleResolved )
						return true;

				return false;
			}
		}
		#endregion	// HasVisibleNodes	

		#region HasVisibleChild

		internal bool HasVisibleChild
		{
			get
			{
				if ( !this.HasNodes )
					return false;

				bool hasVisibleChild = false;

				TreeNodesCollection nodesAttribute = this.Nodes;

                // Unlike HasVisibleNodes, this reads children without verification and checks
                // Visible directly.
                for ( int i = 0; i < nodesAttribute.Count; i++ )
                {
                    UltraTreeNode child = nodesAttribute.GetNodeWithoutVerification( i );

                    if ( child.Visible )
                    {
                        hasVisibleChild = true;
                        break;
                    }
                }

				return hasVisibleChild;
			}
		}

		#endregion // HasVisibleChild	

		#region HasNodesCollectionBeenCreated
		
		internal bool HasNodesCollectionBeenCreated
		{
			get
			{
				return null != this.nodes;
			}
		}
		#endregion //HasNodesCollectionBeenCreated

		#region ItemHeightResolvedWithSpacing

		internal int ItemHeightResolvedWithSpacing
		{
			get
			{
				// Padding the total keeps the row height even and matches
				// NodeSpacingAfterResolved, which pads the spacing itself by the same rule. For
				// example, 16 + 2 + 3 = 21 is odd, so 22 is returned.
				int itemHeightWithSpacing = this.ItemHeightResolved +
					this.NodeSpacingAfterResolvedRaw + this.NodeSpacingBeforeResolved;

				// padding is not allowed if it will make node height an odd number
				if ( itemHeightWithSpacing % 2 > 0 )
					itemHeightWithSpacing += 1;

				return itemHeightWithSpacing;
			}
		}
		
		#endregion // ItemHeightResolvedWithSpacing
				
		#region NodeSpacingAfterResolvedRaw

		internal int NodeSpacingAfterResolvedRaw
		{
			get
			{
				if ( this.HasOverride && this.overrideObj.ShouldSerializeNodeSpacingAfter() )
					return this.overrideObj.NodeSpacingAfter;

				Override overrideNodes = this.GetNodesOverride();
				if (  null != overrideNodes && overrideNodes.ShouldSerializeNodeSpacingAfter() )
					return overrideNodes.NodeSpacingAfter;

				if ( null != this.owningControl )
				{
					if ( this.owningControl.HasNodeLevelOverride( this.level ) && this.owningControl.NodeLevelOverrides[this.level].ShouldSerializeNodeSpacingAfter() )
						return this.owningControl.NodeLevelOverrides[this.level].NodeSpacingAfter;

					if ( this.owningControl.HasOverride && this.owningControl.Override.ShouldSerializeNodeSpacingAfter() )
						return this.owningControl.Override.NodeSpacingAfter;
				}

				// Evaluate islands and columns in case there is any extra spacing 
				// required.
				//
				ViewStyle viewStyle = this.owningControl == null ? ViewStyle.Standard : (ViewStyle)this.owningControl.ViewStyleResolved;

				// In Grid and Formatted ViewStyle, islands break into new 
				// sections. So we need some extra space after the section 
				// displays. Otherwise the labels will touch the column 
				// header panel for the next island.
				//
				if ( ( ViewStyle.Grid == viewStyle || ViewStyle.FreeForm == viewStyle ) && 
					( this.IsLastVisibleNodeBeforeNewIsland || this.IsLastViewableSibling ) )
					return 2;

				// If the next visible node doesn't show columns while this one does,
				// add extra spacing after this node.
                if ( (ViewStyle.Grid == viewStyle || ViewStyle.FreeForm == viewStyle) )
				{ 					
					// This is a second case for the same view styles. The current node shows
					// columns and the next visible node does not, so 2 pixels keep the two from
					// touching.
					UltraTreeNode nextSibling = this.GetNextVisibleNode( true );
					if ( null != nextSibling && !nextSibling.ShowColumnsResolved && this.ShowColumnsResolved )
						return 2;
				}

				return 0;
			}
		}
		#endregion // NodeSpacingAfterResolvedRaw

		#region VisibleResolved

		internal bool VisibleResolved
		{
			get
			{
				// no need to check when on the node property editor.  Reasons is that our APIs
				// are used directly for setting the property and we do temporarily tweak them.
				// for example <node>.Override.UseEditor is set to True.  In such circumstances
				// we need to return True.
				if ( null != this.owningControl && this.owningControl.IsOnNodePropertyEditor )
					return true;

				return this.visible;
			}
		}
		#endregion // VisibleResolved

		#region BringIntoViewHelper

		internal void BringIntoViewHelper( bool includeChildNodes )
		{
			// This overload defaults to including horizontal scrolling.
			this.BringIntoViewHelper( includeChildNodes, true );
		}

		internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal )
		{
			// This overload defaults to scrolling vertically and to not restricting the horizontal
			// target to the left edge.
			this.BringIntoViewHelper( includeChildNodes, includeHorizontal, true, false );
		}

        internal void BringIntoViewHelper( bool includeChildNodes, bool includeHorizontal, 
			bool includeVertical, bool leftOnly )
        {
			if ( null == this.owningControl || !this.VisibleResolved )
				return;

			// If the tree is either updating or hasn't painted yet
			// store this node in the owning control so that it can be
			// brought into view later.
			if ( this.owningControl.IsUpdating || 
				!this.owningControl.HasPainted )
			{
				this.owningControl.SetPendingBringIntoViewInfo( this, includeChildNodes, includeHorizontal, includeVertical, leftOnly );
				return;
			}

			if ( null == this.owningControl.TopNode )
				return;

			// With horizontal scrolling off, a node already lying vertically inside the client
			// area needs nothing done. In that case its ancestors are not expanded either.
			if ( !includeHorizontal )
			{
				UIElement node = this.UIElement;

				if ( null != node )
				{
					NodeClientAreaUIElement clientArea = node.GetAncestor( typeof( NodeClientAreaUIElement ) ) as NodeClientAreaUIElement;

					if ( null != clientArea )
					{
						Rectangle r1 = clientArea.Rect;
						Rectangle r2 = node.Rect;

						// We only need to heed to the top and bottom since we don't want to pop
						// a scrollbar.
						if ( r2.Y >= r1.Y && r2.Bottom < r1.Bottom )
							return;
					}
				}
			}

			// First thing we should do is expand the ancestors
			//
			for ( UltraTreeNode node = this.parent; null != node; node = node.Parent ) 
			{
				if ( ! node.VisibleResolved )
					return;

				node.Expanded = true;
			}

			if ( includeChildNodes )
				this.Expanded = true;

			ViewStyle viewStyle = this.owningControl.ViewStyleResolved;
			Rectangle viewableNodesArea = this.owningControl.ViewableArea;

			if ( ViewStyle.Standard == viewStyle )
			{
				// Need to verify child elements so that we can get the correct
				// size of node and it's descendants.
				//
				this.owningControl.UIElement.VerifyChildElements( true );

				// Determine if there's enough room from the node onwards to even
				// accomodate this node and all of its descendant nodes.
				//
				UltraTreeNode lastVisibleDescendant = null;
				if ( includeChildNodes && this.HasNodes )
					lastVisibleDescendant = this.nodes.LastVisibleNode;

				// First add the item's height + spacing.
				int childNodesHeight = this.ItemHeightResolvedWithSpacing;

				int rightExtent = 0;

				// Add heights of the children and their children and so on.
				childNodesHeight += null != lastVisibleDescendant ? this.CalcAllDescendantsHeight( ref rightExtent ) : 0;

				UltraTreeNode topNode = null;

				Rectangle nodeBounds = this.Bounds;
				Rectangle nodeBoundsField = nodeBounds;

				// Used when the the node's top is scrolled off and the bottom is still not
				// visible. In that case, scroll the node down by the amount that it's bottom
				// is hidden.
				//
				int bottomShift = 0;

				// go to the items and it's descendant items are displayed as much
				// as possible
				//
				if ( includeVertical )
				{
					// If this node's and all its descendant nodes height add up to more than the
					// height of the area, then this node just can't all fit in. So set this node
					// directly in tree's TopNode.
					//
					if ( childNodesHeight >= viewableNodesArea.Height )
					{
						topNode = this;
					}
					else
					{
						// See if the this node and the node after which will fit in by trying to
						// make this node the top node. If it can't fit the the items after it by
						// bringing this node into view, then go down the row visible indexes and
						// try to fit the node in until we can accomodate it with all the items
						// after it and before tree.TopNode.
						//
						if ( nodeBounds.Top + childNodesHeight > viewableNodesArea.Bottom )
						{
							bottomShift = nodeBounds.Top + childNodesHeight - viewableNodesArea.Bottom;
						}
						else if ( nodeBounds.Top < viewableNodesArea.Top )
						{
							// We can accomodate this node and all its descendants but the bounds.Y
							// is above the viewalbeNodesArea.Y, in which case we need to bring the
							// node into view. So scroll up by setting this node into the tree's
							// TopNode.
							//
							topNode = this;
						}

						// A node above the area whose block fits leaves bottomShift at 0. The
						// earlier assignment already made that node the top node.
						if ( bottomShift > 0 )
						{							
							int tempIndex = this.owningControl.TopNode.VisibleIndex;
							for ( ; tempIndex < this.owningControl.VisibleNodesArray.Count; tempIndex++ )
							{
								UltraTreeNode temp = this.owningControl.VisibleNodesArray[ tempIndex ] as UltraTreeNode;

								nodeBounds = temp.Bounds;
                                
								// Use the NodeSpacingBeforeResolved so that there's a space before a group of siblings.
								//
								if ( nodeBounds.Top + temp.NodeSpacingBeforeResolved - viewableNodesArea.Top >= bottomShift )
								{
									topNode = temp;
									break;
								}
									// If we reach this node itself and we couldn't fit it in with it's children,
									// then just break and all nodes that need to fit in on the same island have been
									// checked and so set this as the top node further below.
									//
								else if ( temp == this || nodeBounds.Bottom > viewableNodesArea.Bottom )
									break;
							}

							if ( null == topNode )
								topNode = this;
						}
					}

					if ( null != topNode )
						this.owningControl.TopNode = topNode;
				}

				if ( includeHorizontal )
				{
					int target = this.CalcTargetHorizontalScrollPosition( leftOnly, ref viewableNodesArea, lastVisibleDescendant, rightExtent, ref nodeBoundsField );

					// If AutoScrollHorizontal, then start the animation timer.
					//
					if ( this.Control.AutoScrollHorizontalResolved )
					{
						this.Control.StartHorizontalScrollAnimationTimer( target );
					}
					else
						this.owningControl.ScrollbarControl.HScrollPosition = target;
				}
			}
			else
			{
				// If the item is above the FirstItem then pop it to the top

				// Cache the info
				//
				int visibleIndex = this.VisibleIndex;
				UltraTreeNode firstNode = this.owningControl.TopNode;

				ArrayList visiblesArray = this.owningControl.VisibleNodesArray;

				// In non-standard view styles, only the node's own row is brought into view, not
				// its descendants. A node above the top row simply becomes the top node.
				if ( visibleIndex < firstNode.VisibleIndex )
				{
					this.owningControl.TopNode = this;
				}
				else if ( visibleIndex > firstNode.VisibleIndex )
				{
					// If not all of the items can fit in then scroll so that the target row is
					// at the bottom. In this case we won't add a full page heigth because there
					// is an unstated assumption that the target row can't fit in the viewable
					// area.

					// The height of the column header areas is factored in
					// where they are displayed.
					//
					#region Heights
					int totalHeight = 0;
					// One height is stored for each visible row from the current top node through
					// this node, indexed from the top node's visible index.
					int[] heights = new int[visibleIndex - firstNode.VisibleIndex + 1];

					for ( int i = firstNode.VisibleIndex; i <= visibleIndex; i++ )
					{
						UltraTreeNode tempNode = visiblesArray[i] as UltraTreeNode;
						 
						int itemHeight = tempNode.ItemHeightResolvedWithSpacing;
						// Rows that display a column header area add that header's height to their
						// own, so the total matches what is drawn.
						int nodeColumnHeaderHeight = tempNode.DisplaysHeaderAreaHelper(firstNode.VisibleIndex) ? tempNode.DisplayColumnSetResolved.LayoutManager.HeaderAreaSize.Height : 0;

						heights[i - firstNode.VisibleIndex] = itemHeight + nodeColumnHeaderHeight;
						totalHeight += (itemHeight + nodeColumnHeaderHeight);
					}

					if ( totalHeight > viewableNodesArea.Height )
					{
						// Now start with the first and loop down until we reach the target
						// at which point we should have the top be the row after that
						// that caused us to be greater than the viewable height
						//
						for ( int i = firstNode.VisibleIndex + 1; i <= visibleIndex; i++ ) 
						{
							totalHeight -= heights[i - 1 - firstNode.VisibleIndex];

							if ( totalHeight <= viewableNodesArea.Height )
							{
								this.owningControl.TopNode = visiblesArray[i] as UltraTreeNode;

								break;
							}
						}
					}
					#endregion Heights
				}
			}

			// Resync the elements.
			//
			owningControl.UIElement.DirtyChildElements( true );
			if ( owningControl.UIElement != null )
				owningControl.UIElement.VerifyChildElements( );
        }

		private int CalcAllDescendantsHeight( ref int rightExtent )
		{
			int height = 0;

			// Go thru each node and its descendants.
			//
			if ( this.HasNodes )
			{
				foreach ( UltraTreeNode child in this.nodes )
				{
					if ( !child.VisibleResolved )
						continue;

					height += child.ItemHeightResolvedWithSpacing;

					// The recursion descends only into expanded visible children. Collapsed and
					// hidden subtrees add no height beyond their own visible row.
					if ( child.expanded )
						height += child.CalcAllDescendantsHeight( ref rightExtent );					
					else
						// Use the max of the bounds of the node and all its descendants.
						//
						rightExtent = child.Bounds.Right;
				}
			}
			else
			{
				// Use the max of the bounds of the node and all its descendants.
				//
				rightExtent = this.Bounds.Right;
			}

			return height;
		}

		#endregion	// BringIntoViewHelper

		#region RefreshMetrics
		/// <summary>
		/// Used to force the recalculation of a node's metrics.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use this method to force the object model to recalculate a nodes metrics.</p>
		/// </remarks>
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void RefreshMetrics()
		{
			// Resetting the version marks the node's metrics as out of date, so they are
			// recalculated. The dirtied elements pick that up on the next layout.
			this.metricsVersion = 0;

			if ( null != this.owningControl && null != this.owningControl.UIElement )
				this.owningControl.UIElement.DirtyChildElements( true );
		}
		#endregion	// RefreshMetrics

		#region ResetControl
		/// <summary>
		/// Internal. Not for public use. Clears all references within this object.
		/// </summary>
		internal void ResetControl()
		{
            // recursively call this routine on all child nodes
            // but only if the nodes collection has been created
            //
            if (this.HasNodesWithoutVerification)
                for (int i = 0; i < this.nodes.ListCount; i++)
                {
                    UltraTreeNode node = this.nodes.GetNodeWithoutVerification(i);

                    node.ResetControl();
                }
            else if (this.HasNodesCollectionBeenCreated) 
                this.nodes.ResetControl();

			// The control's pivot and hover references to this node are cleared so that the
			// control no longer holds a detached node.
			if ( null != this.Control )
			{
				if ( this.Control.pivotItem == this )
					this.Control.pivotItem = null;

				if ( this.Control.lastHoverNode == this )
					this.Control.lastHoverNode = null;
			}

            // The owner is cleared last because the steps above still reach the control through
            // it.
            this.owningControl = null;

		}
		#endregion //ResetControl

        #region ResetParent

        /// <summary>
        /// The parent is cleared through SetParent rather than the field, so the usual
        /// parent-change handling still runs.
        /// </summary>
        internal void ResetParent()
        {
            this.SetParent(null);
        }

        #endregion // ResetParent

        #region AccessibilityObject

        /// <summary>
        /// Gets accessibility metrics of the node.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public System.Windows.Forms.AccessibleObject AccessibilityObject
        {
            get
            {
                // The object is created once, on first request, and only when the node has a
                // control. Until then, null is returned.
                if (null == this.accessibilityObject)
                    if (this.Control != null)
                        this.accessibilityObject = this.Control.CreateNodeAccessibilityInstance(this);

                return this.accessibilityObject;
            }
        }

        #endregion // AccessibilityObject

        #region EditorAccessibilityObject

		internal System.Windows.Forms.AccessibleObject EditorAccessibilityObject 
		{
			get
			{
				// The editor's accessible object is created once, and only when the node uses an
				// editor. It is parented to the node's own accessible object.
				if ( this.UseEditorResolved && this.EditorResolved != null &&
					this.editorAccessibilityObject == null )
					this.editorAccessibilityObject =
						this.EditorResolved.CreateAccessibilityInstance( 
							this.AccessibilityObject, this.Control.EditorOwner, this );

				return this.editorAccessibilityObject;
			}
		}

        #endregion // EditorAccessibilityObject 
    
		#region DataColumns

		internal TreeColumnsCollection DataColumns
		{
			get
			{
				UltraTreeColumnSet columnSet = this.DataColumnSetResolved;
				// A node with no resolved data column set has no data columns, and null is
				// returned.
				if ( null == columnSet )
					return null;

				return columnSet.Columns;
			}
		}

		#endregion // DataColumns
		
		#endregion // Private/Internal Properties and Methods 
	}
}
