namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives

	using System;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Windows.Forms;
	using System.Diagnostics;
	using System.Runtime.Serialization;
	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;
	
	#endregion // Using directives

	/// <summary>
	/// Abstract class used to house a Control within a ToolBase based instance.
	/// </summary>
	public abstract class PopupControlContainerToolBase : TearawayToolBase
	{
		private AppearanceHolder		serializedPopupAppearanceHolder;

		#region Constructor

		/// <summary>
		/// Constructor. Initializes a new instance of the <see cref="PopupControlContainerToolBase"/> class.
		/// </summary>
		/// <param name="key">The 'key' used to identify and reference a Tool on a Toolbar.</param>
		protected PopupControlContainerToolBase(string key) : base( key ) {}
		
		#endregion // Constructor

		#region Deserialization Constructor

		/// <summary>
		/// Copy constructor. Deserializes the <see cref="PopupControlContainerToolBase"/> class from the specified context.
		/// </summary>
		/// <param name="info">SerializationInfo </param>
		/// <param name="context">StreamingContext</param>
		protected PopupControlContainerToolBase( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : base( info, context )
		{
			foreach( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "PopupAppearance":
						this.serializedPopupAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.serializedPopupAppearanceHolder );
						break;
				}
			}
		}
		
		#endregion // Deserialization Constructor

		#region Some Overridden Methods and Properties

		/// <summary>
		/// Examines the tool instance's explicit properties, location and contents to 
		/// determine an approximation of the size.
		/// </summary>
		/// <returns>Returns a <see cref="Size"/> that approximates the size that would be set.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance() 
		{
            if ( this.ShowAsDropDownControl )
            {
				UltraToolbarBase owningToolbar = this.OwningToolbarInternal;
				Debug.Assert( owningToolbar != null );

				// the ControlContainerUIElement's PerformLayoutElement() is
				// responsible for setting the size of the ControlContainerUIElement
				// In this case it sets it to the size of the control
				if( owningToolbar.TearawayToolOwnerInternal != null )
				{
					if ( this.Control != null )
					{
						// The logical size matches the control's size on any toolbar orientation.
						return this.Control.Size;
					}
				
					// With no control assigned the tool still takes DefaultSize so the toolbar
					// keeps room for it.
					return this.DefaultSize;
				}
			}

			return base.CalculateLogicalSizeOfToolInstance();
		}

		/// <summary>
		/// Creates the menu agent used to display the popup control.
		/// </summary>
		[StrongNameIdentityPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, PublicKey = "002400000480000094000000060200000024000052534131000400000100010001AFA6285B0AF5CDD03AA2B6FDAF33FC4759CF9CD9BCF8B778AE60B9FCF71FC8126B78DBF930519614013B7999297907DD9C00BCC487A14F4C6733FE9ADB96C053F005D7148F1666FCB882A0F9BA4307C85694B3322889DAB357AD5CEFD72CCC45E1B6973BDD2F15B2A300077B8D9DE30739200887C5407C8A68C90345CBC4F1")]
		internal override MenuAgentBase CreateMenuAgent()
		{
			// The agent is built for ToolBeingDisplayed, the instance currently on screen, rather
			// than for this instance.
			return new PopupControlContainerAgent( this.ToolBeingDisplayed );
		}

		/// <summary>
		/// Used internally to determine the default dropdown arrow style.
		/// </summary>
		protected override DropDownArrowStyle DefaultDropDownArrowStyle
		{
			get 
			{
				// Use the standard dropdown style on the backstage since the
				// lines would otherwise look odd.
				//
				return base.IsOnBackStage ? 
					DropDownArrowStyle.Standard :
					DropDownArrowStyle.Segmented;
			}
		}

		/// <summary>
		/// Sets the SerializationInfo with information about the ToolBase
		/// </summary>
		/// <param name="info">SerializationInfo </param>
		/// <param name="context">StreamingContext</param>
		[ SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
			base.GetObjectData( info, context );
			
			if ( this.ShouldSerializePopupAppearance() )
				Utils.SerializeProperty( info, "PopupAppearance", this.ExtraSharedProps.popupAppearanceHolder );
		}

		internal override void SyncControlAfterLoad()
		{
			// A tool not yet linked to a contained control after loading is registered with the
			// manager before the base sync runs.
			if ( this.ToolWithContainedControl == null )
				this.ToolbarsManager.InternalSetToolWithControlHelper( null, this, null );

			base.SyncControlAfterLoad();
		}
		#endregion // Some Overridden Methods and Properties

		#region GetToolbarUIElement

		/// <summary>
		/// Protected method used to get the <see cref="ToolbarUIElement"/> for the tool.
		/// </summary>
		/// <param name="tool">The tool for which a <see cref="ToolbarUIElement"/> is being requested</param>
		/// <param name="parentElement">The parent element where the element is being created.</param>
		/// <param name="previousElement">The previous <see cref="ToolbarUIElement"/> that can be re-used (avoiding the need to recreate)</param>
		/// <param name="drawAsActive">true if the tool is being drawn as if it has focus</param>
		/// <param name="drawAsPressed">True if the tool is being drawn in a pressed state</param>
		/// <returns>A <see cref="ToolbarUIElement"/> or null if not defined.</returns>
		protected internal override UIElement GetToolbarUIElement(ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{
			if ( this.ShowAsDropDownControl )
			{
				ControlContainerUIElement controlContainerElement = null;

				// Only an element of exactly ControlContainerUIElement is reused; a subclass or
				// other element type is replaced by a new one.
				if( previousElement != null &&
					previousElement.GetType() == typeof( ControlContainerUIElement ) )
				{
					controlContainerElement = previousElement as ControlContainerUIElement;
				}

				if ( controlContainerElement == null ) 
				{
					controlContainerElement = new ControlContainerUIElement( parentElement, tool, this.Control );
				}
				else
				{
					controlContainerElement.InitializeElement( tool, this.Control );
				}


				return controlContainerElement;
			}
			else
			{
				return base.GetToolbarUIElement(tool, parentElement, previousElement, drawAsActive, drawAsPressed);	
			}
		}

		/// <summary>
		/// Returns Type of UIElement for this tool
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			if ( this.ShowAsDropDownControl )
			{
				return typeof( ControlContainerUIElement );
			}
			else
			{
				return base.GetToolbarUIElementType();
			}

		}
		#endregion // GetToolbarUIElement

		#region Initialize

		/// <summary>
		/// Allows tools to initialize the parent tools collection after 
		/// they have been added or removed.  For example, the ComboBoundTool
		/// initializes the ValueList based on the Filter property.
		/// </summary>
		/// <param name="parentCollection">The <see cref="ToolsCollectionBase"/> in which the tool exists</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			// call the base first
			//
			base.Initialize (parentCollection);

			// An appearance read by the deserialization constructor is only parked until here,
			// when the shared props can be reached; it is handed over once and the field cleared
			// so a later Initialize does not hook the change handler a second time.
			if ( this.serializedPopupAppearanceHolder != null )
			{
				this.ExtraSharedProps.popupAppearanceHolder = this.serializedPopupAppearanceHolder;
				this.ExtraSharedProps.popupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.serializedPopupAppearanceHolder = null;
				
			}

			UltraToolbarsManager manager = this.ToolbarsManager;

			// The holder is pointed at the manager's appearances collection only when both exist;
			// a tool not yet under a manager keeps an unattached holder until a later Initialize
			// or PopupAppearance access.
			if( null != manager && null != this.ExtraSharedProps.popupAppearanceHolder )
				this.ExtraSharedProps.popupAppearanceHolder.Collection = manager.Appearances;
		}


		#endregion // Initialize

		#region IsControlContainer
	
		/// <summary>
		/// Determines if the tool is a type of Control Container
		/// </summary>
		public override bool IsControlContainer
		{
			get { return true; }
		}
		
		#endregion // IsControlContainer

		#region OnPopupToolbarCreated

		/// <summary>
		/// Called when the popup toolbar has been created.
		/// </summary>
		protected override void OnPopupToolbarCreated()
		{
			// The popup toolbar that hosts the control must not be dragged into a dock area, so
			// every dock side is turned off.
			this.PopupToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockLeft = DefaultableBoolean.False;
			this.PopupToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
		}

		/// <summary>
		/// Called when a sub-object of the tool has changed.
		/// </summary>
		/// <param name="propChange">Information about the changed property.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A change from the popup appearance's root is reported as a PopupAppearance change;
			// any other sub-object change goes to the base handler.
			if ( this.HasPopupAppearance && 
				propChange.Source == this.ExtraSharedProps.popupAppearanceHolder.RootAppearance )
				this.NotifyPropChange( PropertyIds.PopupAppearance, propChange );
			else
				base.OnSubObjectPropChanged (propChange);
		}

		#endregion // OnPopupToolbarCreated

		#region OnTearawayToolbarCreated

		/// <summary>
		/// Called when the tearaway toolbar has been created.
		/// </summary>
		protected override void OnTearawayToolbarCreated()
		{
			// The torn-away toolbar is kept floating in the same way by turning off every dock
			// side.
			this.TearawayToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockLeft = DefaultableBoolean.False;
			this.TearawayToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
		}

		#endregion // OnTearawayToolbarCreated

		#region Appearances

		/// <summary>
		/// Returns or sets the appearance object used to paint the sub-items. 
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_PopupControlContainerToolBase_P_PopupAppearance")]
		[LocalizedCategoryAttribute2("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase PopupAppearance
		{
			get
			{
				return this.ExtraSharedProps.PopupAppearance;
			}
			set
			{
				this.ExtraSharedProps.PopupAppearance = value;
			}
		}

		/// <summary>
		/// Returns true if a PopupAppearance has been created.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasPopupAppearance
		{
			get
			{
				return this.ExtraSharedProps.HasPopupAppearance;
			}
		}

		/// <summary>
		/// Returns true if the PopupAppearance property should be serialized.
		/// </summary>
		/// <returns>True if the PopupAppearance property should be serialized, false otherwise.</returns>
		protected bool ShouldSerializePopupAppearance()
		{
			// Only the root tool writes the popup appearance, since every instance shares it and
			// each would otherwise write the same data again.
			if (!this.IsRootTool)
				return false;

			return this.ExtraSharedProps.ShouldSerializePopupAppearance(); 
		}

		/// <summary>
		/// Resets the PopupAppearance property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPopupAppearance()
		{
			this.ExtraSharedProps.ResetPopupAppearance();
			
		}

		#endregion // Appearances

		#region ShowAsDropDownControl

		// Use a popup instance to house the control but only for these cases.
		//
		private bool ShowAsDropDownControl
		{
			get
			{
				// The control is hosted directly only on a toolbar owned by a tearaway tool, and
				// never inside a PopupMenuTool. Every other owner, and a tool not owned by a
				// toolbar, falls back to the base drop-down display.
				if ( this.OwnerIsToolbarInternal )
				{
					ToolBase owningTool = this.OwningToolbarInternal.TearawayToolOwnerInternal;

					if ( owningTool != null )
					{
						if ( owningTool is PopupMenuTool )
							return false;
						if ( this.OwningToolbarInternal.ToolbarType == ToolbarType.Tearaway ||
							owningTool.OwnerIsToolbarsManager ||
							owningTool is MdiMergePlaceholderTool )
							return true;

						// The tool shown inside its own popup toolbar is an instance of the same
						// logical tool as the owner, so it hosts the control.
						if ( this.IsSameLogicalTool( owningTool ) )
							return true;
					}
				}

				return false;
			}
		}
		#endregion //ShowAsDropDownControl

		#region Reset
		/// <summary>
		/// Resets the properties of the Tool.
		/// </summary>	
		public override void Reset()
		{
			// The base reset does not touch the popup appearance, which lives in this class's
			// extra shared props, so it is cleared here as well.
			base.Reset ();
            this.ResetPopupAppearance();
		}
		#endregion // Reset

		#region ExtraSharedProps

		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected override int ExtraSharedPropsCount
		{
			// Reserves one extra shared-props slot on top of the base count; the ExtraSharedProps
			// getter relies on this slot being at index base.ExtraSharedPropsCount.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		private PopupControlContainerToolBaseSharedProps ExtraSharedProps
		{
			get
			{
				// The extra shared props live at index base.ExtraSharedPropsCount, the one slot
				// ExtraSharedPropsCount adds for this class; a derived class that adds its own
				// slot must use a higher index or it would overwrite this one.
				PopupControlContainerToolBaseSharedProps shared = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as PopupControlContainerToolBaseSharedProps;

				if ( shared == null )
				{
					
					// Instances of one logical tool share props with the root tool, so the holder
					// is built around the root tool and notifications go through it rather than
					// through whichever instance first asked.
					if (this.SharedProps.RootTool != null)
						shared = new PopupControlContainerToolBaseSharedProps( this.SharedProps.RootTool as PopupControlContainerToolBase );
					else
						shared = new PopupControlContainerToolBaseSharedProps( this );

					this.SetExtraSharedProps( shared, base.ExtraSharedPropsCount );
				}

				return shared;
			}
		}

		private class PopupControlContainerToolBaseSharedProps : SubObjectBase
		{
			private PopupControlContainerToolBase owningTool;

			internal AppearanceHolder	popupAppearanceHolder;

			internal PopupControlContainerToolBaseSharedProps( PopupControlContainerToolBase owningTool )
			{
				this.owningTool = owningTool;
			}

			internal AppearanceBase PopupAppearance
			{
				get
				{
					// The getter creates the holder on demand, so reading PopupAppearance alone is
					// enough for a holder to exist; HasPopupAppearance still reports false until
					// the holder has an appearance.
					if( null == this.popupAppearanceHolder )
					{
						this.popupAppearanceHolder = new AppearanceHolder();
						this.popupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.popupAppearanceHolder, this.owningTool.ToolbarsManager );

					return this.popupAppearanceHolder.Appearance;
				}
				set
				{
					// The holder is created and the change notification raised when there was no
					// appearance before or a different one is given; assigning the current
					// appearance again raises nothing.
					if ( null == this.popupAppearanceHolder ||
						false == this.popupAppearanceHolder.HasAppearance ||
						value != this.popupAppearanceHolder.Appearance )
					{
						if( null == this.popupAppearanceHolder )
						{
							this.popupAppearanceHolder = new AppearanceHolder();
							this.popupAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						ToolbarsManagerUtilities.SetAppearanceHolderCollection( this.popupAppearanceHolder, this.owningTool.ToolbarsManager );

						this.popupAppearanceHolder.Appearance = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.PopupAppearance );
					}
				}
			}

			internal bool HasPopupAppearance
			{
				get { return null != this.popupAppearanceHolder && this.popupAppearanceHolder.HasAppearance; }
			}

			internal bool ShouldSerializePopupAppearance()
			{
				return this.HasPopupAppearance && this.popupAppearanceHolder.ShouldSerialize(); 
			}

			internal void ResetPopupAppearance()
			{
				// Reset raises a change only when an appearance exists, so resetting an untouched
				// tool never creates a holder or raises a notification.
				if ( this.HasPopupAppearance )
				{
					this.popupAppearanceHolder.Reset();
					this.owningTool.CallNotifyPropChange( PropertyIds.PopupAppearance );
				}
			}
		}
		#endregion ExtraSharedProps
	}

}
