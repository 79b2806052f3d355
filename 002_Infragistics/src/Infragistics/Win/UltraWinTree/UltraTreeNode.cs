#region Using directives

using System.ComponentModel;

using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UIElementDrivers;
using System.Windows.Forms;
using System.Drawing;


using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization.Formatters;


using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;
using System.Resources;

#endregion // Using directives

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Represents a node within the UltraTree control.
	/// </summary>
    public partial class UltraTreeNode : KeyedSubObjectBase, System.Runtime.Serialization.ISerializable, System.ICloneable, System.IComparable, 
        Infragistics.Shared.ISelectableItem, System.Runtime.Serialization.IDeserializationCallback
	{
		#region Methods

		#region Public Methods

		#region ResolveStatelessNodeAppearance

		/// <summary>
		/// Fills in the AppereanceData structure (if appropriate properties not set in it) with non-state specific appearance properties.
		/// </summary>
		/// <param name="appData">The AppearanceData destination structure.</param>
		/// <param name="requestedProps">Flags indicating the attributes to return.</param>
		internal void ResolveStatelessNodeAppearance( ref AppearanceData appData,
			ref AppearancePropFlags requestedProps ) 
		{
			// Sources are merged from the most specific to the most general: the node's own
			// override, then the override of the collection holding the node, then the override
			// for the node's level, then the control-wide override. Moving a block changes which
			// source wins when two set the same property.
			Override nodesOverride = this.GetNodesOverride( );

			if ( this.HasOverride && this.Override.HasNodeAppearance )
			{
				this.Override.NodeAppearance.MergeData( ref appData, ref requestedProps );
			}

			if ( null != nodesOverride && nodesOverride.HasNodeAppearance )
			{
				nodesOverride.NodeAppearance.MergeData( ref appData, ref requestedProps );
			}

			if ( null != this.owningControl
				&& this.owningControl.HasNodeLevelOverride( this.level )
				&& this.owningControl.NodeLevelOverrides[ this.level ].HasNodeAppearance )
			{
				this.owningControl.NodeLevelOverrides[ this.level ].NodeAppearance.MergeData( ref appData, ref requestedProps );
			}

			if ( null != this.owningControl
				&& this.owningControl.HasOverride
				&& this.owningControl.Override.HasNodeAppearance )
			{
				this.owningControl.Override.NodeAppearance.MergeData( ref appData, ref requestedProps );
			}
		}

		#endregion // ResolveStatelessNodeAppearance	
	
		#region ResolveLabelEditAppearance

		/// <summary>
		/// Fills in the AppereanceData structure (if appropriate properties not set in it) with label edit area appearance properties.
		/// </summary>
		/// <param name="appData">The AppearanceData destination structure.</param>
		/// <param name="requestedProps">Flags indicating the attributes to return.</param>
		public void ResolveLabelEditAppearance( ref AppearanceData appData,
			ref AppearancePropFlags requestedProps  ) 
		{
            // With no owning control or no tree role, the resolution order falls back to
            // ControlOnly and the node role is null, so only control settings and the defaults
            // below are used.
            UltraTreeRole uiRole = this.owningControl == null ? null : (this.owningControl.ComponentRole as UltraTreeRole);

            ResolutionOrderInfo roi = uiRole != null ? uiRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
            Infragistics.Win.AppStyling.UIRole nodeRole = uiRole != null ? uiRole.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNode)) : null;
            RoleState role = RoleState.EditMode;
            // The application style for the edit-mode state is applied either before or after the
            // control's overrides, depending on the resolution order. Whichever runs first claims
            // the properties it sets.
            if (roi.UseStyleBefore)
                ApplicationStylingUtilities.ResolveAppearance(nodeRole, role, ref appData, ref requestedProps);

            if (roi.UseControlInfo)
            {
                Override nodesOverride = this.GetNodesOverride();


                if (this.HasOverride && this.Override.HasLabelEditAppearance)
                    this.Override.LabelEditAppearance.MergeData(ref appData, ref requestedProps);

                if (null != nodesOverride && nodesOverride.HasLabelEditAppearance)
                    nodesOverride.LabelEditAppearance.MergeData(ref appData, ref requestedProps);

                if (null != this.owningControl
                    && this.owningControl.HasNodeLevelOverride(this.level)
                    && this.owningControl.NodeLevelOverrides[this.level].HasLabelEditAppearance)
                    this.owningControl.NodeLevelOverrides[this.level].LabelEditAppearance.MergeData(ref appData, ref requestedProps);

                if (null != this.owningControl
                    && this.owningControl.HasOverride
                    && this.owningControl.Override.HasLabelEditAppearance)
                    this.owningControl.Override.LabelEditAppearance.MergeData(ref appData, ref requestedProps);
            }
            if (roi.UseStyleAfter)
                ApplicationStylingUtilities.ResolveAppearance(nodeRole, role, ref appData, ref requestedProps);

			// Apply appropriate default colors/fonts 
			//
			AppearancePropFlags Flag = (AppearancePropFlags)0;

			// These window colours are applied before the stateless node appearance is merged.
			// Because the flags are cleared here, the node's back and fore colours never reach the
			// label edit area.
			Flag = AppearancePropFlags.BackColor;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.BackColor = SystemColors.Window;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			Flag = AppearancePropFlags.ForeColor;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.ForeColor = SystemColors.WindowText;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			// these will default to the corresponding control props so
			// skip them
			Flag = AppearancePropFlags.BorderColor;
			// The border colour comes from the control's own appearance when control info is in
			// use. Otherwise it falls back to the tree's default border colour, so the flag is
			// always cleared here.
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
                // We shouldn't use the controls appearance if its not used.
                //
                if (roi.UseControlInfo && null != this.owningControl && this.owningControl.HasAppearance && this.owningControl.Appearance.HasPropertyBeenSet(Flag) )
				{
					appData.BorderColor = this.owningControl.Appearance.BorderColor;
                    requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
                }

				if ( Flag == (requestedProps&Flag) )
				{
					appData.BorderColor = UltraTree.defaultBorderColor;
                    requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
                }
			}

			Flag = AppearancePropFlags.BorderColor3DBase;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.BorderColor3DBase = SystemColors.Control;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

            // We shouldn't use the controls appearance if its not used.
            //
            if (roi.UseControlInfo)
                this.ResolveStatelessNodeAppearance(ref appData, ref requestedProps);

			// The gradient is forced to None before the control appearance is merged, so a
			// gradient on the control never reaches the edit area.
			Flag = AppearancePropFlags.BackGradientStyle;
			if ( Flag == (requestedProps&Flag) && 
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.BackGradientStyle = GradientStyle.None;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

            // We shouldn't use the controls appearance if its not used.
            //
            if (roi.UseControlInfo && null != this.owningControl && this.owningControl.HasAppearance)
				this.owningControl.Appearance.MergeData( ref appData, ref requestedProps );

			Flag = AppearancePropFlags.ForeColor;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.ForeColor = SystemColors.ControlText;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			Flag = AppearancePropFlags.TextHAlign;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.TextHAlign = HAlign.Left;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			Flag = AppearancePropFlags.TextVAlign;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.TextVAlign = VAlign.Middle;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			Flag = AppearancePropFlags.ImageHAlign;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.ImageHAlign = HAlign.Left;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			Flag = AppearancePropFlags.ImageVAlign;
			if ( Flag == (requestedProps&Flag) &&
				!appData.HasPropertyBeenSet( Flag ) )
			{
				appData.ImageVAlign = VAlign.Middle;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }
		}
		#endregion // ResolveLabelEditAppearance
		
		#region ResolveExpansionIndicatorAppearance

		/// <summary>
		/// Fills in the AppereanceData structure (if appropriate properties not set in it) with expansion indicator appearance properties.
		/// </summary>
		/// <param name="appData">The AppearanceData destination structure.</param>
		/// <param name="requestedProps">Flags indicating the attributes to return.</param>
		/// <param name="isMouseOver">True if the mouse is hovering over the expansion indicator of a node.</param>
		internal void ResolveExpansionIndicatorAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			bool isMouseOver )
		{
			// An empty request means there is nothing to resolve, so the method skips the role
			// lookup and all merging.
			if ( 0 == (int)requestedProps )
				return;

            UltraTreeRole uiRole = this.owningControl == null ? null : (this.owningControl.ComponentRole as UltraTreeRole);

            ResolutionOrderInfo roi = uiRole != null ? uiRole.GetResolutionOrderInfo() : new ResolutionOrderInfo(ResolutionOrder.ControlOnly);
            Infragistics.Win.AppStyling.UIRole exRole = uiRole != null ? uiRole.GetRole(UltraTreeRoleInfo.ToInteger(UltraTreeApplicationStylingRole.TreeNodeExpansionIndicator)) : null;
            RoleState state;

            // States go from most specific to least: expanded and hot-tracked, then hot-tracked,
            // then expanded, then normal. An image found at one step clears the Image flag, so
            // later steps cannot replace it.
            if (this.Expanded && isMouseOver)
            {
                state = RoleState.HotTrackExpanded;

                if (roi.UseStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);

                // The Image flag is tested first because a resolved image only counts when the
                // caller asked for it. A null resolved image leaves the flag set for the next
                // state.
                if (this.owningControl != null
                    && roi.UseControlInfo
                    && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image img = this.owningControl.ExpansionIndicatorImageExpandedHotTrackedResolved;

                    if (img != null)
                    {
                        appData.Image = img;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                if (roi.UseStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);
            }

            if (isMouseOver)
            {
                state = RoleState.HotTracked;

                if (roi.UseStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);

                if (this.owningControl != null
                    && roi.UseControlInfo
                    && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image img = this.owningControl.ExpansionIndicatorImageCollapsedHotTrackedResolved;

                    if (img != null)
                    {
                        appData.Image = img;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                if (roi.UseStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);
            }

            if (this.Expanded)
            {
                state = RoleState.Expanded;

                if (roi.UseStyleBefore)
                    ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);

                if (this.owningControl != null
                    && roi.UseControlInfo
                    && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image img = this.owningControl.ExpansionIndicatorImageExpandedResolved;

                    if (img != null)
                    {
                        appData.Image = img;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                if (roi.UseStyleAfter)
                    ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);
            }

            appData.AlphaLevel = this.owningControl.expansionIndicatorAlpha;

			// A zero alpha level makes the image, foreground, border and themed parts of the
			// indicator transparent, on top of the alpha level itself.
			if ( this.owningControl.expansionIndicatorAlpha == 0 )
			{
				appData.ImageAlpha = Alpha.Transparent;
				appData.ForegroundAlpha = Alpha.Transparent;
				appData.BorderAlpha = Alpha.Transparent;
				appData.ThemedElementAlpha = Alpha.Transparent;
			}

            state = RoleState.Normal;


			// Without an owning control, the tree's static defaults stand in for the resolved
			// indicator colour, connector colour and connector style.
			Color expansionIndicatorColorResolved = null != this.owningControl ? this.owningControl.ExpansionIndicatorColorResolved : UltraTree.defaultExpansionIndicatorColor;
			Color nodeConnectorColorResolved = null != this.owningControl ? this.owningControl.NodeConnectorColorResolved : UltraTree.defaultNodeConnectorColor;
			NodeConnectorStyle nodeConnectorStyleResolved = null != this.owningControl ? this.owningControl.NodeConnectorStyleResolved : UltraTree.defaultNodeConnectorStyle;

			// The resolved indicator and connector colours are applied before the normal-state
			// application style. Once set, they take precedence over that style and over the node
			// appearance.
			this.ResolveExpansionIndicatorForeColor( ref appData, ref requestedProps, expansionIndicatorColorResolved );
			this.ResolveExpansionIndicatorBorderColor( ref appData, ref requestedProps, nodeConnectorColorResolved, nodeConnectorStyleResolved );

            if (roi.UseStyleBefore)
                ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);

            AppearancePropFlags Flag = (AppearancePropFlags)0;

            if (roi.UseControlInfo)
            {
                // The collapsed image is considered only here, in the normal state, and only for a
                // collapsed node. The expanded images were handled in the state blocks above.
                if (!this.Expanded && this.owningControl != null
                    && (requestedProps & AppearancePropFlags.Image) == AppearancePropFlags.Image)
                {
                    Image img = this.owningControl.ExpansionIndicatorImageCollapsedResolved;

                    if (img != null)
                    {
                        appData.Image = img;
                        requestedProps &= ~AppearancePropFlags.Image;
                    }
                }

                // Only the foreground flags are handed to the stateless node appearance, using a
                // copy of the flags. This keeps the node's back colour, border and image off the
                // indicator.
                Flag = requestedProps & ApplicationStylingUtilities.ForegroundPropFlags;
                AppearancePropFlags tmpFlag = Flag;
                this.ResolveStatelessNodeAppearance(ref appData, ref tmpFlag);
                // Afterwards, the foreground bits are removed from the request and only those the
                // node appearance left unset are put back. For example, if it fills every
                // foreground flag, the copy ends as zero and all of them are dropped.
                // Non-foreground flags are never touched.
                requestedProps &= ~Flag;
                requestedProps |= (Flag & tmpFlag);
            }

            if (roi.UseStyleAfter)
                ApplicationStylingUtilities.ResolveAppearance(exRole, state, ref appData, ref requestedProps);

            // defaults
            Flag = AppearancePropFlags.BackColor;
            if (Flag == (requestedProps & Flag) &&
                !appData.HasPropertyBeenSet(Flag))
            {
				// The indicator's background defaults to transparent, so the row behind it shows
				// through.
				appData.BackColor = Color.Transparent;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }

			Flag = AppearancePropFlags.ForeColor;
			if ( Flag == (requestedProps&Flag) &&
				! appData.HasPropertyBeenSet( Flag ) )
			{
                if (null != this.owningControl 
                    && this.owningControl.HasAppearance
                    && this.owningControl.Appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				{
                    // A local flag limits the merge to ForeColor alone. If the merge clears it,
                    // the fore colour came from the control's appearance and is dropped from the
                    // request.
                    AppearancePropFlags af = AppearancePropFlags.ForeColor;
                    this.owningControl.Appearance.MergeData( ref appData, ref af );

                    if ( (AppearancePropFlags)0 == af )
                        requestedProps &= ~AppearancePropFlags.ForeColor;
                }

				if ( Flag == ( requestedProps & Flag ) )
				{
					// In full-row select mode, a node drawn as selected gets the highlight text
					// colour, matching the highlighted row. Any other node gets the control text
					// colour.
					if ( this.owningControl.IsInFullRowSelectMode && this.ShouldDrawSelected )
						appData.ForeColor = SystemColors.HighlightText;
					else
						appData.ForeColor = SystemColors.ControlText;
				}

                // ForeColor is cleared whether it came from the control appearance or from the
                // fallback above.
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
			}

			Flag = AppearancePropFlags.ForeColorDisabled;
			if ( Flag == (requestedProps&Flag) &&
				! appData.HasPropertyBeenSet( Flag ) )
			{
				appData.ForeColorDisabled = SystemColors.ControlDark;
                requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)Flag);
            }
		}

		private void ResolveExpansionIndicatorForeColor( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			Color expansionIndicatorColorResolved )
		{
			AppearancePropFlags flag = AppearancePropFlags.ForeColor;
			if ( flag == (requestedProps&flag) &&
				! appData.HasPropertyBeenSet( flag ) && ! expansionIndicatorColorResolved.IsEmpty )
			{
				appData.ForeColor = expansionIndicatorColorResolved;
				requestedProps &= ~flag;
			}
		}

		private void ResolveExpansionIndicatorBorderColor( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps,
			Color nodeConnectorColorResolved,
			NodeConnectorStyle nodeConnectorStyleResolved )
		{
			AppearancePropFlags flag = AppearancePropFlags.BorderColor;
			if ( flag == (requestedProps&flag) &&
				! appData.HasPropertyBeenSet( flag ) )
			{
				NodeConnectorStyle borderStyle = nodeConnectorStyleResolved;

				switch ( borderStyle )
				{
					// For the raised and etched connector styles, the border always uses the
					// control-dark system colour and the resolved connector colour is ignored.
					case NodeConnectorStyle.RaisedText :
					case NodeConnectorStyle.EtchedText :
						appData.BorderColor = SystemColors.ControlDark;
						break;

					default :
						appData.BorderColor = nodeConnectorColorResolved;
						break;
				}

				requestedProps &= ~flag;
			}
		}
		#endregion // ResolveExpansionIndicatorAppearance

		#region ResolveActiveNodeAppearance

		/// <summary>
		/// Fills in the AppearanceData structure (if appropriate properties not set in it) with an node active region appearance properties.
		/// </summary>
		/// <param name="appData">The AppearanceData destination structure.</param>
		/// <param name="requestedProps">Flags indicating the attributes to return.</param>
		internal void ResolveActiveNodeAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			// The active-node appearance uses the same precedence as the stateless appearance:
			// node override, collection override, level override, then control override.
			Override nodesOverride = this.GetNodesOverride( );

			if ( this.HasOverride && this.Override.HasActiveNodeAppearance )
				this.Override.ActiveNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != nodesOverride && nodesOverride.HasActiveNodeAppearance )
				nodesOverride.ActiveNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )
				&& this.owningControl.NodeLevelOverrides[this.level].HasActiveNodeAppearance )
				this.owningControl.NodeLevelOverrides[this.level].ActiveNodeAppearance.MergeData(ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasActiveNodeAppearance )
				this.owningControl.Override.ActiveNodeAppearance.MergeData(ref appData, ref requestedProps );
		}

		#endregion // ResolveActiveNodeAppearance

		#region ResolveSelectedNodeAppearance

		/// <summary>
		/// Resolves the selected-node appearance from the override chain, then fills unset
		/// properties with defaults that depend on the display style.
		/// </summary>
		internal void ResolveSelectedNodeAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			Override nodesOverride = this.GetNodesOverride( );

			if ( this.HasOverride && this.Override.HasSelectedNodeAppearance )
				this.Override.SelectedNodeAppearance.MergeData(ref appData, ref requestedProps );

			if ( null != nodesOverride && nodesOverride.HasSelectedNodeAppearance )
				nodesOverride.SelectedNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )
				&& this.owningControl.NodeLevelOverrides[this.level].HasSelectedNodeAppearance )
				this.owningControl.NodeLevelOverrides[this.level].SelectedNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasSelectedNodeAppearance )
				this.owningControl.Override.SelectedNodeAppearance.MergeData(ref appData, ref requestedProps );			

			AppearancePropFlags flag = (AppearancePropFlags)0;

			// A node with no control is treated as Standard. So the WindowsVista case below only
			// runs when Control is non-null.
			switch ( null != this.Control ? this.Control.DisplayStyleResolved : UltraTreeDisplayStyle.Standard )
			{
				// The Default style adds nothing here. Any property not set by the overrides stays
				// in the request.
				case UltraTreeDisplayStyle.Default :

					// the default appearance is used
					break;
				case UltraTreeDisplayStyle.Standard :

					flag = AppearancePropFlags.BackColor;
					if ( flag == (requestedProps&flag) &&
						! appData.HasPropertyBeenSet( flag ))
					{
						appData.BackColor = SystemColors.Highlight;
						requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)flag);
					}

					flag = AppearancePropFlags.ForeColor;
					if ( flag == (requestedProps&flag) &&
						! appData.HasPropertyBeenSet( flag ) )
					{
						appData.ForeColor = SystemColors.HighlightText;
						requestedProps = (AppearancePropFlags)((long)requestedProps & ~(long)flag);

					}

					break;
				case UltraTreeDisplayStyle.WindowsVista :

					// get a reference to the control so we can determine if it contains focus
                    //
					Control parentCtrl = this.Control;

					// With the Vista style, the selection colours depend on whether the control or
					// one of its children holds focus. Each property chooses between the focused
					// and unfocused colour.
					bool hasFocus = parentCtrl.ContainsFocus;

					// check for each of the relevant appearance properties
					//
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appData.BackColor = ( hasFocus )
							? WindowsVistaColorTable.Colors.TreeNodeSelectedBackColorLight
							: WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBackColorLight;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appData.BackColor2 = ( hasFocus )
							? WindowsVistaColorTable.Colors.TreeNodeSelectedBackColorDark
							: WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBackColorDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						// A vertical gradient blends BackColor into BackColor2. When both come
						// from here, the gradient runs from the light colour to the dark one.
						appData.BackGradientStyle = GradientStyle.Vertical;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appData.BorderColor = ( hasFocus )
							? WindowsVistaColorTable.Colors.TreeNodeSelectedBorderColorOuter
							: WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBorderColorOuter;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						appData.BorderColor2 = ( hasFocus )
							? WindowsVistaColorTable.Colors.TreeNodeSelectedBorderColorInner
							: WindowsVistaColorTable.Colors.TreeNodeSelectedNoFocusBorderColorInner;

						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
					break;
			}
		}

		#endregion // ResolveSelectedNodeAppearance

		#region ResolveHotTrackingNodeAppearance

		/// <summary>
		/// Resolves the hot-tracking appearance from the override chain, then fills unset
		/// properties with display-style defaults.
		/// </summary>
		internal void ResolveHotTrackingNodeAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			Override nodesOverride = this.GetNodesOverride( );

			if ( this.HasOverride && this.Override.HasHotTrackingNodeAppearance )
				this.Override.HotTrackingNodeAppearance.MergeData(ref appData, ref requestedProps );

			if ( null != nodesOverride && nodesOverride.HasHotTrackingNodeAppearance )
				nodesOverride.HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )
				&& this.owningControl.NodeLevelOverrides[this.level].HasHotTrackingNodeAppearance )
				this.owningControl.NodeLevelOverrides[this.level].HotTrackingNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasHotTrackingNodeAppearance )
				this.owningControl.Override.HotTrackingNodeAppearance.MergeData(ref appData, ref requestedProps );

			// As with selection, a node with no control is treated as Standard.
			switch ( null != this.Control ? this.Control.DisplayStyleResolved : UltraTreeDisplayStyle.Standard )
			{
				case UltraTreeDisplayStyle.Default :

					// the default appearance is used
					break;
				case UltraTreeDisplayStyle.Standard :

					// The Standard style marks a hot-tracked node by underlining its text.
					if ( ( requestedProps & AppearancePropFlags.FontUnderline ) != (AppearancePropFlags)0 && !appData.HasPropertyBeenSet( AppearancePropFlags.FontUnderline ) )
					{
						appData.FontData.Underline = DefaultableBoolean.True;
						requestedProps &= ~AppearancePropFlags.FontUnderline;
					}

					// for the selected node we display the text with the hot tracking color
					//
					if ( ! this.Selected && ( requestedProps & AppearancePropFlags.ForeColor ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
					{
						// Only an unselected node gets the hot-track text colour. For a selected
						// node, ForeColor is left in the request.
						appData.ForeColor = SystemColors.HotTrack;
						requestedProps &= ~AppearancePropFlags.ForeColor;
					}
					break;

				case UltraTreeDisplayStyle.WindowsVista :

					// get a reference to the "selected" flag
					//
					bool isSelected = this.Selected;

					// check for each of the relevant appearance properties
					//
					if ( ( requestedProps & AppearancePropFlags.BackColor ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
					{
						appData.BackColor = ( isSelected )
							? WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorLight
							: WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorLight;

						requestedProps &= ~AppearancePropFlags.BackColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BackColor2 ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
					{
						appData.BackColor2 = ( isSelected )
							? WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBackColorDark
							: WindowsVistaColorTable.Colors.TreeNodeHotTrackBackColorDark;
						requestedProps &= ~AppearancePropFlags.BackColor2;
					}

					if ( ( requestedProps & AppearancePropFlags.BackGradientStyle ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BackGradientStyle ) )
					{
						appData.BackGradientStyle = GradientStyle.Vertical;

						requestedProps &= ~AppearancePropFlags.BackGradientStyle;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
					{
						appData.BorderColor = ( isSelected )
							? WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorOuter
							: WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorOuter;

						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( ( requestedProps & AppearancePropFlags.BorderColor2 ) != (AppearancePropFlags)0 && ! appData.HasPropertyBeenSet( AppearancePropFlags.BorderColor2 ) )
					{
						appData.BorderColor2 = ( isSelected )
							? WindowsVistaColorTable.Colors.TreeNodeHotTrackSelectedBorderColorInner
							: WindowsVistaColorTable.Colors.TreeNodeHotTrackBorderColorInner;

						requestedProps &= ~AppearancePropFlags.BorderColor2;
					}
					break;
			}
		}

		#endregion // ResolveHotTrackingNodeAppearance

		#region ResolveExpandedNodeAppearance

		/// <summary>
		/// Resolves the expanded-node appearance using the same precedence as the other states. No
		/// defaults are added.
		/// </summary>
		internal void ResolveExpandedNodeAppearance( 
			ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps )
		{
			Override nodesOverride = this.GetNodesOverride( );

			if ( this.HasOverride && this.Override.HasExpandedNodeAppearance )
				this.Override.ExpandedNodeAppearance.MergeData(  ref appData, ref requestedProps );

			if ( null != nodesOverride && nodesOverride.HasExpandedNodeAppearance )
				nodesOverride.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasNodeLevelOverride( this.level )
				&& this.owningControl.NodeLevelOverrides[this.level].HasExpandedNodeAppearance )
				this.owningControl.NodeLevelOverrides[this.level].ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );

			if ( null != this.owningControl && this.owningControl.HasOverride && this.owningControl.Override.HasExpandedNodeAppearance )
				this.owningControl.Override.ExpandedNodeAppearance.MergeData( ref appData, ref requestedProps );
		}

		#endregion // ResolveExpandedNodeAppearance

		
		#endregion // Public Methods

		#region Internal Methods

		#region InternalSelect

		/// <summary>
		/// Setting the same value again does nothing and returns false. The method returns true
		/// only when the state changed and the node has a selected-node appearance; only then is
		/// the node flagged for size recalculation.
		/// </summary>
		internal bool InternalSelect( bool value )
		{
			if ( this.selected == value )
				return false;
			
			this.selected = value;				

			if ( this.HasSelectedNodeAppearance )
			{
				this.RecalcSize = true;

				return true;
			}

			return false;
		}

		#endregion // InternalSelect

		#endregion // Internal Methods

		#region Cloning/CopyFrom

		/// <summary>
		/// Creates a shallow copy of the node.
		/// </summary>
		/// <returns>A new TreeNode cloned from the current node.</returns>
		/// <remarks><para class="body"><b>Clone</b> method of <b>TreeNode</b> object creates a shallow copy of the current node.</para></remarks>
		public virtual object Clone( )
		{
			// The copy is built through InitializeFrom on a fresh node.
			UltraTreeNode retValue = new UltraTreeNode( );

			retValue.InitializeFrom( this );

			return retValue;
		}
		#endregion // Cloning/CopyFrom

		#region GetNodeCount
		/// <summary>
		/// Returns the number of child nodes that a tree node has.
		/// </summary>
		/// <param name="includeSubTrees">
		/// Determines whether the child nodes is counted recursively. 
		/// If includeSubTrees is true, the child nodes are counted recursively. 
		/// If false, only the immediate child nodes are counted.
		/// </param>
		/// <remarks>
		/// <para class="body">
		/// The method returns the child node count of a node. 
		/// By default, only immediate child nodes are counted (<b>includeSubTrees</b> is false). However, if the
		/// <b>includeSubTrees</b> parameter is true, all sub-level nodes are counted.
		/// </para>
		/// </remarks>
		public int GetNodeCount( bool includeSubTrees )
		{
			// If the node doesn't have children return 0.
			//
			if ( !this.HasNodes )
				return 0;

			
			// The immediate children are counted first. With includeSubTrees, each child's full
			// subtree count is added to that. For example, three children where one has two
			// children gives 3 without subtrees and 5 with them. The recursion depth matches the
			// depth of the tree.
			int count = nodes.Count ;

			// If not including sub treess don't go any further
			//
			if ( !includeSubTrees )
				return count;


			for ( int i = 0; i < Nodes.Count; i++ )
				count += nodes[i].GetNodeCount( true );

			return count;
		}
		#endregion // GetNodeCount

		#region Remove
		/// <summary>
		/// Removes the tree node along with all its nodes.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// <b>Remove</b> method of an <b>TreeNode</b> object removes the tree node along with any child nodes existing under it. Actually the tree node is removed from 
		/// <b>TreeNodesCollection</b> to which this tree node belongs.
		/// </para>
		/// </remarks>
		public void Remove( )
		{
			// When the node is the last visible one and is in view, the previous visible node is
			// scrolled into view first. This has to happen while the node is still linked into the
			// visible sequence.
			if (this.owningControl != null && this.NextVisibleNode == null && this.IsInView)
				this.owningControl.ScrollNodeIntoView(this.PrevVisibleNode, false);

			// We should turn off this Node's Selected 
			// property if it is turned on before the 
			// node is removed from the VisibleNodes collection.
			if (this.selected)
				this.Selected = false;

			// InternalRemove does not clear the selection, so the Selected reset above must come
			// first.
			this.InternalRemove( );
		}

		internal void InternalRemove( )
		{
			// The node is removed from the visible-node bookkeeping before it leaves its
			// collection.
			if ( null != this.owningControl )
				this.owningControl.VisibleNodesManager.Remove( this );

			// A node with a parent leaves the parent's collection. A root node leaves the
			// control's collection. A node with neither is left as it is.
			if ( null != this.parent )
				this.parent.Nodes.Remove( this );
			else
			{
				if ( null != this.owningControl )
					this.owningControl.Nodes.Remove( this );
			}
		}
		#endregion // Remove
		
		#region GetSibling/HasSibling

		/// <summary>
		/// Determines whether the tree node has a nextnode, a previousnode, a first node, or a last node. 
		/// </summary>
		/// <param name="nodePosition">Position of node to check in the current collection of subnodes.</param>
		/// <returns>If the node has a nextnode, a previousnode, a first node, or a last node return true.</returns>
		/// <remarks>
		/// <para class="body">
		/// If node.HasSibling(NodePosition.Next) is true, then the current tree node has a sibling next to it and node.GetSibling(NodePostion.Next) returns the next tree node.
		/// If node.HasSibling(NodePosition.Previous) is true, then the current tree node has a previous sibling and node.GetSibling(NodePostion.Previous) returns the previous tree node.
		/// If node.HasSibling(NodePosition.Last) is true, then the current tree node has a node after it and node.GetSibling(NodePostion.Last) returns the last node after it.
		/// If node.HasSibling(NodePosition.First) is true, then the current tree node has a node before it and node.GetSibling(NodePostion.First) returns the first node before it.
		/// </para>
		/// </remarks>
		public bool HasSibling( NodePosition nodePosition )
		{
			// A negative index means the node is not in a collection, so it has no siblings in any
			// direction.
			if ( this.Index < 0 )
				return false;

			// get the nodes collection
			TreeNodesCollection collection;

			if ( null != this.parent )
				collection = this.parent.Nodes;
			else
			{
				if ( null == this.owningControl )
					return false;

				collection = this.owningControl.Nodes;
			}

			// Next and Previous check the immediately adjacent index.
			if ( nodePosition == NodePosition.Next && this.Index + 1 < collection.Count )
				return true;

			if ( nodePosition == NodePosition.Previous && this.Index - 1 >= 0 )
				return true;

			// First and Last are true whenever some other node sits at that end. For example, in a
			// collection of three, the node at index 0 returns false for First and Previous, and
			// true for Last and Next.
			if ( nodePosition == NodePosition.First && this != collection[0] )
				return true;

			if ( nodePosition == NodePosition.Last && this != collection[collection.Count - 1] )
				return true;

			return false;
		}

		/// <summary>
		/// Gets the node for a given position.
		/// </summary>
		/// <param name="nodePosition">Position of node to get from the current collection of subnodes.</param>
		/// <returns>The sibling node at the specified position.</returns>
		/// <remarks>
		/// <para class="body">
		/// If node.HasSibling(NodePosition.Next) is true, then the current tree node has a sibling next to it and node.GetSibling(NodePostion.Next) returns the next tree node.
		/// If node.HasSibling(NodePosition.Previous) is true, then the current tree node has a previous sibling and node.GetSibling(NodePostion.Previous) returns the previous tree node.
		/// If node.HasSibling(NodePosition.Last) is true, then the current tree node has a node after it and node.GetSibling(NodePostion.Last) returns the last node after it.
		/// If node.HasSibling(NodePosition.First) is true, then the current tree node has a node before it and node.GetSibling(NodePostion.First) returns the first node before it.
		/// </para>
		/// </remarks>
		public UltraTreeNode GetSibling( NodePosition nodePosition )
		{
			// HasSibling checks bounds and position first, so the indexing below stays inside the
			// collection.
			if ( !this.HasSibling( nodePosition ) )
				return null;

			// get the nodes collection
			TreeNodesCollection collection;

			if ( null != this.parent )
				collection = this.parent.Nodes;
			else
			{
				if ( null == this.owningControl )
					return null;

				collection = this.owningControl.Nodes;
			}

			if ( nodePosition == NodePosition.Next )
				return collection[this.Index + 1];
			else if ( nodePosition == NodePosition.Previous )
				return collection[this.Index - 1];
			else if ( nodePosition == NodePosition.First )
				return collection[0];
			else if ( nodePosition == NodePosition.Last )
				return collection[collection.Count - 1];

			return null;
		}

		#endregion // GetSibling
		#endregion //Methods
		
		#region Interface Implementations
				
		#region IsSelectable
		/// <summary>
		/// Gets a value indicating whether the item can be selected.
		/// </summary>
		[ Browsable( false ) ]
		[ LocalizedCategory( "LC_Data" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription( "LD_UltraTreeNode_P_IsSelectable" ) ]
		public virtual bool IsSelectable
		{
			get { return true; }
		}
		#endregion // IsSelectable
		#region IsDraggable
		/// <summary>
		/// Gets a value indicating whether the item can be dragged.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedDescription( "LD_UltraTreeNode_P_IsDraggable" ) ]
		[ Browsable( false ) ]
		public virtual bool IsDraggable
		{
			get { return true; }
		}
				#endregion // IsDraggable
				#region IsTabStop

		/// <summary>
		/// Nodes always take part in tab navigation as selectable items.
		/// </summary>
		bool ISelectableItem.IsTabStop
		{
			get { return true; }
		}

		#endregion // IsTabStop
		#region IsSelected

		bool ISelectableItem.IsSelected
		{
			get
			{
				// Reports the public Selected state, not the field changed by InternalSelect.
				return this.Selected;
			}
		}

		#endregion // IsSelected

		#endregion // Interface Implementations
	}
}
