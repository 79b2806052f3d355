using System;
using System.ComponentModel;
using System.Security;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Soap;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Security.Permissions;
using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// A tool whose build-in UI element displays the control it contains within the <see cref="UltraTaskPaneToolbar"/>.
    /// </summary>
    /// 
    [Serializable()]
    [ TypeConverterAttribute( typeof( TaskPaneTool.TaskPaneToolConverter ) ) ]
	public class TaskPaneTool : ToolBase, ISerializable
    {
        #region Private Members

        private TaskPaneToolExtraSharedProps serializedProps;
        private string	controlName;

        #endregion Private Members

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public TaskPaneTool( string key )
            : base( key )
        {
        }

        #endregion Constructor

        #region Serialization Constructor

        /// <summary>
        /// Serialization constructor
        /// </summary>
        protected TaskPaneTool( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
            // Entries are matched by name, so unknown or absent entries are ignored and any
            // property not present keeps its default.
            SerializationInfoEnumerator e = info.GetEnumerator();

            while ( e.MoveNext() )
            {
                SerializationEntry entry = e.Current;

                switch ( entry.Name )
                {
                    case "Control":
                        // The control is stored by name only; the actual control is looked up
                        // later, after load, through SyncControlAfterLoad.
                        this.controlName = (string)Utils.DeserializeProperty( entry, typeof( string ), this.controlName );
                        break;
                    case "HeaderCaption":
                        // Writes go to SerializedProps, not ExtraSharedProps, because the tool has
                        // no parent collection yet and the shared props cannot be allocated until
                        // Initialize.
                        this.SerializedProps.headerCaption = (string)Utils.DeserializeProperty( entry, typeof( string ), this.SerializedProps.headerCaption );
                        break;
                    case "ResizeMode":
                        this.SerializedProps.resizeMode = (TaskPaneToolResizeMode)Utils.DeserializeProperty( entry, typeof( TaskPaneToolResizeMode ), this.SerializedProps.resizeMode );
                        break;
                    case "AutoActivateControl":
                        this.SerializedProps.autoActivateControl = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.SerializedProps.autoActivateControl );
                        break;
                }
            }
        }

        #endregion //Serialization Constructor

		#region AutoActivateControl	

		/// <summary>
        /// Determines if the control for a dockable pane gets auto activated when the pane is activated
        /// via other means such as tabs, alt + tab, etc...
        /// </summary>
        /// 
        [ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
        [ LocalizedDescriptionAttribute2( "LD_TaskPaneTool_P_AutoActivateControl" ) ]
        public DefaultableBoolean AutoActivateControl
        {
            get 
            {
                return this.ExtraSharedProps.AutoActivateControl;
            }

            set 
            {
                this.ExtraSharedProps.AutoActivateControl = value;
            }
        }

		/// <summary>
		/// Determines if AutoActivateControl property should be serialized.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeAutoActivateControl( )
		{
			// Only the root tool writes shared settings, so a value shared by several instances is
			// saved once.
			if ( this.IsRootTool && DefaultableBoolean.Default != this.ExtraSharedProps.AutoActivateControl )
				return true;
			else
				return false;
		}

		/// <summary>
		/// Resets AutoActivateControl to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetAutoActivateControl( )
		{
			this.AutoActivateControl = DefaultableBoolean.Default;
		}

		#endregion AutoActivateControl

		#region HeaderCaption

		/// <summary>
		/// Caption that should show up in the docked pane. This used if the pane is collapsed to the pane UI element collection so that the name and the 
		/// control are know. This is optional. If HeaderCaption is null then the DisplayText/CaptionResolved property is used.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Please see topic for <see cref="UltraTaskPaneToolbar.HeaderCaption"/> and <see cref="UltraTaskPaneToolbar.HeaderCaptionResolved"/> properties for more information.
		/// </p>
		/// </remarks>
		[ LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		[ LocalizedDescriptionAttribute2("LD_TaskPaneTool_P_HeaderCaption") ]
		public string HeaderCaption
		{
			get { return this.ExtraSharedProps.HeaderCaption; }
			set 
			{ 
				this.ExtraSharedProps.HeaderCaption = value; 
			}
		}

		/// <summary>
		/// Determines if the HeaderCaption should be serialied.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeHeaderCaption( )
		{
			if ( this.IsRootTool && null != this.ExtraSharedProps.HeaderCaption )
				return true;

			return false;
		}

		/// <summary>
		/// Restores this property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetHeaderCaption( )
		{
			this.HeaderCaption = null;
		}

		#endregion // HeaderCaption

		#region OwningTaskPaneToolbar

		internal UltraTaskPaneToolbar OwningTaskPaneToolbar
		{
			get
			{
				// On a toolbar the owner is the toolbar's tear-away tool; otherwise it is the
				// menu. Either way the taskpane toolbar is reached through that owner's toolbar,
				// and null is returned when any link is missing.
				ToolBase owningTool = this.OwnerIsToolbarInternal 
					? this.OwningToolbarInternal.TearawayToolOwnerInternal : this.OwningMenuInternal;
 
				if ( null != owningTool && owningTool.OwnerIsToolbarInternal )
				{
					if ( null != owningTool.OwningToolbarInternal.OwningTaskPaneToolbar )
						return owningTool.OwningToolbarInternal.OwningTaskPaneToolbar;
				}

				return null;
			}
		}

		#endregion // OwningTaskPaneToolbar

		#region ResizeMode

		/// <summary>
        /// A <see cref="TaskPaneToolResizeMode"/> which determines whether or not a taskpane tool will auto-size.
        /// </summary>
        /// <remarks>
        /// <p class="body">You can control whether a taskpane tool will auto-size the growth and/or shrink in either dimension with the ResizeMode property. 
        /// When the taskpane is that contains the tool is resized, the tool maintains its fixed width. Then, 
        /// it scales to the vertically shared space of the taskpane by going into a temporary sizing mode. 
        /// You can limit this scaling behavior with the tool's ToolResizeMode. The tool inherits a
        /// value for ToolResizeMode from its parent <see cref="UltraTaskPaneToolbar"/> and its assigned <see cref="UltraTaskPaneToolbar"/> object is the 
        /// <b>UltraTaskPaneToolbar.ToolResizeMode</b> property. This value can be determined at runtime through references to the 
        /// <b>ResizeModeResolved</b> property of the <see cref="TaskPaneTool"/>.</p>
        /// </remarks>
        [ LocalizedCategoryAttribute2( "LC_Behavior" ) ]
        [ LocalizedDescriptionAttribute2( "" ) ]
        public TaskPaneToolResizeMode ResizeMode
        {
            get { return this.ExtraSharedProps.ResizeMode; }
            set { this.ExtraSharedProps.ResizeMode = value; }
        }

		/// <summary>
		/// Determines if the ResizeMode should be serialied.
		/// </summary>
		/// <returns></returns>
		protected internal bool ShouldSerializeResizeMode( )
		{
			if ( this.IsRootTool && TaskPaneToolResizeMode.Default != this.ExtraSharedProps.ResizeMode )
				return true;

			return false;
		}

		/// <summary>
		/// Restores this property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetResizeMode( )
		{
			this.ResizeMode = TaskPaneToolResizeMode.Default;
		}

		/// <summary>
		/// Returns the resolved ResizeMode setting that will be used for this instance of the tool.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		public TaskPaneToolResizeMode ResizeModeResolved
		{
			get
			{
				// Resolution order: an explicit tool setting wins, then an explicit setting on the
				// owning taskpane toolbar, and otherwise AutoSizeBothDimensions.
				if ( TaskPaneToolResizeMode.Default != this.ResizeMode )
					return this.ResizeMode;

				// The toolbar value is used only when it was explicitly set, so a toolbar left at
				// its default does not override the fallback.
				if ( null != this.OwningTaskPaneToolbar && this.OwningTaskPaneToolbar.ShouldSerializeToolResizeMode( ) )
					return this.OwningTaskPaneToolbar.ToolResizeMode;

				return TaskPaneToolResizeMode.AutoSizeBothDimensions;
			}
		}
		#endregion // ResizeMode

        #region SerializedProps

        /// <summary>
        /// Lazily created holder used only between deserialization and Initialize; after Initialize
        /// it stays null unless read again.
        /// </summary>
        private TaskPaneToolExtraSharedProps SerializedProps
        {
            get 
            {
                if ( null == serializedProps )
                    serializedProps = new TaskPaneToolExtraSharedProps( this );

                return serializedProps;
            }
        }

        #endregion SerializedProps

        #region OnControlSet

        internal void OnControlSet( )
        {
            // Skipped while the manager is absent, not yet initialized or loading, because
            // parenting is handled after load instead.
            if ( null == this.ToolbarsManager || !this.ToolbarsManager.Initialized || this.ToolbarsManager.Loading )
                return;

            foreach ( ToolBase tool in this.SharedProps.ToolInstances )
            {
                ToolBase toolBeingDisplayed = tool.ToolBeingDisplayed;

                // If the owning toolbar is not a taskpane toolbar then it does not matter, since
                // it will never be displayed as a taskpane tool.
                //
                UltraTaskPaneToolbar taskPaneToolbar = toolBeingDisplayed.OwningToolbar as UltraTaskPaneToolbar;

                if ( null != taskPaneToolbar )
                {
                    // Only the tool currently selected in a taskpane toolbar has its control
                    // parented; other instances wait until they are selected.
                    if ( taskPaneToolbar.SelectedTaskPaneTool == toolBeingDisplayed )
                        taskPaneToolbar.EnsureSelectedToolControlIsParented( );
                }
            }
        }

        #endregion OnControlSet

        #region SyncControlWithName

        internal void SyncControlWithName( )
        {
            ControlContainerUtilities.SyncControlWithName( this, this.ExtraSharedProps );
        }

        #endregion SyncControlWithName

		#region SynchronizeVisibleSetting

		private void SynchronizeVisibleSetting( )
		{
			ControlContainerUtilities.SynchronizeVisibleSetting( this, this.ExtraSharedProps, typeof( Infragistics.Win.Pager.UltraPagerContentControl ), false );
		}
		
		#endregion // SynchronizeVisibleSetting

        #region Base Class Overrides

            #region AddMenuItems

        internal override void AddMenuItems( ToolBase tool, MenuItemsCollection menuItems, MenuItemBase[ ] oldMenuItems )
        {
            menuItems.Add( new TaskPaneToolMenuItem( tool ) );
        }

        #endregion AddMenuItems

            #region Clone

        protected internal override ToolBase Clone( bool cloneNewInstance )
        {
            TaskPaneTool newInstance = new TaskPaneTool( this.Key );
            newInstance.InitializeFrom( this, cloneNewInstance );
            return newInstance;
        }

        #endregion Clone

            #region DefaultAccessibleRole

        /// <summary>
        /// DefaultAccessibleRole property
        /// </summary>
        protected override AccessibleRole DefaultAccessibleRole
        {
            get { return AccessibleRole.None; }
        }

        #endregion DefaultAccessibleRole

            #region DefaultAction

        protected override string DefaultAction
        {
            get { return null; }
        }

        #endregion DefaultAction

            #region GetToolbarUIElementType

        protected internal override Type GetToolbarUIElementType()
        {
            // No toolbar UI element type is supplied; display is left to the taskpane toolbar.
            return null;
        }

        #endregion GetToolbarUIElementType

            #region IsVisibleOnMenus

        protected internal override bool IsVisibleOnMenus
        {
            get { return true; }
        }

        #endregion IsVisibleOnMenus

            #region IsVisibleOnToolbar

        internal override bool IsVisibleOnToolbar(UltraToolbarBase toolbar)
        {
            // Visible only on toolbars owned by a taskpane toolbar; IsVisibleOnToolbars is false
            // so ordinary toolbars never show it.
            return null != toolbar && null != toolbar.OwningTaskPaneToolbar;
        }

        #endregion IsVisibleOnToolbar

            #region IsVisibleOnToolbars

        protected internal override bool IsVisibleOnToolbars
        {
            get { return false; }
        }

        #endregion IsVisibleOnToolbars

            #region IsVisibleOnVerticalToolbars

        protected internal override bool IsVisibleOnVerticalToolbars
        {
            get { return false; }
        }

        #endregion IsVisibleOnVerticalToolbars

            #region OnShortcutKeyPressed

        protected internal override void OnShortcutKeyPressed()
        {
            this.OnToolClick();
        }

        #endregion OnShortcutKeyPressed

            #region OnSubObjectPropChanged

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Visibility is resynced after the base handles any sub-object change.
            base.OnSubObjectPropChanged( propChange );
			this.SynchronizeVisibleSetting( );
        }

        #endregion OnSubObjectPropChanged

            #region OnToolbarsManagerDisposing

        internal override void OnToolbarManagerDisposing()
        {
            // Container cleanup runs before the base disposing logic.
            ControlContainerUtilities.OnToolbarManagerDisposing( this );

            base.OnToolbarManagerDisposing();
        }

        #endregion OnToolbarsManagerDisposing

            #region SyncControlAfterLoad

        internal override void SyncControlAfterLoad()
        {
            // The control is resolved from its name before the base post-load work.
            this.SyncControlWithName();

            base.SyncControlAfterLoad();
        }

        #endregion SyncControlAfterLoad

            #region OnToolClick

		protected internal override void OnToolClick( )
        {
            // Falls back to this instance when no visible taskpane instance is found or the owner
            // is not a toolbars manager.
            TaskPaneTool tool = this;

            // If we're in the context of a toolbars manager, then we need to check the instances
            // of this tool and then use the one that's descendant of the toolbars manager.
            //
            if ( this.OwnerInternal is UltraToolbarsManager )
            {
                foreach ( ToolBase instanceOfTool in this.SharedProps.ToolInstances )
                {
                    // An instance that is not itself a TaskPaneTool is replaced by its underlying
                    // tool before the type and visibility test.
                    ToolBase underlying = instanceOfTool is TaskPaneTool ? instanceOfTool : instanceOfTool.UnderlyingTool;

                    if ( underlying is TaskPaneTool && underlying.VisibleResolved )
                    {
                        tool = (TaskPaneTool)underlying;
                        break;
                    }
                }
            }

            UltraTaskPaneToolbar taskPaneToolbar = tool.OwningTaskPaneToolbar;

            // Clicks on a tool that is not inside a taskpane toolbar have no effect.
            if ( null != taskPaneToolbar )
                taskPaneToolbar.OnTaskPaneToolClick( tool );
        }

        #endregion OnToolClick

			#region OnVisibleChanged
		/// <summary>
		/// Invoked when Visible property changes.
		/// </summary>
		protected internal override void OnVisibleChanged()
		{
			// The control is synced before the base raises its own visibility handling.
			SynchronizeVisibleSetting( );
			base.OnVisibleChanged();
		}
			#endregion // OnVisibleChanged

        #endregion Base Class Overrides

		#region ControlContainerTool Interface
			#region Control

		/// <summary>
		/// The <see cref="System.Windows.Forms.Control"/> which will be parented to a dropdown or popup. 
		/// </summary>
		/// <remarks>
		/// <p class="body">The Control will be scaled relative to the owning toolbar's font.</p>
		/// <seealso cref="ControlContainerTool.ControlName"/>
		/// </remarks>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Infragistics.Shared.LocalizedCategoryAttribute2( "LC_Data" ) ]
		[ TypeConverter("Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb") ]
		[ EditorBrowsable( EditorBrowsableState.Always ) ]
		[ Browsable( true ) ]
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ControlContainerTool_P_Control")]
		public override Control Control
		{
			get
			{
				// Reading the control also brings its visibility in line with the tool's current
				// state.
				this.SynchronizeVisibleSetting( );

				return this.ExtraSharedProps.Control;
			}
			set
			{
				// The locally held deserialized name is cleared only when SetControl reports a
				// change, so a failed set leaves the pending name for Initialize.
				if ( ControlContainerUtilities.SetControl( this, this.ExtraSharedProps, value ) )
					this.controlName = null;
			}
		}

		/// <summary>
		/// Returns true if the Control property should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeControl( )
		{
			// Non-root instances never save the control reference.
			return this.IsRootTool ? ControlContainerTool.ShouldSerializeControlReference( this ) : false;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetControl( )
		{
			this.ExtraSharedProps.Control = null;
		}

			#endregion // Control

			#region ControlName

		/// <summary>
		/// The name of the control.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the Control is not already on a container and the Name of a control is assigned then the control name will be used to search up through the parent controls. If the extpected control cannot be found the the alternateControlSearchControl will be used. At runtime this is the <see cref="UltraToolbarsManager.DockWithinContainer"/> control and at design time it is determined from the document being edited at the time - that is, the layout for a given form or user control.</p>
		/// </remarks>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public string ControlName
		{
			get { return this.ExtraSharedProps.ControlName; }
			set
			{
				this.ExtraSharedProps.ControlName = value;
			}
		}

		/// <summary>
		/// Determines if the Control name property should be serialized. This also checks the Control is not null and the the Control name is different than the control name property on the tool.
		/// </summary>
		/// <returns></returns>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeControlName( )
		{
			// A name is saved only when no control reference will be saved; otherwise both would
			// be written to the same "Control" entry.
			if ( this.IsRootTool && null != this.ExtraSharedProps.ControlName )
				return !this.ShouldSerializeControl();

			return false;
		}

			#endregion // ControlName

			#region IsControlContainer

		/// <summary>
		/// Returns true.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool IsControlContainer
		{
			get { return true; }
		}

			#endregion // IsControlContainer

			#region IsContainedControlShared

		internal protected override bool IsContainedControlShared
		{
			get { return true; }
		}

			#endregion // IsContainedControlShared

			#region ToolWithContainedControl

		internal protected override ToolBase ToolWithContainedControl
		{
			get
			{
				return this.ExtraSharedProps.ToolWithControl;
			}
		}

			#endregion // ToolWithContainedControl

			#region InternalSetToolWithContainedControl

		internal protected override void InternalSetToolWithContainedControl( ToolBase tool )
		{
			this.ExtraSharedProps.ToolWithControl = tool;
		}

			#endregion // InternalSetToolWithContainedControl

	    #endregion // ControlContainerTool Interface

		#region ToolBase Overrides

			#region Initialize

		internal protected override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Values read by the serialization constructor are parked in serializedProps because
			// the shared props slot is not reachable until base.Initialize has run; they are
			// copied across here and then dropped so later reads see only the shared props.
			if ( this.serializedProps != null )
			{
				this.ExtraSharedProps.headerCaption = this.serializedProps.headerCaption;
				this.ExtraSharedProps.resizeMode	= this.serializedProps.resizeMode;
				this.ExtraSharedProps.autoActivateControl = this.serializedProps.autoActivateControl;

				// Clearing the parked copy means a second Initialize call does not overwrite
				// values changed since the first.
				this.serializedProps = null;
			}

			// The control name read at deserialization is resolved to a control only after the
			// shared props are in place.
			ControlContainerUtilities.InitializeControl( this, this.controlName );
		}

			#endregion // Initialize

			#region InitializeFrom

		internal protected override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			if ( sourceTool is TaskPaneTool )
			{
				if ( !cloneNewInstance )
				{
					this.ExtraSharedProps.headerCaption = ((TaskPaneTool)sourceTool).ExtraSharedProps.HeaderCaption;
					this.ExtraSharedProps.resizeMode = ((TaskPaneTool)sourceTool).ExtraSharedProps.resizeMode;
					this.ExtraSharedProps.autoActivateControl = ((TaskPaneTool)sourceTool).ExtraSharedProps.autoActivateControl;
					this.controlName = ((TaskPaneTool)sourceTool).controlName;
				}
			}
			
		}

			#endregion // InitializeFrom

			#region GetObjectData

		#pragma warning disable 1591
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		#pragma warning restore 1591
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			// Control and ControlName share the "Control" entry, so only one of them is ever
			// written; a live control takes precedence over a stored name.
			if ( this.ShouldSerializeControl() )
				Utils.SerializeProperty( info, "Control", ToolbarsManagerUtilities.GetName(this.Control) );
			else if ( this.ShouldSerializeControlName( ) )
				Utils.SerializeProperty( info, "Control", this.ControlName );

			// Each property is written only when it differs from its default and this is the root
			// tool, so non-root instances add nothing beyond the base data.
			if ( this.ShouldSerializeHeaderCaption() )
				Utils.SerializeProperty( info, "HeaderCaption", this.HeaderCaption );

			if ( this.ShouldSerializeResizeMode() )
				Utils.SerializeProperty( info, "ResizeMode", this.ResizeMode );

			if ( this.ShouldSerializeAutoActivateControl() )
				Utils.SerializeProperty( info, "AutoActivateControl", this.AutoActivateControl );
		}

			#endregion // GetObjectData
		#endregion // ToolBase Overrides

		#region ToolBase Abstract Method Implementations
		#region DefaultAllowMultipleInstances

		internal protected override bool DefaultAllowMultipleInstances
		{
			// Only one instance of this tool is allowed by default.
			get { return false; }
		}

		#endregion // DefaultAllowMultipleInstances

		#region DefaultShowInCustomizer

		internal protected override bool DefaultShowInCustomizer
		{
			get { return false; }
		}

		#endregion // DefaultShowInCustomizer

		#region UIRoleOnMenus

		/// <summary>
		/// Returns a <see cref="Role"/> that will be applied to the tool 
		/// when it is shown on a menu. Can be overridden by the instances 
		/// of the tool using the <see cref="ToolBase.UIRole"/> property.
		/// </summary>
		public override UIRole UIRoleOnMenus
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemTaskPane );
			}
		}

		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups

		/// <summary>
		/// Returns a <see cref="Role"/> that will be applied to the tool 
		/// when it is shown on a ribbon group. Can be overridden by the  
		/// instances of the tool using the <see cref="ToolBase.UIRole"/> property.
		/// </summary>
		/// <remarks>Taskpane tools aren't shown on Ribbon Groups.</remarks>
		public override UIRole UIRoleOnRibbonGroups
		{
			get
			{
				return null;
			}
		}

		#endregion // UIRoleOnRibbonGroups

		#region UIRoleOnToolbars

		/// <summary>
		/// Returns a <see cref="Role"/> that will be applied to the tool 
		/// when it is shown on a Toolbar. Can be overridden by the  
		/// instances of the tool using the <see cref="ToolBase.UIRole"/> property
		/// </summary>
		public override UIRole UIRoleOnToolbars
		{
			get
			{
				return StyleUtils.GetRole( this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemButton );
			}
		}

		#endregion // UIRoleOnToolbars
		#endregion // ToolBase Abstract Method Implementations

        #region ISerializable Members

        /// <summary>
        /// ISerializable.GetObjectData implementation.
        /// </summary>
        [SecurityPermission( SecurityAction.LinkDemand, SerializationFormatter = true )]
        void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
        {
            this.GetObjectData( info, context );
        }

        #endregion ISerializable Members

		#region ExtraSharedPropsCount
		/// <summary>
		/// Indicates the number of extra shared properties that should be allocated for the tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected override int ExtraSharedPropsCount
		{
			get 
			{ 
				// Reserves one extra slot above the base count; ExtraSharedProps uses the base
				// count as its index for that slot.
				return base.ExtraSharedPropsCount + 1; 
			}
		} 
		#endregion ExtraSharedPropsCount

		#region ExtraSharedProps
		private TaskPaneToolExtraSharedProps ExtraSharedProps 
		{
			get
			{
				// The fourth-from-base slot index is base.ExtraSharedPropsCount, which matches the
				// extra slot reserved by ExtraSharedPropsCount; a derived class adding slots must
				// keep this index distinct from its own.
				TaskPaneToolExtraSharedProps taskPaneToolSharedProps = 
					this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as TaskPaneToolExtraSharedProps;

				if ( null == taskPaneToolSharedProps )
				{
					// When this instance is not the root, the shared props are bound to the root
					// tool, so VerifyCanBeModified and change notifications always go through the
					// root rather than through this instance.
					if ( null != this.SharedProps.RootTool )
						taskPaneToolSharedProps = new TaskPaneToolExtraSharedProps( this.SharedProps.RootTool as TaskPaneTool );
					else
						taskPaneToolSharedProps = new TaskPaneToolExtraSharedProps( this );

					this.SetExtraSharedProps( taskPaneToolSharedProps, base.ExtraSharedPropsCount );
				}

				return taskPaneToolSharedProps;
			}
		}
		#endregion ExtraSharedProps

		#region TaskPaneToolExtraSharedProps
        private class TaskPaneToolExtraSharedProps : SubObjectBase, IControlContainerExtraSharedProps
        {
			
			private TaskPaneTool							owningTool;
			
			private Control									control;
			private string									controlName;

			private ToolBase								toolWithControl;
            internal DefaultableBoolean                     autoActivateControl = DefaultableBoolean.Default;
            internal string								headerCaption;
            internal TaskPaneToolResizeMode				resizeMode = TaskPaneToolResizeMode.Default;
            #region TaskPaneToolExtraSharedProps Constructor

            internal TaskPaneToolExtraSharedProps( TaskPaneTool owningTool )
            {
                this.owningTool = owningTool;
            }

            #endregion TaskPaneToolExtraSharedProps Constructor
			
			#region AutoActivateControl
			
			internal DefaultableBoolean AutoActivateControl 
            {
                get
                {
                    return this.autoActivateControl;
                }
                set
                {
                    // Unchanged values skip both the modify check and the change notification; the
                    // same holds for the other setters here.
                    if ( value != this.autoActivateControl )
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.autoActivateControl = value;

                        this.owningTool.CallNotifyPropChange( PropertyIds.AutoActivateControl );
                    }
                }
            }
			#endregion AutoActivateControl
			
			#region Control
			
			public Control Control 
            {
                get
                {
                    return this.control;
                }

                set
                {
                    if ( value != this.control )
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.control = value;
                        // The stored name follows the control, so clearing the control also clears
                        // the name.
                        this.controlName = ToolbarsManagerUtilities.GetName( this.control );
                        this.owningTool.CallNotifyPropChange( PropertyIds.Control );
                        // Runs after the notification so that a selected taskpane re-parents the
                        // new control.
                        this.owningTool.OnControlSet();
                    }
                }
            }
			#endregion Control
			
			#region ControlName
			
			internal string ControlName 
            {
                get
                {
                    // if there is a control then use the name of that control
                    //
                    if ( null != this.control )
                    {
                        return ToolbarsManagerUtilities.GetName( this.control );
                    }
						// otherwise use the stored control name
						//
					else 
					{
						return this.controlName;
					}
                }
				set
				{
					// An empty name is stored as null so both mean "no name" and compare equal.
					if ( value != null && value.Length == 0 )
						value = null;

					if ( value != this.controlName )
					{
						this.owningTool.VerifyCanBeModified();
						this.controlName = value;

						// With false passed, a null name clears the control instead of taking the
						// control's current name.
						this.SyncControlWithName( false );
					}
				}
            }
			#endregion ControlName
			
			#region HeaderCaption
			
			internal string HeaderCaption 
			{
                get
                {
                    return this.headerCaption;
                }
                set
                {
                    if ( value != this.headerCaption )
                    {
                        this.owningTool.VerifyCanBeModified();

                        this.headerCaption = value;

                        this.owningTool.CallNotifyPropChange( PropertyIds.HeaderCaption );
                    }
                }
			}        
			#endregion HeaderCaption
			
			#region ResizeMode
			
			internal TaskPaneToolResizeMode ResizeMode    
			{
				get
				{
					return this.resizeMode;
				} 
				
				set
				{
					if ( value != this.resizeMode )
					{
						this.owningTool.VerifyCanBeModified();

						this.resizeMode =  value;

						this.owningTool.CallNotifyPropChange( PropertyIds.ResizeMode );
					}
				}
			}

			#endregion ResizeMode
			
			#region ToolWithControl
			
			internal ToolBase ToolWithControl
			{
				get
				{
					// If the control has been removed from its parent, the saved tool
					// is no longer considered the tool with the control.
					//
					if (this.toolWithControl == null)
						return null;

					try
					{
						// A control that has lost its parent no longer belongs to any tool; the
						// stored tool is kept but not reported.
						if (this.Control != null && this.Control.Parent == null)
							return null;
					}
					catch
					{
						// Exceptions are ignored here and the toolWithControl is left as is.
						//
					}

					return this.toolWithControl;
				}
				set
				{
					if ( value != this.toolWithControl )
					{
						this.toolWithControl = value;
					}
				}
			}
			
			#endregion // ToolWithControl

			#region SyncControlWithName

			public bool SyncControlWithName( bool allowUpdateControlName )
			{
				// With no stored name, either adopt the current control's name or drop the
				// control, depending on the caller; both count as in sync.
				if ( null == this.controlName )
				{
					if ( allowUpdateControlName )
					{
						if ( null != this.Control )
							this.controlName = ToolbarsManagerUtilities.GetName( this.Control );
					}
					else
						this.Control = null;

					return true;
				}
				else
				{
					// Already in sync when the held control still carries the stored name, so no
					// lookup is made.
					if ( null != this.control && this.controlName == ToolbarsManagerUtilities.GetName( this.control ) )
						return true;

					UltraToolbarsManager mgr = this.owningTool.ToolbarsManager;
					// Lookup needs an initialized manager; otherwise, or when no control has that
					// name, the control is cleared and false is returned.
					if ( null != mgr && mgr.Initialized )
					{
						Control newControl = mgr.GetControlFromName( this.controlName );
						if ( null != newControl )
						{
							this.Control = newControl;
							return true;
						}
					}
		
					this.Control = null;
					return false;
				}
			}

			#endregion // SyncControlWithName
        }
        #endregion // TaskPaneToolExtraSharedProps

		#region TaskPaneToolConverter

		/// <summary>
		/// TypeConverter for the <see cref="TaskPaneTool"/> class.
		/// </summary>
		public class TaskPaneToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Returns whether the given value object can be converted to the specified type.
			/// </summary>
			/// <param name="context">Describes the context information of a type.</param>
			/// <param name="destinationType">This is a Type object that indicates the type into which to convert.</param>
			/// <returns></returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Converts the value object to the specified type.
			/// </summary>
			/// <param name="context">Describes the context information of a type.</param>
			/// <param name="culture">The System.Globalization.CultureInfo to use as the current culture.</param>
			/// <param name="value">The System.Object to convert.</param>
			/// <param name="destinationType">The Type to convert the value parameter to.</param>
			/// <returns></returns>
			/// <exception cref="System.ArgumentNullException">destinationType is null.</exception>
			public override object ConvertTo(
				ITypeDescriptorContext context, 
				CultureInfo culture, 
				object value, 
				Type destinationType)
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					// Must match the public TaskPaneTool(string key) constructor; renaming or
					// removing it breaks designer serialization.
					ConstructorInfo ctor = typeof( TaskPaneTool ).GetConstructor( new Type[] { typeof( string ) } );
					TaskPaneTool tool = (TaskPaneTool)value;

					// Designer code recreates the tool through the public constructor taking only
					// the key; other properties are written separately.
					return new InstanceDescriptor( ctor, new object[] { tool.Key }, false );
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		#endregion //TaskPaneToolConverter
	}
}
