using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.UltraWinExplorerBar;

namespace Infragistics.Win.UltraWinExplorerBar
{
	#region UltraExplorerBar

	/// <summary>
	/// Displays a list of items in styled groups.
	/// </summary>
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient
	{
		#region Public Methods

		#region Animation Related

		/// <summary>
		/// Switches the selected group in the listbar styles. When animation is enabled, a bitmap of the
		/// control is taken before and after the switch and the animation timer is started, whose tick
		/// handler repaints the control at the different animation steps.
		/// </summary>
		/// <param name="newSelectedGroup">The Group being selected.</param>
		/// <param name="animationEnabled">Whether to animate</param>
		/// <remarks>
		/// Post-cleanup is not necessarily done after this is called.  The animation happens in the <see cref="AnimationTimerTick"/> event handler.
		/// </remarks>
		internal void AnimateGroupSelection(UltraExplorerBarGroup newSelectedGroup, bool animationEnabled)
		{
			// If we're in explorerbar mode, exit right away.
			if (this.IsExplorerBarStyle)
			{
				return;
			}

			// If no UI element, exit.
			if (this.UIElement == null)
			{
				return;
			}

			// Without animation, switch the groups right away.
			if(!animationEnabled)
			{
				// Do pre-animation tasks.
				this.PerformListbarPreAnimationTasks(newSelectedGroup);

				// Invalidate the control element to force a drawing.
				if(this.IsOutlookNavigationPaneStyle)
					this.ControlUIElement.Invalidate(true);

				// Do post-animation tasks.
				this.PerformListbarPostAnimationTasks();
				return;
			}

			// If no control element, evaluate the tasks and exit.
			if (this.ControlUIElement == null)
			{
				// Do pre-animation tasks.
				this.PerformListbarPreAnimationTasks(newSelectedGroup);

				// Do post-animation tasks.
				this.PerformListbarPostAnimationTasks();
				return;
			}

			// Cache the graphics while the animation is running.
			DrawUtility.BeginGraphicsCaching();
			// Every BeginGraphicsCaching call is counted so that ending the caching later can be
			// matched to it.
			graphicsCacheCounter++;
			try
			{

				// Plumb in the animation
				this.animationPending = true;

				// Comparing visible indexes decides the slide direction; an equal index falls
				// through to a slide down.
				if (newSelectedGroup.VisibleIndex > this.SelectedGroup.VisibleIndex)
				{
					// The new group is below the old group.
					this.animationType = AnimationTypes.ListbarSlideUp;
				}
				else
				{
					// The new group is above the old group.
					this.animationType = AnimationTypes.ListbarSlideDown;
				}

				this.animationGroup = newSelectedGroup;


				// Save the bitmap of items BEFORE we switch groups.

				this.animationImageBefore = new Bitmap(this.Size.Width, this.Size.Height);
				Graphics g = Graphics.FromImage(this.animationImageBefore);

				if(DrawUtility.UseGDIPlusTextRendering == false)
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				// The before image is drawn from the old selection; the after image below is drawn
				// once the pre-animation tasks have switched groups.
				this.GetControlAsBitmap(g);

				// Get the animation rect right after storing the before image, but before pre-animation
				// is done.  We don't want the height of the old selected group to effect the animation
				// rect, since it will now be collapsed down to nothing when the new group is selected.
				SetAnimationRect( newSelectedGroup );

				// Do pre-animation tasks.

				this.PerformListbarPreAnimationTasks(newSelectedGroup);

				// Save the bitmap of items AFTER we switch groups.
				this.animationImageAfter = new Bitmap(this.Size.Width, this.Size.Height);
				g = Graphics.FromImage(this.animationImageAfter);

				if(DrawUtility.UseGDIPlusTextRendering == false)
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				this.GetControlAsBitmap(g);
				g.Dispose();

				// Hide the group's panel until the last possible moment.
				// This provides a more efficient graphics display.

				newSelectedGroup.SetContainerControlVisibleStatus(false);

				// Set variables that control drawing of animation paint.

				this.InitializeAnimationVariables();


				// For a slide down the stages are swapped, so the after image is the background
				// and the before image is the one that slides.
				if( this.animationType == AnimationTypes.ListbarSlideDown)
				{
					this.animationStageBefore = new AnimationStage( this.animationImageAfter );
					this.animationStageAfter = new AnimationStage( this.animationImageBefore );
				}
				else if( this.animationType == AnimationTypes.ListbarSlideUp)
				{
					this.animationStageBefore = new AnimationStage( this.animationImageBefore );
					this.animationStageAfter = new AnimationStage( this.animationImageAfter );
				}
			}
			finally
			{
				// animationPending is cleared even when the capture throws, but the timer is
				// started only when the try block completes.
				this.animationPending = false;
			}

			// Every animation starts at the initial interval set by InitializeAnimationVariables.
			this.AnimationTimer.Interval = this.animationIntervalInitial;
			this.AnimationTimer.Enabled  = true;
		}

		/// <summary>
		/// Starts animation of group expansion or collapse in the explorer bar style.
		/// </summary>
		/// <param name="group">The Group being expanded.</param>
		/// <param name="animationEnabled">Determines whether animation is enabled</param>
		/// <remarks>
		/// Post-cleanup is not necessarily done after this is called.  The animation
		/// happens in the <see cref="AnimationTimerTick"/> event handler.
		/// </remarks>
		internal void AnimateGroupExpansion(UltraExplorerBarGroup group, bool animationEnabled)
		{
			// Plumb in the animation for explorer bar style.
			if(!this.IsExplorerBarStyle)
			{
				return;
			}

			// If no UI element, exit.
			if(this.UIElement == null)
			{
				return;
			}

			// Without an owning explorer bar there is nothing to animate.
			if(group.ExplorerBar == null)
			{
				return;
			}
				
			// If no animation, or nothing to animate, do pre and post
			if(!animationEnabled
				|| ((group.Items.Count == 0 && !group.IsControlContainer)
				|| (group.Expanded && group.VisibleItems.Count == 0 && !group.IsControlContainer))
				|| this.ColumnCountResolved > 1)
			{
				// Do pre-animation tasks.
				this.PerformExplorerBarPreAnimationTasks(group);

				// Do post-animation tasks.
				this.PerformExplorerBarPostAnimationTasks(group);

				if (this.controlUIElement != null)
					this.controlUIElement.VerifyChildElements();
				return;
			}
				
			if(this.ControlUIElement == null)
			{
				// Do pre-animation tasks.
				this.PerformExplorerBarPreAnimationTasks(group);

				// Do post-animation tasks.
				this.PerformExplorerBarPostAnimationTasks(group);
				return;
			}


			// A request that comes in while an animation runs is pushed onto a stack, by key when
			// the group has a non-empty key and by the group itself otherwise, and this call
			// returns without changing the group.
			if(this.IsAnimationActive)
			{
				// Queue the request while the current animation is running.
				if (null != group.Key && group.Key.Length > 0)
				{
					this.animationQueuedExpandCollapseRequests.Push(group.Key);
				}
				else
				{
					this.animationQueuedExpandCollapseRequests.Push(group);
				}

				return;
			}

			// Start animation, and cache the graphics while it is running.
			DrawUtility.BeginGraphicsCaching();
			this.graphicsCacheCounter++;

			try
			{
				// Plumb in the animation
				this.animationPending = true;

				// Determine the type of animation.
				if (group.Expanded)
				{
					// Group is expanded, so we want to collapse it.
					this.animationType = AnimationTypes.ExplorerBarCollapse;
				}
				else
				{
					// Group is collapsed, so we want to expand it.
					this.animationType = AnimationTypes.ExplorerBarExpand;
				}

				this.animationGroup = group;


				// Remember whether the explorer bar currently has a scroll bar.
				bool hadScrollBarBeforeAnimate = this.NeedScrollBar;

				// When collapsing, take the bitmap of the group now, while it is still expanded.
				//
				if (this.animationType == AnimationTypes.ExplorerBarCollapse)
				{
					SetAnimationRect( group );

					// save the animation image
					SetAnimationImage( group );
				}

				// Do pre-animation tasks.
				this.PerformExplorerBarPreAnimationTasks(group);

                // When expanding and collapsing groups in explorer bar style, we'll temporarily
                // set the Scrollbars property to Automatic to prevent the horizontal scrollbar
                // from appearing during the animation. Once the animation is finished, we'll
                // reset back the scrollbars property to its original value.
                // 
                this.animationScrollbarsValueChanged = true;
                this.animationScrollbarsValueOriginal = this.scrollbars;
                // The scrollbar style is replaced for the duration of the animation; the original
                // is kept in animationScrollbarsValueOriginal so it can be restored when the
                // animation ends.
                this.scrollbars = hadScrollBarBeforeAnimate ? ScrollbarStyle.Automatic : ScrollbarStyle.ForceNoScrollbars;

				// Force the group positions to be calculated. This is done after the PreAnimation so that
				// the calculations are based on the expanded/collapsed state of the group.
				this.VisibleGroupsManager.GroupPositionsDirty = true;

				// Re-calculate the layout of ALL elements immediately so that the snapshot
				// of the item below the group will be accurate
				this.ControlUIElement.VerifyChildElements();


				// we need to capture the bitmap now that the associated child item offsets have been adjusted

				if (this.animationType == AnimationTypes.ExplorerBarExpand)
				{
					SetAnimationRect( group );

					// save the animation image
					SetAnimationImage( group );
				}					
				
				if( group.IsControlContainer)
					group.IgnoreContainerControlResize = true; 

				// Set variables that control animation.
				this.InitializeAnimationVariables();

				// Offset the groups below the animated group to their starting positions.
				//
				if (this.animationType == AnimationTypes.ExplorerBarCollapse)
				{
					// Groups are walked by Index rather than VisibleIndex, and groups without a UI
					// element are skipped.
					int index = group.Index + 1;
					while (index < this.Groups.Count)
					{
						if (null != this.Groups[index].UIElement)
							this.Groups[index].UIElement.Offset(0, animationRect.Height, true);

						index++;
					}

					// set the last group height
					animationLastGroupHeight = animationRect.Height;
				}
				else
				{
					int index = group.Index + 1;
					while (index < this.Groups.Count)
					{
						if (null != this.Groups[index].UIElement)
							this.Groups[index].UIElement.Offset(0, -animationRect.Height, true);

						index++;
					}

					// An expand starts from a height of zero, a collapse from the full rect
					// height, and the tick paints compute each step's offset against this value.
					animationLastGroupHeight = 0;
				}
			}
			finally
			{
				this.animationPending = false;
			}

			this.AnimationTimer.Interval = this.animationIntervalInitial;
			this.AnimationTimer.Enabled  = true;

			// We need to do this after we start the animation timer since
			// the pre-animation pass the container control can contain controls
			// that no longer fit, thus resulting in errors during layout
			// especially since the resize of that container control is disabled
			// until the end of animation.
			//
			if(this.animationGroup != null &&
				this.animationGroup.SettingsResolved.Style == GroupStyle.ControlContainer)
			{
				this.animationGroup.Container.Size = new Size(this.animationGroup.Container.Size.Width, 0);
			}
		}

		internal UltraExplorerBarGroup AnimationGroup
		{
			get
			{
				return animationGroup;
			}
		}

		private void AnimationCleanup()
		{
			// The Tick handler is removed before the timer is disposed, and the field is set to
			// null so that the AnimationTimer property makes a new timer next time.
			if (this.animationTimer != null)
			{
				this.animationTimer.Enabled = false;
				this.animationTimer.Tick -= new EventHandler( this.AnimationTimerTick );
				this.animationTimer.Dispose();
				this.animationTimer = null;
			}

			if (this.animationImageBefore != null)
			{
				animationImageBefore.Dispose();
				this.animationImageBefore = null;
			}

			if (this.animationImageAfter != null)
			{
				animationImageAfter.Dispose();
				this.animationImageAfter = null;
			}

			if (this.animationImage != null)
			{
				animationImage.Dispose();
				this.animationImage = null;
			}

			// The stages hold references to the bitmaps disposed above, so they are released too.
			animationStageBefore = null;
			animationStageAfter = null;
		}

		private System.Windows.Forms.Timer AnimationTimer
		{
			get
			{
				if (this.animationTimer == null)
				{
					this.animationTimer = Utilities.CreateTimer();
					this.animationTimer.Enabled = false;
					this.animationTimer.Tick += new EventHandler(this.AnimationTimerTick);
				}
				return this.animationTimer;
			}
		}

		private void AnimationTimerTick(object source, EventArgs e)
		{
			// Ticks that are already queued can still arrive after the timer is disabled; they are
			// ignored.
			if (!this.AnimationTimer.Enabled)
				return;

			// Force a repaint of the control, which will cause a redraw
			// of that new UIElement.

			isAnimationTickPaint = true;

			// For control containers, animate the container's size and position
			// along with the repaint.
			//
			if ( this.animationGroup != null &&
				this.animationGroup.IsControlContainer && this.animationGroup.Container != null )
			{
				// The container is moved only when it is not already at the animation rect,
				// shifted by the outer and inner item area margins.
				if ( this.animationGroup.Container.Location != animationRect.Location )
				{
					this.Invalidate();

					this.animationGroup.Container.Location = new Point(
						this.animationRect.Location.X + animationGroup.SettingsResolved.ItemAreaOuterMargins.Left 
							+ animationGroup.SettingsResolved.ItemAreaInnerMargins.Left,
						this.animationRect.Location.Y + animationGroup.SettingsResolved.ItemAreaOuterMargins.Top
							+ animationGroup.SettingsResolved.ItemAreaInnerMargins.Top);
				}

				this.Invalidate();

				// The value being passed in is the total size available to the container control.
				//
				this.animationGroup.Container.Size = new Size( this.animationGroup.Container.Size.Width,
					this.AnimatedExplorerBarStyleGroupHeight -
						( this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Top 
						+ this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Top 
						+ this.animationGroup.SettingsResolved.ItemAreaOuterMargins.Bottom 
						+ this.animationGroup.SettingsResolved.ItemAreaInnerMargins.Bottom ) );

				this.Update();
			}
			else
			{
				this.Invalidate();
				this.Update();
			}
		}

		internal AnimationTypes AnimationType
		{
			get
			{
				return this.animationType;
			}
		}

		/// <summary>
		/// Draws the control onto the specified graphics.
		/// </summary>
		internal void GetControlAsBitmap(Graphics g)
		{
			this.GetControlAsBitmap(g, Size.Empty);
		}

		internal void GetControlAsBitmap(Graphics g, Size controlElementSize)
		{
			// An empty size means draw at the control's own size.
			if(controlElementSize == Size.Empty)
				this.ControlUIElement.Draw(g, new Rectangle( new Point( 0,0 ), this.Size), false, this.AlphaBlendMode );
			else
				this.ControlUIElement.Draw(g, new Rectangle( new Point( 0,0 ), controlElementSize), false, this.AlphaBlendMode, controlElementSize );

			// Draw any child controls on top of the control element.
			foreach ( Control childControl in this.Controls)
			{
				// Only UltraControlBase children are drawn into the bitmap; they are drawn through
				// their main UI element, with alpha blending turned off, at their location in the
				// control.
				if (!((childControl) is UltraControlBase))
					continue;

				Bitmap bmp = new Bitmap(childControl.Size.Width, childControl.Size.Height);
				Graphics g2 = Graphics.FromImage(bmp);

				((IUltraControlElement)childControl).MainUIElement.Draw(g2, new Rectangle(0, 0, childControl.Size.Width, childControl.Size.Height), false, AlphaBlendMode.Disabled);

				g.DrawImageUnscaled(bmp, childControl.Location.X, childControl.Location.Y, childControl.Size.Width, childControl.Size.Height);

				bmp.Dispose();
				g2.Dispose();
			}
		}

		private void InitializeAnimationVariables()
		{
			// Set up for the animation.
			this.animationStepCurrent    = 1;

			// Switch on the animation speed.
			switch (this.AnimationSpeed)
			{
				#region AnimationSpeed Slow
				case AnimationSpeed.Slow:
					if (this.IsExplorerBarStyle)
					{
						this.animationIntervalInitial = 15;
						this.animationIntervalFinal   = 5;

						// If this group only has one row visible
						if (this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15
							|| (!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 1))
						{
							this.animationStepsInitial   = 5;
							this.animationStepsTotal     = 6;
						}
						// If this group only has two rows visible
						else if (this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 30
							|| (!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 2))
						{
							this.animationStepsInitial   = 7;
							this.animationStepsTotal     = 11;
						}
						else
						{
							if (this.animationGroup.IsControlContainer)
							{
								this.animationStepsInitial = 5;
								this.animationStepsTotal = 10;
							}
							else
							{
								this.animationStepsInitial = 9;
								this.animationStepsTotal = 16;
							}
						}
	
					}
					else
					{
						// The listbar styles use longer intervals and more steps than the explorer
						// bar style.
						this.animationIntervalInitial = 40;
						this.animationIntervalFinal   = 10;

						this.animationStepsInitial   = 10;
						this.animationStepsTotal     = 25;

					}

					break;
				#endregion AnimationSpeed Slow

				#region AnimationSpeed Medium
				case AnimationSpeed.Medium:
					if (this.IsExplorerBarStyle)
					{
						this.animationIntervalInitial = 15;
						this.animationIntervalFinal   = 5;

						// If this group only has one row visible
						if (this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15
							|| (!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 1))
						{
							this.animationStepsInitial   = 3;
							this.animationStepsTotal     = 5;
						}
						// If this group only has two rows visible
						else if (this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15
							|| (!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 2))
						{
							this.animationStepsInitial   = 4;
							this.animationStepsTotal     = 8;
						}
						else
						{
							if (this.animationGroup.IsControlContainer)
							{
								this.animationStepsInitial = 4;
								this.animationStepsTotal = 8;
							}
							else
							{
								this.animationStepsInitial = 5;
								this.animationStepsTotal = 12;
							}
						}
	
					}
					else
					{
						this.animationIntervalInitial = 40;
						this.animationIntervalFinal   = 10;

						this.animationStepsInitial   = 6;
						this.animationStepsTotal     = 16;
					}

					break;
				#endregion AnimationSpeed Medium

				#region AnimationSpeed Fast
				case AnimationSpeed.Fast:
					if (this.IsExplorerBarStyle)
					{
						this.animationIntervalInitial = 15;
						this.animationIntervalFinal   = 5;

						// If this group only has one row visible
						if (this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15
							|| (!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 1))
						{
							this.animationStepsInitial   = 1;
							this.animationStepsTotal     = 2;
						}
						// If this group only has two rows visible
						else if (this.animationGroup.IsControlContainer && this.animationGroup.SettingsResolved.ContainerHeight < 15
							|| (!this.animationGroup.IsControlContainer && this.animationGroup.VisibleItemsManager.RowHeights.Count == 2))
						{
							this.animationStepsInitial   = 2;
							this.animationStepsTotal     = 4;
						}
						else
						{
							if (this.animationGroup.IsControlContainer)
							{
								this.animationStepsInitial = 1;
								this.animationStepsTotal = 4;
							}
							else
							{
								this.animationStepsInitial = 3;
								this.animationStepsTotal = 8;
							}
						}
	
					}
					else
					{
						this.animationIntervalInitial = 40;
						this.animationIntervalFinal   = 10;

						this.animationStepsInitial   = 4;
						this.animationStepsTotal     = 10; 
					}

					break;
				#endregion AnimationSpeed Fast
			}
		}

		internal bool IsAnimationActive
		{
			get
			{
				// Nothing counts as active while the type is None or no timer exists, even if a
				// timer was set up before.
				return 
					(this.animationType == AnimationTypes.None || this.animationTimer == null) ? 
					false : this.animationTimer.Enabled;
			}
		}

		internal bool IsAnimationPending
		{
			get
			{
				return this.animationPending;
			}
		}

		private void PerformExplorerBarPostAnimationTasks(UltraExplorerBarGroup group)
		{
			// Notify observers of the expansion change.
			group.InternalNotifyPropChange( PropertyIds.Expanded );

			// mark the visible groups dirty so the groups get recalculated
			this.VisibleGroupsManager.VisibleGroupsDirty = true;
			this.VisibleGroupsManager.VerifyVisibleGroups();

			// Send either the Expanded or Collapsed event.
			if (group.Expanded)
			{
				this.FireEvent( UltraExplorerBarEventIds.GroupExpanded, new GroupEventArgs( group ) );
			}
			else
			{
				this.FireEvent( UltraExplorerBarEventIds.GroupCollapsed, new GroupEventArgs( group ) );
			}

			// A scrollbar that appeared or disappeared during the change needs another pass over
			// the visible groups; BeginInvoke runs it later and only when a window handle exists.
			if ((this.NeedScrollBar && hadScrollbarBeforeAnimation == DefaultableBoolean.False) ||
				(!this.NeedScrollBar && hadScrollbarBeforeAnimation == DefaultableBoolean.True))
			{
				// The scrollbar visibility changed, so we need to readjust
				// Check for the UI element in case the control is uninitialized
				if (this.UIElement != null)
				{
					// mark the visible groups dirty so the groups get recalculated
					this.VisibleGroupsManager.VisibleGroupsDirty = true;

					if (this.IsHandleCreated)
						this.BeginInvoke(new MethodInvoker(this.VisibleGroupsManager.VerifyVisibleGroups));
				}
			}

			// Call the DirtyChildElements. This makes sure the scrollbars are displayed properly
			// after the animation ends.
			//
			if ( null != this.UIElement )
				this.UIElement.DirtyChildElements( false );
		}

		private void PerformExplorerBarPreAnimationTasks(UltraExplorerBarGroup group)
		{
			// See if the UltraExplorerBar had a scrollbar before we
			// start the animation.
			this.hadScrollbarBeforeAnimation = this.NeedScrollBar ? DefaultableBoolean.True : DefaultableBoolean.False;

			// Close or open the group.
			group.InternalSetExpanded( !group.Expanded );

			// Mark the Visible Items as dirty.
			group.VisibleItemsManager.VisibleItemsDirty = true;

			// We should be doing this regardless of the vert scrollbar visibility
			// because we are setting the scrollbars temporarily.
			//
			this.ResetScrollbarMetrics();

			// Just to be extra safe lets mark all the item areas as dirty so they
			// recalc their metrics within their new reduced space
			this.DirtyChildElements();
		}

		private void PerformListbarPostAnimationTasks()
		{
			// Notify observers of the change.
			this.SelectedGroup.InternalNotifyPropChange( PropertyIds.SelectedGroup );

			// Throw an event telling everyone that we've changed the selected group.
			this.FireEvent (UltraExplorerBarEventIds.SelectedGroupChanged, new GroupEventArgs( this.SelectedGroup ) );
		}

		private void PerformListbarPreAnimationTasks(UltraExplorerBarGroup newSelectedGroup)
		{
			// The old group is kept so both its visible items and the new group's can be marked
			// dirty.
			UltraExplorerBarGroup oldSelectedGroup = this.selectedGroup;
			this.selectedGroup = newSelectedGroup;

			// Group selections change.
			newSelectedGroup.VisibleItemsManager.VisibleItemsDirty = true;
			if (oldSelectedGroup != null)
				oldSelectedGroup.VisibleItemsManager.VisibleItemsDirty = true;

            // mark the visible groups dirty so the groups get recalculated
            this.VisibleGroupsManager.VisibleGroupsDirty = true;

            // Just to be extra safe lets mark all the item areas as dirty so they
            // recalc their metrics within their new reduced space
            this.DirtyChildElements();
		}

		private void PerformNextAnimationStep(PaintEventArgs pe)
		{
			// Use cached group instance
			UltraExplorerBarGroup animationGroup = this.AnimationGroup;

			// A paint with no group, or with a group removed from the explorer bar, draws no
			// animation step.
			if( animationGroup == null || animationGroup.ExplorerBar == null )
				return;

			switch (this.animationType)
			{
				case AnimationTypes.None:
					break;

				case AnimationTypes.ListbarSlideUp:
				{
					if( this.animationImageAfter == null )
						return;

					int height = 0;
					int increment = 0;
					// On the last step the full rect height is used because integer division of
					// the increment leaves a remainder; with height 205 and 10 steps, step 10
					// would otherwise stop at 200.
					if (this.animationStepCurrent == this.animationStepsTotal)
						height = this.animationRect.Height;
					else
					{
						height += this.animationSlideUpOffset;
						// The offset is subtracted from the height before dividing so the
						// remaining distance is split evenly across the steps; with height 200,
						// offset 20 and 10 steps, each step adds 18 to a start of 20.
						increment = (this.animationRect.Height - this.animationSlideUpOffset)/this.animationStepsTotal;
						height += (this.animationStepCurrent * increment);
					}
                    
					this.AnimationStageBefore.Initialize(255, this.DisplayRectangle, this.DisplayRectangle);

					Rectangle portionRectBefore = new Rectangle( animationRect.Location, new Size( animationRect.Width, height ) );
					Rectangle portionRectAfter = new Rectangle( animationRect.Left, animationRect.Bottom - height, animationRect.Width, height );

					this.AnimationStageAfter.Initialize( 255, portionRectBefore, portionRectAfter );

					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );
				}
					break;

				case AnimationTypes.ListbarSlideDown:
				{

					if( this.animationImageAfter == null )
						return;

					int height = 0;
					if (this.animationStepCurrent == this.animationStepsTotal)
						height = this.animationRect.Height;
					else
					{
						int increment = this.animationRect.Height / this.animationStepsTotal;
						height = this.animationStepCurrent * increment;
					}

					// get the regions as they exist now
					Rectangle afterRegion = new Rectangle( animationRect.Location, new Size( animationRect.Width, height ) );
					Rectangle beforeRegion = new Rectangle( animationRect.Location, new Size( animationRect.Width, height ) );

					this.AnimationStageBefore.Initialize(255, this.DisplayRectangle, this.DisplayRectangle);

					// get the remaining regions to draw
					afterRegion = new Rectangle( animationRect.Location, new Size( animationRect.Width, animationRect.Height - height ) );
					beforeRegion = new Rectangle( new Point( animationRect.Left, animationRect.Top + height ), new Size( animationRect.Width, animationRect.Height - height ) );

					this.AnimationStageAfter.Initialize( 255, afterRegion, beforeRegion );

					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );
				}
					break;

				case AnimationTypes.ExplorerBarExpand:
				{
					// One paint can be skipped on purpose while the flag is set; the flag is
					// cleared so only that one paint is missed.
					if (this.animationIgnoreNextPaint)
					{
						this.animationIgnoreNextPaint = false;
						return;
					}

					if( this.animationImage == null )
						return;

					int actualGroupSize = this.AnimatedExplorerBarStyleGroupHeight;
                    
					Rectangle afterStartRegion = new Rectangle( new Point( 0, animationRect.Height - actualGroupSize), new Size( animationRect.Width, actualGroupSize ) );
					Rectangle afterEndRegion = new Rectangle( animationRect.Location, new Size( animationRect.Width, actualGroupSize ) );

					// The groups below move only by the growth since the previous paint, because
					// their elements were already offset by the earlier steps;
					// animationLastGroupHeight carries the height drawn last time.
					int increment = (actualGroupSize - this.animationLastGroupHeight);
					this.animationLastGroupHeight = actualGroupSize;

					int index = this.AnimationGroup.Index + 1;
					while (index < this.Groups.Count)
					{
						if (null != this.Groups[index].UIElement)
						{
							// Move the groups below down by the amount the group grew,
							// together with their container controls.
							//
							this.Groups[index].UIElement.Offset(0, increment, true);

							// Only expanded control-container groups below move their container
							// control, because they are child controls and are not moved by the
							// element offset.
							if(this.Groups[index].IsControlContainer && 
								this.Groups[index].Container != null && 
								this.Groups[index].Expanded)
							{
								Point p = this.Groups[index].Container.Location;

								this.Groups[index].Container.Location = new Point(p.X, p.Y + increment);
							}
						}

						index++;
					}
                    

					// set up the animation alpha value for the after region
					short afterAlphaValue = (short)(255 / this.animationStepsTotal * this.animationStepCurrent);

					this.AnimationStageAfter.Initialize( afterAlphaValue, afterStartRegion, afterEndRegion );

					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );
				}
					break;

				case AnimationTypes.ExplorerBarCollapse:
				{
					if (this.animationIgnoreNextPaint)
					{
						this.animationIgnoreNextPaint = false;
						return;
					}

					if( this.animationImage == null )
						return;

					// Use the height of the animation rect cached at the start of the animation.
					int actualGroupSize = this.AnimatedExplorerBarStyleGroupHeight;

					Rectangle beforeStartRegion = new Rectangle( new Point( 0, animationRect.Height - actualGroupSize), new Size( animationRect.Width, actualGroupSize ) );
					Rectangle beforeEndRegion = new Rectangle( animationRect.Location, new Size( animationRect.Width, actualGroupSize ) );

					// For a collapse the shrink since the last paint is the old height minus the
					// new one; with a last height of 120 and a current 90, the groups below move
					// up by 30.
					int currentHeight = this.animationLastGroupHeight - actualGroupSize;
					this.animationLastGroupHeight = actualGroupSize;

					int index = this.AnimationGroup.Index + 1;
					while (index < this.Groups.Count)
					{
						if (null != this.Groups[index].UIElement)
						{
							// Move the groups below up by the amount the group shrank,
							// together with their container controls.
							//
							this.Groups[index].UIElement.Offset(0, -currentHeight, true);

							if(this.Groups[index].IsControlContainer && 
								this.Groups[index].Container != null && 
								this.Groups[index].Expanded)
							{
								Point p = this.Groups[index].Container.Location;

								this.Groups[index].Container.Location = new Point(p.X, p.Y - currentHeight);
							}
						}

						index++;
					}
                    


					// set up the animation alpha value for the region
					short beforeStartValue = (short)(255 - 255 / this.animationStepsTotal * (this.animationStepCurrent - 1));

					this.AnimationStageAfter.Initialize( beforeStartValue, beforeStartRegion, beforeEndRegion );

					this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle, !this.GetStyle( ControlStyles.OptimizedDoubleBuffer ), this.AlphaBlendMode );
				}
					break;
			}

		}

		private void SetAnimationImage( UltraExplorerBarGroup group )
		{
			// get the item area which determines the size of the animation image
			GroupUIElement groupElement = UltraExplorerBarUtility.GetGroupUIElement( group );
			ItemAreaOuterUIElement itemAreaOuter = groupElement == null ? null : groupElement.GetDescendant( typeof(ItemAreaOuterUIElement) ) as ItemAreaOuterUIElement;

			if ( null != itemAreaOuter && itemAreaOuter.Rect.Width > 0 && itemAreaOuter.Rect.Height > 0 )
			{
				Graphics g = null;

				this.animationImage = new Bitmap( itemAreaOuter.Rect.Size.Width, itemAreaOuter.Rect.Size.Height);
				g = Graphics.FromImage(this.animationImage);

				if(DrawUtility.UseGDIPlusTextRendering == false)
					g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

				// The transform moves the item area to the origin so the bitmap, which is only as
				// big as the item area, holds the whole area.
				g.TranslateTransform( -itemAreaOuter.Rect.Left, -itemAreaOuter.Rect.Top );
				g.RenderingOrigin = new System.Drawing.Point( -itemAreaOuter.Rect.Left, -itemAreaOuter.Rect.Top);

				itemAreaOuter.Draw( g, new Rectangle( itemAreaOuter.Rect.Location, itemAreaOuter.Rect.Size ), false, this.AlphaBlendMode );

                g.Dispose();

				// must initialize this now so paint is ok
				this.animationStageAfter = new AnimationStage( this.animationImage );
			}
		}

		#endregion Animation

		#endregion Public Methods
	}

	#endregion UltraExplorerBar
}
