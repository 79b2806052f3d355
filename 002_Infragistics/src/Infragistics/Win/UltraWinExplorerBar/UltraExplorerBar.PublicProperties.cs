namespace Infragistics.Win.UltraWinExplorerBar
{
    using System;
    using System.Text;
    using System.Data;
    using System.Xml.Serialization;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Security.Permissions;
    using System.Drawing;
    using Infragistics.Win;
    using Infragistics.Shared;
    using Infragistics.Shared.Serialization;
    using System.Runtime.CompilerServices;
    using Infragistics.Win.AppStyling;
    using System.Configuration;
    using System.Drawing.Design;

    public partial class UltraExplorerBar : 
        UltraControlBase,
        Infragistics.Shared.IUltraLicensedComponent,
        IImageListProvider,
        ISupportInitialize,
        ICodeDomSerializableEX,
        ICodeDomSerializable,
        ISelectionManager,
        IItemContainer,
        IPersistComponentSettings,
        IValidatorClient
    {
		#region ActiveItem

        /// <summary>
        /// Gets or sets the currently active item within the UltraExplorerBar.
        /// </summary>
        /// <value>
        /// An UltraExplorerBarItem object that specifies what item is currently active in the UltraExplorerBar.
        /// </value>
        [
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
        Browsable( false )
        ]
        public UltraExplorerBarItem ActiveItem
        {
            get
            {
                // An item removed from the bar keeps no ExplorerBar reference. The stale field is
                // cleared here, so the getter never returns an item that no longer belongs to this
                // bar.
                if ( this.activeItem != null && null == this.activeItem.ExplorerBar )
                    this.activeItem = null;

                return this.activeItem;
            }
            set
            {
                if ( value != this.activeItem )
                {
                    // All three checks throw before ActiveItemChanging fires. An invalid value
                    // never reaches handlers and leaves the current state untouched.
                    if ( null != value
                        &&
                        value.ExplorerBar != this )
                        throw new ArgumentException( SR.GetString("LE_V2_Exception_27") );					

                    // In explorer bar style, an item whose group is collapsed cannot be activated.
                    // In other styles, a collapsed group does not block activation.
                    if (this.IsExplorerBarStyle &&
						null != value &&
						null != value.Group &&
						false == value.Group.Expanded )
						{
							throw new System.ArgumentException( SR.GetString("LER_Exception_CannotActivateItemInCollapsedGroup"));						
						}

					if ( null != value && false == value.IsActivateable )
                        throw new ArgumentException( SR.GetString("LE_V2_Exception_28") );

					// If a handler cancels, nothing changes: the active item and group, the
					// quick-customize flag and the layout all stay as they were.
					CancelableItemEventArgs changingArgs = new CancelableItemEventArgs( value, false );
					this.FireEvent( UltraExplorerBarEventIds.ActiveItemChanging, changingArgs );

					if ( !changingArgs.Cancel )
					{
						// This flag is raised for the whole switch and lowered in the finally
						// block. It is lowered even if an event handler or ExitEditMode throws, so
						// the leave-editor handling is never left disabled.
						this.dontProcessOnLeaveEditor = true;

						try
						{
							// The previous item and group are captured before the fields are
							// overwritten. The editor of whichever one was in edit mode can then
							// still be committed below.
							UltraExplorerBarItem oldItem = this.activeItem;
							UltraExplorerBarGroup oldGroup = this.activeGroup;

							this.activeItem = value;
							// The active item and the active group are exclusive. Activating an
							// item always clears the active group.
							this.activeGroup = null;

							this.isQuickCustomizeButtonActive = false;

							this.DirtyChildElements( );

							this.NotifyPropChange( PropertyIds.ActiveItem );

							// ActiveItemChanged fires before the old item's or group's editor is
							// committed. Handlers therefore see the new active item while the old
							// one may still be in edit mode.
							this.FireEvent( UltraExplorerBarEventIds.ActiveItemChanged, new ItemEventArgs( value ) );

							// If we are in edit mode, commit the editor.
							//
							if ( null != oldItem && oldItem.IsInEditMode )
								this.ExitEditMode( oldItem );
							else if ( null != oldGroup && oldGroup.IsInEditMode )
								this.ExitEditMode( oldGroup );

							// This reads the property rather than the field. If a handler removed
							// the newly active item from the bar, the getter returns null and no
							// accessibility focus event is raised for it.
							if ( null != this.ActiveItem )
								this.AccessibilityNotifyClientsInternal( AccessibleEvents.Focus, this.GetAccessibleIndex( this.ActiveItem ) );
						}
						finally
						{
							this.dontProcessOnLeaveEditor = false;
						}
					}
                }
            }
        }

		#endregion // ActiveItem

		#region AnimationEnabled

        [ LocalizedDescription("LD_UltraExplorerBar_P_AnimationEnabled") ]
        [ LocalizedCategory( "LC_Behavior" ) ]
        public bool AnimationEnabled
        {
            get
            {
                return this.animationEnabled;
            }
            set
            {
                if ( value != this.animationEnabled )
                {
                    this.animationEnabled = value;
                    this.NotifyPropChange( PropertyIds.AnimationEnabled );
                }
            }
        }

		/// <summary>
		/// Called during serialization to determine if the <b>AnimationEnabled</b> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeAnimationEnabled( )
		{
			// The default is true, so only false is written out.
			return !this.animationEnabled;
		}

		/// <summary>
		/// Resets AnimationEnabled to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAnimationEnabled( )
		{
			this.AnimationEnabled = true;
		}


		/// <summary>
		/// When animation is enabled, explorer bar and toolbox styles always animate. Any other
		/// style animates only in listbar style.
		/// </summary>
		internal bool AnimationEnabledResolved
		{
			get
			{
				if ( !this.AnimationEnabled )
					return false;

				if ( !this.IsExplorerBarStyle && !this.IsToolboxStyle )
					return this.IsListbarStyle;

				return true;
			}
		}


		#endregion // AnimationEnabled

		#region AnimationSpeed

        [ LocalizedDescription("LD_UltraExplorerBar_P_AnimationSpeed") ]
        [ LocalizedCategory( "LC_Behavior" ) ]
        public AnimationSpeed AnimationSpeed
        {
            get
            {
                return this.animationSpeed;
            }
            set
            {
                if ( value != this.animationSpeed )
                {
                    // The enum value is validated only when it differs from the current one,
                    // because a cast can produce an undefined AnimationSpeed.
                    if ( !Enum.IsDefined( typeof( AnimationSpeed ), value ) )
                        throw new InvalidEnumArgumentException( SR.GetString("LE_V2_Exception_29") );

                    this.animationSpeed = value;
                    this.NotifyPropChange( PropertyIds.AnimationSpeed );
                }
            }
        }

		/// <summary>
		/// Called during serialization to determine if the <b>AnimationSpeed</b> property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeAnimationSpeed( )
		{
			// Medium is the default, so only other speeds are serialized. ResetAnimationSpeed
			// restores the same value.
			return this.animationSpeed != Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium;
		}

		/// <summary>
		/// Resets AnimationSpeed to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAnimationSpeed( )
		{
            this.AnimationSpeed = Infragistics.Win.UltraWinExplorerBar.AnimationSpeed.Medium;
		}

		#endregion // AnimationSpeed
		
		#region Appearance

        /// <summary>
		/// Returns or sets the appearance which is set on UltraExplorerBar object.
		/// </summary>
		//
		/// <remarks>
		/// <p class="body">The <b>HasAppearance</b> property can be used to determine if an appearance is associated with the object.
		/// Returns true if an appearance instance has been created. Use the default appearance instance to set properties
		/// on properties on the UltraExplorerBar object.</p>
		/// </remarks>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
        [LocalizedDescription("LD_UltraExplorerBar_P_Appearance")]
        [LocalizedCategory("LC_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// Lazy load the appearance
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder( );
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
				
				// The collection is reassigned on every read. The holder therefore always refers
				// to the current Appearances collection, even after that collection has been
				// replaced or reset.
				this.appearanceHolder.Collection = this.Appearances;
				return this.appearanceHolder.Appearance;
			}

			set
			{
				// If the collection isn't already in use (i.e. hasAppearance is false)
				// then we need to ensure an appearance is recreated.
				//
				if( null == this.appearanceHolder || 
					false == this.appearanceHolder.HasAppearance || 
					value != this.appearanceHolder.Appearance)
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// The collection is attached before the appearance is assigned, so the holder
					// refers to the current Appearances collection when the value is stored.
					this.appearanceHolder.Collection = this.Appearances;
					this.appearanceHolder.Appearance = value;

					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

        /// <summary>
		/// Indicates whether the UltraExplorerBar has an associated Appearance object.
		/// </summary>
		//
		/// <remarks>
		/// The <b>HasAppearance</b> property can be used to determine if an appearance is associated with the object.
		/// Returns true if an appearance instance has been created. Use the default appearance instance to set properties
		/// on properties on the UltraExplorerBar object.
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance 
		{
			get
			{
				// Unlike the Appearance getter, this check never creates the holder. Reading it
				// does not force an appearance into existence.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}
	
		/// <summary>
        /// Called during serialization to determine if the <b>Appearance</b> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance( ) 
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Called to reset the Appearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Nothing is raised when no appearance exists, since there is nothing to reset.
			if (this.HasAppearance)
			{
                this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns a distinct appearance object for each possible state, ( ActiveItem, InactiveItem, DragOverItem, InactiveGroup, ActiveGroup, DragOverGroup ).
		/// </summary>
		//
		/// <remarks>
		/// <p class="body">
		/// The <b>Appearances</b> collection is 
		/// lazy loaded so if you need to limit the initial load time of your project or you are loading
		/// a large number of objects it is advisable that you only access this property when you really
		/// need to use it.
		/// </p>
		/// </remarks>
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_UltraExplorerBar_P_Appearances")]
        [LocalizedCategory("LC_Appearance")]
		public AppearancesCollection Appearances 
		{
			get
			{
				// Lazy load the appearances collection
				if ( null == this.appearances )
				{
					// Pass in ourself for image lists.
					this.appearances = new AppearancesCollection( (IImageListProvider)this );
					this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.appearances;
			}
			set
			{
				// The old collection is unhooked and the new one hooked, so only the current
				// collection forwards sub-object changes to the bar. Assigning null is allowed;
				// the next read creates a fresh empty collection.
				if ( value != this.appearances )
				{
					if ( null != this.appearances )
						this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.appearances = value;

					if ( null != this.appearances )
						this.appearances.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
		}

        /// <summary>
		/// Called by the property grid to determine if the Appearances property object should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAppearances()
		{
			return null != this.appearances && this.appearances.Count > 0;
		}


		/// <summary>
		/// Resets the Appearances collection to default state. If serialized, then all the appearances will be reset.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public virtual void ResetAppearances( )
		{
			// The collection is dropped rather than cleared, and no property change is raised. The
			// next read of Appearances creates a new empty collection.
			if ( null != this.appearances )
			{
				// Unhook from the existing one.
				//
				this.appearances.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.appearances = null;
			}
		}
		#endregion // Appearance

		#region AutoScrollStyle

		[ LocalizedDescription("LD_UltraExplorerBar_P_AutoScrollStyle") ]
		[ LocalizedCategory( "LC_Behavior" ) ]
		public AutoScrollStyle AutoScrollStyle
		{
			get
			{
				return this.autoScrollStyle;
			}
			set
			{
				if (this.AutoScrollStyle != value)
				{
					this.autoScrollStyle = value;
					this.NotifyPropChange(PropertyIds.AutoScrollStyle);
				}
			}
		}

        /// <summary>
        /// Any value other than None resolves to BringActiveControlIntoView, and only when the
        /// current style supports scrollable groups. Otherwise the result is None.
        /// </summary>
        internal AutoScrollStyle AutoScrollStyleResolved
        {
            get
            {
                if (this.AutoScrollStyle == AutoScrollStyle.None)
                    return AutoScrollStyle.None;

                if (this.CurrentStyleSupportsScrollableGroups)
                    return AutoScrollStyle.BringActiveControlIntoView;

                return AutoScrollStyle.None;
            }
        }

        [ EditorBrowsable(EditorBrowsableState.Never) ]
        protected bool ShouldSerializeAutoScrollStyle( )
        {
            // None is the default, which matches the value written by ResetAutoScrollStyle.
            return this.AutoScrollStyle != AutoScrollStyle.None;
        }

		/// <summary>
		/// Resets AutoScrollStyle to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAutoScrollStyle( )
		{
			this.autoScrollStyle = AutoScrollStyle.None;
		}

		#endregion // AutoScrollStyle

		#region Hid BackColor, BackgroundImage, ForeColor properties

        /// <summary>
        /// These overrides only forward to the base control. They exist to hide the properties from
        /// the property grid, IntelliSense and designer serialization.
        /// </summary>
        [ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public override Color BackColor
		{
			get
			{
				return base.BackColor;
			}
			set
			{
				base.BackColor = value;
			}
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}

		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public override Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}

		#endregion // Hid BackColor, BackgroundImage, ForeColor properties

		#region BorderStyle

		/// <summary>
		/// Returns or sets the border style for the UltraExplorerBar.
		/// </summary>
		[ LocalizedDescription("LD_UltraExplorerBar_P_BorderStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		public Infragistics.Win.UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}
			set
			{
				if ( value != this.borderStyle )
				{
					// A cast can produce an undefined border style, so the value is checked before
					// anything is stored.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_30") );

					this.borderStyle = value;

					// The scrollbar metrics are reset whenever the border style changes, before
					// child elements are marked dirty.
					this.ResetScrollbarMetrics( );

					this.DirtyChildElements( );

					this.NotifyPropChange( PropertyIds.BorderStyle );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine if the <b>BorderStyle</b> property should be serialized.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		protected bool ShouldSerializeBorderStyle() 
		{
			return this.borderStyle != UIElementBorderStyle.Default;
		}


		/// <summary>
		/// Called to reset the BorderStyle property to its default value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetBorderStyle() 
		{
			this.BorderStyle = UIElementBorderStyle.Default;
		}


		/// <summary>
		/// Returns the border style used for the explorer bar.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Resolution order: an application style that takes precedence, then the
				// BorderStyle property, then an application style that applies after it, then a
				// default for the view style. A Default value at any step means unset and falls
				// through to the next step.
				Infragistics.Win.AppStyling.ResolutionOrderInfo orderInfo = StyleUtils.GetResolutionOrder( this );

				if ( orderInfo.UseStyleBefore )
				{
					Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.ControlArea );
					UIElementBorderStyle borderStyle = role.BorderStyle;

					if ( UIElementBorderStyle.Default != borderStyle )
						return borderStyle;
				}

				if ( orderInfo.UseControlInfo && UIElementBorderStyle.Default != this.BorderStyle )
					return this.BorderStyle;

				if ( orderInfo.UseStyleAfter )
				{
					Infragistics.Win.AppStyling.UIRole role = StyleUtils.GetRole( this, StyleUtils.Role.ControlArea );
					UIElementBorderStyle borderStyle = role.BorderStyle;

					if ( UIElementBorderStyle.Default != borderStyle )
						return borderStyle;
				}

				// The view-style fallbacks are: explorer bar gives None; XP, Office 2003 and
				// Office 2007 give Solid; every other view style gives Inset.
				if ( this.IsViewStyleExplorerBar )
					return UIElementBorderStyle.None;
				else if ( this.IsViewStyleXP )
					return UIElementBorderStyle.Solid;
				else if ( this.IsViewStyleOffice2003 )
					return UIElementBorderStyle.Solid;
				else if ( this.IsViewStyleOffice2007 )
					return UIElementBorderStyle.Solid;

				return UIElementBorderStyle.Inset;
			}
		}

		#endregion // BorderStyle

		#region CheckedItem

		/// <summary>
		/// Returns or sets the checked item. This works if StateButtonCheckStyle is not None.
		/// Setting it checks the assigned item.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraExplorerBarItem CheckedItem
		{
			get
			{
				UltraExplorerBarItem checkedItem = null;
				// With ExclusiveWithinGroup, the checked item comes from the active group, or, if
				// there is none, from the active item's group. With ExclusiveWithinControl, it is
				// the first checked item in Groups order. Any other check style yields null.
				if ( StateButtonCheckStyle.ExclusiveWithinGroup == this.StateButtonCheckStyleResolved )
				{
					if ( null != this.ActiveGroup )
						checkedItem = this.ActiveGroup.CheckedItem;
					else if ( null != this.ActiveItem )
						checkedItem = this.ActiveItem.Group.CheckedItem;
				}
				else if ( StateButtonCheckStyle.ExclusiveWithinControl == this.StateButtonCheckStyleResolved )
				{
					foreach ( UltraExplorerBarGroup grp in this.Groups )
					{
						if ( null != grp.CheckedItem )
						{
							checkedItem = grp.CheckedItem;
							break;
						}
					}
				}

				// An item found above is returned only if its resolved style is StateButton.
				// Otherwise the result is null.
				if ( null != checkedItem && ItemStyle.StateButton == checkedItem.SettingsResolved.Style )
					return checkedItem;

				return null;
			}
			set
			{
				// Only turn on Checked.
				// 
				if ( null != value )
					value.Checked = true;
			}
		}

		#endregion // CheckedItem

		#region ColumnCount
		
		/// <summary>
		/// Returns or sets the Column Count for both Outlook Navigation Pane Style and the Folder View Style.  
		/// </summary>
		//
		/// <value>between one and ten, inclusive</value>
		/// <remarks>the ColumnCount property allows you to specify the number of columns that are available for the 
		/// ultraexplorebar.</remarks>
		[ LocalizedDescription("LD_UltraExplorerBar_P_ColumnCount") ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public int ColumnCount
		{
			get
			{
				return this.columnCount;
			}
			set
			{
				if ( value != this.columnCount )
				{
					// The valid range is 1 to 10 inclusive. The range is only checked when the
					// value differs from the current one.
					if ( value < 1 || value > 10 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_31") );

					this.columnCount = value;

					// Might have to reorder groups.
					//
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					// Only explorer bar style dirties child elements here. Other styles receive
					// only the group-position flag and the property notification.
					if ( this.IsExplorerBarStyle )
					{
						this.DirtyChildElements( );
					}

					this.NotifyPropChange( PropertyIds.ColumnCount );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine if the ColumnCount property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeColumnCount()
		{
			// The default is 1, which matches ResetColumnCount.
			return 1 != this.columnCount;
		}

		/// <summary>
		/// Called to reset the column count property to its default value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnCount()
		{
			this.ColumnCount = 1;
		}

		#endregion // ColumnCount

		#region ColumnSpacing
		/// <summary>
		/// Returns or sets the amount of space between columns in the UltraExplorerBar for 
		/// either Outlook Navigation Pane Style of the Folder View Style. 
		/// </summary>
		/// <value>between zero and one hundred, inclusive</value>
		[ LocalizedDescription("LD_UltraExplorerBar_P_ColumnSpacing") ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public int ColumnSpacing
		{
			get
			{
				return this.columnSpacing;
			}
			set
			{
				if ( value != this.columnSpacing )
				{
					// The valid range is 0 to 100 inclusive. The default is 5, as used by
					// ShouldSerializeColumnSpacing and ResetColumnSpacing.
					if ( value < 0 || value > 100 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_32") );

					this.columnSpacing = value;

					// We need to reposition the groups when the column spacing changes.
					//
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					if ( this.IsExplorerBarStyle )
					{
						this.DirtyChildElements( );
					}

					this.NotifyPropChange( PropertyIds.ColumnSpacing );
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine if the ColumnSpacing property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeColumnSpacing()
		{
			return 5 != this.columnSpacing;
		}

		/// <summary>
		/// Called to reset the column spacing property to its default value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetColumnSpacing()
		{
			this.ColumnSpacing = 5;
		}

		#endregion // ColumnSpacing

		#region CurrentState

		/// <summary>
		/// Returns a bit flag containing state information for the UltraExplorerBarUIElement. 
		/// </summary>
		/// <remarks>
		/// <p class="body">This property is helpful for evaluating the current state and the resolved settings of the UltraExplorerBar (ie. ActiveGroup, ActiveItem, SelectedGroup, SelectedItem, ExplorerBar view mode, Navigationpane view mode, ToolboxBar view mode, ActiveGroupExpanded, GroupPreceedingActiveGroupExpanded, GroupFollowingActiveGroupExpanded).</p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarStates CurrentState
		{
			get
			{
				// Each flag is tested independently from an empty set. The result reflects the bar
				// only at the moment of the call.
				UltraExplorerBarStates state = (UltraExplorerBarStates)0;


				UltraExplorerBarItem activeItem = this.ActiveItem;
				UltraExplorerBarGroup activeGroup = this.ActiveGroup;


				// ActiveGroupExists and ActiveItemExists are suppressed while an animation runs.
				// ActiveGroupExpanded and the position flags are not. ActiveGroupOrItemExists is
				// derived from the two suppressed flags, so it is also off during animation.
				if ( null != activeGroup && false == this.IsAnimationActive )
					state |= UltraExplorerBarStates.ActiveGroupExists;

				if ( null != activeGroup && activeGroup.Expanded )
					state |= UltraExplorerBarStates.ActiveGroupExpanded;


				if ( null != activeGroup && 0 == activeGroup.VisibleIndex )
					state |= UltraExplorerBarStates.ActiveGroupIsFirstGroup;


				if ( null != activeGroup && activeGroup.VisibleIndex == this.VisibleGroups.Count - 1 )
					state |= UltraExplorerBarStates.ActiveGroupIsLastGroup;


				if ( null != activeItem && false == this.IsAnimationActive )
					state |= UltraExplorerBarStates.ActiveItemExists;


				if ( null != activeItem && 0 == activeItem.ActivateableIndex )
					state |= UltraExplorerBarStates.ActiveItemIsFirstItemInGroup;

				if ( null != activeItem && null != activeItem.Group && activeItem.ActivateableIndex == activeItem.Group.ActivateableItems.Count - 1 )
					state |= UltraExplorerBarStates.ActiveItemIsLastItemInGroup;


				if ( null != activeItem && null != activeItem.Group && activeItem.Group == this.LastVisibleGroup )
					state |= UltraExplorerBarStates.ActiveItemIsInLastGroup;

				if ( null != activeItem && null != activeItem.Group
					 && 0 == activeItem.Group.VisibleIndex )
					state |= UltraExplorerBarStates.ActiveItemIsInFirstGroup;


				// This flag is built from flags set above, so it must stay after them.
				if ( 0 != ( state & UltraExplorerBarStates.ActiveGroupExists ) || 0 != ( state & UltraExplorerBarStates.ActiveItemExists ) )
					state |= UltraExplorerBarStates.ActiveGroupOrItemExists;


				// && binds tighter than ||. Either an active group at visible index 0 or an active
				// item at visible index 0 sets the flag.
				if ( null != activeGroup && 0 == activeGroup.VisibleIndex ||
					 null != activeItem && 0 == activeItem.VisibleIndex )
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsFirst;
				

				if ( null != activeGroup && activeGroup == this.LastVisibleGroup ||
					null != activeItem && null != activeItem.Group && activeItem.VisibleIndex == activeItem.Group.VisibleItems.Count - 1 )
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsLast;


				// The 0 < VisibleIndex test guards the index - 1 lookup. The first visible group
				// has no preceding group to check.
				if ( this.IsExplorerBarStyle 
					&& null != activeGroup && 0 < activeGroup.VisibleIndex 
					&& this.VisibleGroups[ activeGroup.VisibleIndex - 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupPreceedingActiveGroupExpanded;

					
				if ( this.IsExplorerBarStyle
					&& null != activeItem && null != activeItem.Group && 0 < activeItem.Group.VisibleIndex
					&& this.VisibleGroups[ activeItem.Group.VisibleIndex - 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupPreceedingActiveItemGroupExpanded;


				// Group selection is only considered outside explorer bar style. In explorer bar
				// style, the neighbouring group's Expanded state is used instead.
				if ( false == this.IsExplorerBarStyle
					&& null != activeGroup && 0 < activeGroup.VisibleIndex 
					&& this.VisibleGroups[ activeGroup.VisibleIndex - 1 ].Selected )
					state |= UltraExplorerBarStates.GroupPreceedingActiveGroupSelected;


				// The Count - 1 > VisibleIndex test guards the index + 1 lookup. The last visible
				// group has no following group to check.
				if ( this.IsExplorerBarStyle
					&& null != activeGroup && this.VisibleGroups.Count - 1 > activeGroup.VisibleIndex 
					&& this.VisibleGroups[ activeGroup.VisibleIndex + 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupFollowingActiveGroupExpanded;


				if ( this.IsExplorerBarStyle
					&& null != activeItem && null != activeItem.Group && this.VisibleGroups.Count - 1 > activeItem.Group.VisibleIndex
					&& this.VisibleGroups[ activeItem.Group.VisibleIndex + 1 ].Expanded )
					state |= UltraExplorerBarStates.GroupFollowingActiveItemGroupExpanded;

					
				if ( this.IsListbarStyle || this.IsToolboxStyle )
					state |= UltraExplorerBarStates.ListbarMode;

				if ( this.IsExplorerBarStyle )
					state |= UltraExplorerBarStates.ExplorerBarMode;

				if ( this.IsVisualStudio2005ToolboxStyle )
					state |=  UltraExplorerBarStates.VisualStudio2005ToolboxMode;

				if ( this.IsInEditMode )
					state |=  UltraExplorerBarStates.InEditMode;

				if ( this.IsOutlookNavigationPaneStyle )
					state |= UltraExplorerBarStates.OutlookNavigationPaneMode;

				if ( false == this.IsExplorerBarStyle && null != activeGroup && activeGroup.Selected )
					state |= UltraExplorerBarStates.ActiveGroupIsSelected;


				if ( this.VisibleGroups.Count > 0 )
					state |= UltraExplorerBarStates.VisibleGroupExists;

				if ( false == this.IsExplorerBarStyle && null != this.LastVisibleGroup
					&& this.LastVisibleGroup.Selected )
					state |= UltraExplorerBarStates.LastGroupIsSelected;


				if ( this.IsExplorerBarStyle && this.ColumnCountResolved > 1 )
					state |= UltraExplorerBarStates.IsMultiColumn;


				// The tab targets are recomputed on every read of CurrentState. Nothing is cached
				// between reads.
				if ( null != this.GetTargetForTabNextFromActiveGroupOrItem( ) )
					state |= UltraExplorerBarStates.CanTabNextFromActiveGroupOrItem;

				if ( null != this.GetTargetForTabPreviousFromActiveGroupOrItem( ) )
					state |= UltraExplorerBarStates.CanTabPreviousFromActiveGroupOrItem;


				if ( this.ActivateableGroupsAndItems.Count > 0 )
					state |= UltraExplorerBarStates.ActivateableGroupOrItemExists;


				if ( null != activeItem && activeItem == activeItem.Group.LastFullyVisibleItem )
					state |= UltraExplorerBarStates.ActiveItemIsLastCurrentlyVisibleItemInGroup;

				if ( null != activeItem && activeItem == activeItem.Group.FirstVisibleItem  )
					state |= UltraExplorerBarStates.ActiveItemIsFirstCurrentlyVisibleItemInGroup;


				// These are reference comparisons against whatever object is currently first or
				// last visible. That object may be a group or an item.
				object lastVisibleActivateableGroupOrItem = this.LastCurrentlyVisibleActivateableGroupOrItem;				
				if ( ( null != activeItem && lastVisibleActivateableGroupOrItem == activeItem ) ||
					 ( null != activeGroup && lastVisibleActivateableGroupOrItem == activeGroup ) )
				{
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsLastCurrentlyVisibleGroupOrItem;
				}


				object firstVisibleActivateableGroupOrItem = this.FirstCurrentlyVisibleActivateableGroupOrItem;
				if ( ( null != activeItem && firstVisibleActivateableGroupOrItem == activeItem ) ||
					( null != activeGroup && firstVisibleActivateableGroupOrItem == activeGroup ) )
				{
					state |= UltraExplorerBarStates.ActiveGroupOrItemIsFirstCurrentlyVisibleGroupOrItem;
				}


                // When an item is active, only the item's editability counts. The group is checked
                // only when no item is active, which matches the setter clearing activeGroup on
                // item activation.
                if (null != activeItem)
                {
                    if ( activeItem.IsActivateable && activeItem.SettingsResolved.AllowEdit )
                        state |= UltraExplorerBarStates.ActiveGroupOrItemIsEditable;
                }
                else if (null != activeGroup)
                {
                    if (activeGroup.IsActivateable && activeGroup.SettingsResolved.AllowEdit)
                        state |= UltraExplorerBarStates.ActiveGroupOrItemIsEditable;
                }


                if ( this.IsOutlookNavigationPaneStyle && this.IsQuickCustomizeButtonActive )
                    state |= UltraExplorerBarStates.QuickCustomizeButtonActive;

                if (this.IsOutlookNavigationPaneStyle && activeGroup != null && activeGroup.NavigationOverflowButtonUIElement != null)
                    state |= UltraExplorerBarStates.ActiveGroupInOverflowArea;

                // The active group is the first activateable overflow group when the entry just
                // before it in ActivateableGroupsAndItems is not a group, or is a group outside
                // the overflow area. For example, with A and B shown and C and D in overflow,
                // activating C sets the flag and activating D does not. At index 0 the flag is
                // never set.
                if (this.IsOutlookNavigationPaneStyle && activeGroup != null && activeGroup.NavigationOverflowButtonUIElement != null)
                {
                    int activeGroupIdx = this.ActivateableGroupsAndItems.IndexOf(activeGroup);
                    if (activeGroupIdx > 0)
                    {
                        UltraExplorerBarGroup previousGroup = this.ActivateableGroupsAndItems[activeGroupIdx - 1] as UltraExplorerBarGroup;
                        if (previousGroup == null || previousGroup.NavigationOverflowButtonUIElement == null)
                            state |= UltraExplorerBarStates.ActiveGroupIsFirstActivateableOverflowGroup;
                    }
                }

                if (activeGroup != null && activeGroup.ActivateableIndex == this.ActivateableGroups.Count - 1)
                    state |= UltraExplorerBarStates.ActiveGroupIsLastActivateableGroup;

                if (this.IsNavigationPaneFlyoutVisible)
                    state |= UltraExplorerBarStates.NavigationPaneFlyoutVisible;

				if ( null != activeItem && ItemStyle.StateButton == activeItem.SettingsResolved.Style )
					state |= UltraExplorerBarStates.ActiveItemIsStateButton;



				return state;
			}
		}

		#endregion	// CurrentState

		#region EventManager
		
		/// <summary>		
		/// The UltraExplorerBarEventManager provides the ability to 'freeze' Events generated by specific sections of the UltraExplorerBar.
		/// </summary>
		//
		/// <remarks>
		/// <p class="body">
		/// The UltraExplorerBarEventManager allows the programmer to effectively 'freeze' and 'unfreeze' events generated from
		/// different sections of the UltraExplorerBar. For example, although ItemChanging and ItemChanged events are normally 
		/// generated when an item's properties are manipulated, use the UltraExplorerBarEventManager to 'freeze' those events. 
		/// If the object properties are manipulated after this event has been 'frozen', they will be ignored. 
		/// When the UltraExplorerBarEventManager is turned back on for that item, events pertaining to that item are 
		/// automatically generated again. The UltraExploreBarEventManager provides this capability for the 
		/// events associated with manipulating the UltraExplorerBarGroupsCollections, the UltraExplorerBarGroup itself and the UltraExplorerBarItems.
		/// </p>
		/// <p class="body">
		/// The most typical usage scenario is to use BeginEdit and EndEdit methods of the 
		/// UltraExplorerBarEventManager while manipulating the UltraExplorerBar programmatically. By using the Begin/End Edit
		/// methods you can freeze and unfreeze events rather than allowing the events to be generated from within the control.
		/// </p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarEventManager EventManager
		{
			get
			{
				// The manager is created on first access, and the same instance is returned for
				// the life of the bar.
				if (this.eventManager == null)
				{
					this.eventManager = new UltraExplorerBarEventManager(this);
				}

				return this.eventManager;
			}
		}

		#endregion // EventManager

		#region Groups

		/// <summary>
		/// Returns the collection of UltraExplorerBarGroups within the UltraExplorerBar.
		/// </summary>
		/// <value>
		/// An UltraExplorerBarCollection object containing all the UltraExplorerBarGroups that belong to the UltraExplorerBar.
		/// </value>
		/// <remarks>
		/// <para class="body">When the UltraExplorerBar first loads at run time, the collection of UltraExplorerBarGroups is empty. To add 
		/// UltraExplorerBarGroups to the UltraExplorerBar, use the Add method of the UltraExplorerBarGroupsCollection.
		/// </para>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ LocalizedDescription("LD_UltraExplorerBar_P_Groups") ]
		[ LocalizedCategory( "LC_Data" ) ]
		[Editor( typeof( GroupsItemsTypeEditor ), typeof( System.Drawing.Design.UITypeEditor ))]
		public UltraExplorerBarGroupsCollection Groups
		{
			get
			{
				// The collection is created on first access and hooked once, so property changes
				// in groups reach the bar.
				if ( null == this.groups )
				{
					this.groups = new UltraExplorerBarGroupsCollection( this );

					// Hook into the prop change notifications.
					// 
					this.groups.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.groups;
			}
		}

		/// <summary>
		/// Called during serialization to determine if the Groups property should be serialized.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeGroups()
		{
			// Reading the field rather than the property means that asking about serialization
			// never creates an empty collection.
			return null != this.groups && this.groups.Count > 0;
		}


		/// <summary>
		/// Called by the property grid to reset the Groups collection
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetGroups()
		{
			// Clear the collection rather than replacing it, since other objects
			// may still reference the existing collection.
			// 
			if ( null != this.groups )
				this.groups.Clear( );
		}

		#endregion // Groups

		#region GroupSettings
		/// <summary>
		/// Determines the look, behavior and function of UltraExplorerBarGroup objects.
		/// </summary>
		//
		/// <remarks>
		/// <p class="body">Settings can be specified on both the item and
		/// group level. If settings on multiple levels are applicable then the settings on 
		/// the most specific level are used in the following order: Item Level, Group Level
		/// and finally ExplorerBar Level. If the setting cannot be found on any of these level
		/// then we resolve to the default. Please note that these settings are simply
		/// properties that you can set just like you set properties on other objects. Newly added
		/// groups and items will inherit the ExplorerBar Settings object's settings by default.
		/// After a group or item has been created we no longer automatically tie to these 
		/// properties and you can modify them as you would any other property.</p>
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBar_P_GroupSettings") ]
		[ LocalizedCategory( "LC_Data" ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public UltraExplorerBarGroupSettings GroupSettings
		{
			get
			{
				if ( null == this.groupSettings )
				{
					this.groupSettings = new UltraExplorerBarGroupSettings( this );

					this.groupSettings.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				return this.groupSettings;
			}
		}

		/// <summary>
		/// Called during serialization to determine if the <b>GroupSettings</b> property should be serialized.
		/// </summary>
		protected bool ShouldSerializeGroupSettings() 
		{
			// The GroupSettings property is read first so that it creates the settings object if
			// needed. That makes the direct read of groupSettings in the second operand non-null.
			// Swapping the two operands would allow a null dereference before first access.
			return this.GroupSettings.ShouldSerialize( ) || this.groupSettings.ForceSerialization;
		}


		/// <summary>
		/// Called by the property grid to reset the GroupSettings property back to its default value.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGroupSettings()
		{
			// Nothing is created when the settings object was never accessed. There is nothing to
			// reset in that case.
			if ( null != this.groupSettings )
				this.groupSettings.Reset( );
		}
		#endregion // GroupSettings

		#region GroupSpacing

		/// <summary>
		/// Returns or sets the space between groups in both the Outlook Navigation Pane style view and the Folder View style view.
		/// </summary>
		//
		/// <value>between zero and one hundred, inclusive</value>
		/// <remarks>
		/// <para class="body">The GroupSpacing property allows you to designate the amount of space between groups in either OutlookNavigationPane or FolderView style.  </para>		
		/// </remarks>
		[ LocalizedDescription("LD_UltraExplorerBar_P_GroupSpacing") ]
		[ LocalizedCategory( "LC_Appearance" ) ]
		public int GroupSpacing
		{
			get
			{
				return this.groupSpacing;
			}
			set
			{
				if ( value != this.groupSpacing )
				{
					// The valid range is 0 to 100 inclusive. The default is 15, as used by
					// ShouldSerializeGroupSpacing and ResetGroupSpacing.
					if ( value < 0 || value > 100 )
						throw new ArgumentOutOfRangeException( SR.GetString("LE_V2_Exception_33") );

					this.groupSpacing = value;

					// We need to reposition the groups when the group spacing changes.
					//
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					if ( this.IsExplorerBarStyle )
					{
						this.DirtyChildElements( );
					}

					this.NotifyPropChange( PropertyIds.GroupSpacing );   	
				}
			}
		}

		/// <summary>
		/// Called during serialization to determine if the GroupSpacing property should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeGroupSpacing()
		{
			return 15 != this.groupSpacing;
		}

		/// <summary>
		/// Called to reset the group spacing property to its default value
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetGroupSpacing()
		{
			this.GroupSpacing = 15;
		}
		#endregion // GroupSpacing

		#region ImageListLarge

		/// <summary>
		///  Returns or sets a value indicating the imagelist that contains the image for large items.
		/// </summary>
		//
		/// <remarks>
		///  <p class="body">Used to attach an imagelist to both the Navigation Pane Style and the Folder View Style which contains the images for 
		///  Large Items.  If you want images to appear on both Large and Small Items then you must specify both a LargeImageList and a SmallImageList.
		///  ImageLists can be reused between large and small imagelist properties since controls from different imagelists and indexes can be viewed in
		///  a single large or small item region.  If ImageIndices are used you must specify an image index from the LargeImageList.</p>
		/// </remarks>
        [ LocalizedDescription("LD_UltraExplorerBar_P_ImageListLarge") ]
        [ LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility (DesignerSerializationVisibility.Visible) ]
		public ImageList ImageListLarge
		{
			get
			{
				return this.imageListLarge;
			}
			set
			{
				// Image lists are compared by reference. Assigning the same instance again raises
				// no notification.
				if ( value != this.imageListLarge )
				{
					this.imageListLarge = value;
					this.NotifyPropChange( PropertyIds.ImageListLarge );
				}

			}
		}

		/// <summary>
		/// Called during serialization to determine if the LargeImageList property should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageListLarge() 
		{
			// The default is null, so only an assigned image list is serialized.
			return null != this.imageListLarge;
		}


		/// <summary>
		/// Called to reset the Large Image List property to its default value ( null ).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void ResetImageListLarge() 
		{
			this.ImageListLarge = null;
		}
		#endregion // ImageListLarge

		#region ImageListSmall
		/// <summary>
		/// Returns or sets a value indicating the imagelist that contains the image for small items.
		/// </summary>
        [ LocalizedDescription("LD_UltraExplorerBar_P_ImageListSmall") ]
        [ LocalizedCategory("LC_Appearance") ]
		[DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
		public ImageList ImageListSmall
		{
			get
			{
				return this.imageListSmall;
			}
			set
			{
				if ( value != this.imageListSmall )
				{
					this.imageListSmall = value;
					this.NotifyPropChange( PropertyIds.ImageListSmall );
				}

			}
		}

		/// <summary>
		/// Called during serialization to determine if the SmallImageList property should be serialized.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		protected bool ShouldSerializeImageListSmall() 
		{
			// The default is null, so only an assigned image list is serialized.
			return null != this.imageListSmall;
		}


		/// <summary>
		/// Called to reset the Small Image List property to its default value ( null ).
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public virtual void ResetImageListSmall() 
		{
			this.ImageListSmall = null;
		}
		#endregion // ImageListSmall        
	}
}
