using System;
using System.Drawing;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.ComponentModel;
using System.Collections;
using Infragistics.Win.UltraWinListView;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinListView
{
    #region UltraListViewColumnBase class

    /// <summary>
    /// Column class associated with the list view's main column.
    /// </summary>
	[Serializable()]
    public abstract class UltraListViewColumnBase : KeyedSubObjectBase, Infragistics.Shared.ISelectableItem, Infragistics.Win.IValueListsCollectionProvider
	{
		#region Constants

		internal const Sorting defaultSorting = Sorting.None;
		internal const int     defaultVisiblePosition = -1;
		private const int     defaultWidth = -1;
        private static readonly Type defaultDataType = typeof( object );

		#endregion Constants

        #region Member Variables

        private DefaultableBoolean  allowMoving;
        private DefaultableBoolean  allowSizing;
        private DefaultableBoolean  allowSorting;
        private System.Type         dataType	= typeof( object );
        private EmbeddableEditorBase editor;
        private System.Windows.Forms.Control editorControl;
        private string              editorControlName;
        private string              format		= string.Empty;
  		private IFormatProvider			formatProvider;
		private AppearanceHolder			headerAppearanceHolder;
  		private string              nullText	= string.Empty;
        private DefaultableBoolean  showSortIndicators;
        private System.Collections.IComparer sortComparer;
        private Sorting             sorting;
  		private string              text	= string.Empty;
        private IValueList          valueList;
        private int                 visiblePositionInDetailsView	= -1;
        private int                 width			= -1;

        private ColumnSettingsResolved settingsResolved;

        private ColumnAutoSizeMode autoSizeMode;

        private Component editorComponent;
        private string editorComponentName;

        private System.Windows.Forms.AccessibleObject accessibilityObject;

        #endregion // Member Variables

        #region Control

        /// <summary>
        /// Returns the UltraListView control that owns the column.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public abstract UltraListView Control
        {
            get;
        }

        #endregion // Control

        #region Construction/Initialization

        /// <summary>
        /// Initializes a new instance of the UltraListViewColumnBase class.
        /// </summary>
        public UltraListViewColumnBase()
		{
        }

        internal UltraListViewColumnBase( string key )
            : base( key )
        {
        }

        #endregion // Construction/Initialzation

        #region Properties

			#region Public properties
		
        /// <summary>
        /// Gets or sets a value indicating whether a column header can be dragged to another position.
        /// </summary>
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_AllowMoving" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public DefaultableBoolean AllowMoving
        {
            get
            {
                return this.allowMoving;
            }

            set
            {
                if ( value != this.allowMoving )
                {
                    this.allowMoving = value;
                    this.NotifyPropChange( PropertyIds.AllowMoving );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowMoving()
        {
            return this.allowMoving != DefaultableBoolean.Default;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowMoving()
        {
            this.AllowMoving = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets or sets a value that controls if a column header can be resized by a UI action.
        /// </summary>
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_AllowSizing" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public DefaultableBoolean AllowSizing
        {
            get
            {
                return this.allowSizing;
            }

            set
            {
                if ( value != this.allowSizing )
                {
                    this.allowSizing = value;
                    this.NotifyPropChange( PropertyIds.AllowSizing );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowSizing()
        {
            return this.allowSizing != DefaultableBoolean.Default;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowSizing()
        {
            this.AllowSizing = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ultra list view control allows sorting in its 
        /// value lists.
        /// </summary>
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_AllowSorting" )]
        public DefaultableBoolean AllowSorting
        {
            get
            {
                return this.allowSorting;
            }

            set
            {
                if ( value != this.allowSorting )
                {
                    this.allowSorting = value;
                    this.NotifyPropChange( PropertyIds.AllowSorting );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeAllowSorting()
        {
            return this.allowSorting != DefaultableBoolean.Default;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetAllowSorting()
        {
            this.AllowSorting = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets or sets the type of value the column displays for subitems.
        /// </summary>
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_DataType" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [Editor( typeof( Infragistics.Win.Design.DataTypeUITypeEditor ), 
            typeof( System.Drawing.Design.UITypeEditor ) )]
        public Type DataType
        {
            get
            {
                return this.dataType;
            }
            // Null is rejected only when it differs from the current type. The editor is checked
            // only if one is set on the column, either Editor or EditorComponent, and its resolved
            // editor is tested against the new type before the field is written. A failing check
            // leaves the type unchanged.
            set
            {
                if ( value != this.dataType )
                {
                    if ( value == null )
                    {
                        throw new ArgumentNullException( "value" );
                    }

                    EmbeddableEditorBase editor = ( this.Editor != null || this.EditorComponent != null ) 
                        ? this.SettingsResolved.Editor : null;

                    this.VerifyEditorAndDataType( editor, value, PropertyIds.DataType );

                    this.dataType = value;
                    this.NotifyPropChange( PropertyIds.DataType );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeDataType()
        {
            return this.dataType != defaultDataType;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetDataType()
        {
            this.DataType = defaultDataType;
        }

        /// <summary>
        /// Gets or sets a value indicating the embeddable editor for this UltraListView list item.
        /// The control must implement an IProvidesEmbeddableEditor interface.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [LocalizedDescriptionAttribute3( "LD_P_UltraListViewColumnBase_Editor" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public EmbeddableEditorBase Editor
        {
            get
            {
                return this.editor;
            }

            set
            {
                if ( value != this.editor )
                {
                    // The new editor is checked against the current data type before it is stored,
                    // so a failing editor never becomes current.
                    this.VerifyEditorAndDataType( value, this.DataType, PropertyIds.Editor );

                    this.editor = value;
                    this.NotifyPropChange( PropertyIds.Editor );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeEditor()
        {
            return this.editor != null;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetEditor()
        {
            this.Editor = null;
        }

		/// <summary>
		/// Obsolete, use EditorComponent instead.
		/// </summary>
        [Browsable( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_EditorControl" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Obsolete("This property has been deprecated; use the EditorComponent property instead.", false)]
        [TypeConverter( typeof( EmbeddableEditorBase.EmbeddableEditorControlConverter ) )]
        public System.Windows.Forms.Control EditorControl
        {
            get
            {
                // Forwards to EditorComponent. Reading it yields null when the component is not a
                // Control.
                return this.EditorComponent as System.Windows.Forms.Control;
            }

            set
            {
                this.EditorComponent = value;
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeEditorControl()
        {
            // This tests the editorControl field, which the EditorControl setter does not write,
            // since it stores EditorComponent.
            return this.editorControl != null;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetEditorControl()
        {
            this.EditorControl = null;
        }

        /// <summary>
        /// Gets or sets the formatting string associated with a column. 
        /// </summary>
        /// <remarks>
        /// <p class="body">This property determines the format applied to the column's items. 
        /// To explicitly display NumericFormat items with two decimal places type in \{0:f2\} 
        /// (\{0:n2\} will insert commas and \{0:c2\} will format the data into a monetary 
        /// value using the local currency symbol).</p>
        /// <p class="body">See discussion of formatting options in Microsoft Visual Studio .NET 
        /// documentation for Format and FormatProvider properties, and for the FormatString property
        /// of UltraList-ViewColumn member of the UltraWinListView data structure.</p>
        /// <p class="body">You can use this property for changing the default format of subitems.</p>
        /// </remarks>
        [Localizable( true )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_Format" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public string Format
        {
            // A null field is replaced with an empty string on read, so callers never see null.
            get
            {
                if ( this.format == null )
                    this.format = string.Empty;

                return this.format;
            }

            set
            {
                if ( value != this.format )
                {
                    this.format = value;
                    this.NotifyPropChange( PropertyIds.Format );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeFormat()
        {
            return this.format != null && this.format.Length > 0;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetFormat()
        {
            // Setting null stores null, and the getter turns it back into an empty string.
            this.Format = null;
        }

        /// <summary>
        /// Returns or sets the format provider.
        /// </summary>
        /// <remarks>
        /// See discussion for Format property above.
        /// </remarks>
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_FormatProvider" )]
        [TypeConverter( typeof( FormatProviderTypeConverter ) )]
        [Editor( typeof( FormatProviderEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        public IFormatProvider FormatProvider
        {
            get
            {
                return this.formatProvider;
            }

            set
            {
                if ( value != this.formatProvider )
                {
                    this.formatProvider = value;
                    this.NotifyPropChange( PropertyIds.FormatProvider );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeFormatProvider()
        {
            return this.formatProvider != null;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetFormatProvider()
        {
            this.FormatProvider = null;
        }

        /// <summary>
        /// Returns or sets the appearance for the header attached to this column.
        /// </summary>
        [Infragistics.Shared.LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_HeaderAppearance" )]
        [Infragistics.Shared.LocalizedCategoryAttribute3( "LC_Appearance" )]
        public AppearanceBase HeaderAppearance
        {
          get
          {
            // The holder is created on first access and hooked so appearance changes reach this
            // column. The appearances collection is attached once the column has a control.
            if ( this.headerAppearanceHolder == null )
            {
                this.headerAppearanceHolder = new AppearanceHolder();
                this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // If we don't have a appearance collection for the holder, give it one.
            if (null == this.headerAppearanceHolder.Collection && null != this.Control)
                this.headerAppearanceHolder.Collection = this.Control.Appearances;

            return this.headerAppearanceHolder.Appearance;
          }

          set
          {
                if (null == this.headerAppearanceHolder)
                {
                    this.headerAppearanceHolder = new AppearanceHolder();
                    this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // If we don't have a appearance collection for the holder, give it one.
                if (null == this.headerAppearanceHolder.Collection && null != this.Control)
                    this.headerAppearanceHolder.Collection = this.Control.Appearances;

                if (value != this.headerAppearanceHolder.Appearance)
                {
                    this.headerAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.HeaderAppearance);
                }
          }
        }

        /// <summary>
        /// Returns true if the object has the appearance property set.
        /// </summary>
        [ Browsable( false ),
        DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasHeaderAppearance
        {
            get
            {
                if ( this.headerAppearanceHolder != null )
                    return this.headerAppearanceHolder.HasAppearance;

                return false;
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeHeaderAppearance()
        {
            // Reads the holder field directly, which is safe only because HasHeaderAppearance is
            // true only when the holder exists.
            return this.HasHeaderAppearance && this.headerAppearanceHolder.ShouldSerialize();
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetHeaderAppearance()
        {
            // Resets and notifies only when an appearance exists, so calling it repeatedly raises
            // no extra notifications.
            if ( this.HasHeaderAppearance )
            {
                this.headerAppearanceHolder.Reset();
                this.NotifyPropChange( PropertyIds.HeaderAppearance );
            }
        }

        /// <summary>
        /// Returns the header element from the control.
        /// </summary>
		public UltraListViewColumnHeaderUIElement HeaderUIElement
		{
			get
			{
				UltraListView ctrl = this.Control;

				if ( null == ctrl )
					return null;

				UIElement uiElement = ctrl.UIElement;

				if ( null == uiElement )
					return null;

                // Finds the header element whose context is this column. It is null before the
                // control has built its elements.
                return uiElement.GetDescendant(typeof(UltraListViewColumnHeaderUIElement), this) as UltraListViewColumnHeaderUIElement;
			}
		}

		/// <summary>
        /// Gets or sets the row the user sees when the value for the subrow is null. 
        /// </summary>
        /// <remarks>
        /// <p class="body">This property lets you replace all null values in 
        /// a column with a string and, simultaneously, synchronize the display 
        /// format with the string.</p>
        /// </remarks>
        [Localizable( true )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_NullText" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public string NullText
        {
            get
            {
                if ( this.nullText == null )
                    this.nullText = string.Empty;

                return this.nullText;
            }

            set
            {
                if ( value != this.nullText )
                {
                    this.nullText = value;
                    this.NotifyPropChange( PropertyIds.NullText );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeNullText()
        {
            return this.nullText != null && this.nullText.Length > 0;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetNullText()
        {
            this.NullText = string.Empty;
        }

        /// <summary>
        /// Specifies whether the column header can display sort indicators on the column 
        /// header in UltraListView.
        /// </summary>
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_ShowSortIndicators" )]
        public DefaultableBoolean ShowSortIndicators
        {
            get
            {
                return this.showSortIndicators;
            }

            set
            {
                if ( value != this.showSortIndicators )
                {
                    this.showSortIndicators = value;
                    this.NotifyPropChange( PropertyIds.ShowSortIndicators );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeShowSortIndicators()
        {
            return this.showSortIndicators != DefaultableBoolean.Default;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetShowSortIndicators()
        {
            this.ShowSortIndicators = DefaultableBoolean.Default;
        }

        /// <summary>
        /// Gets or sets a class implementing the IComparer interface.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public System.Collections.IComparer SortComparer
        {
            get
            {
                return this.sortComparer;
            }
            set
            {
                if ( this.sortComparer != value )
                {
                    this.sortComparer = value;
                    this.NotifyPropChange( PropertyIds.SortComparer, null );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeSortComparer()
        {
            return this.sortComparer != null;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetSortComparer()
        {
            this.SortComparer = null;
        }

        /// <summary>
        /// Gets or sets the sorting applied to the column. 
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to specify how you want the list items sorted 
        /// for each column.</p>
        /// </remarks>
        [ LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_Sorting" ) ]
		[LocalizedCategoryAttribute3( "LC_Behavior" )]
		public Sorting Sorting 
		{
			get
			{
				return this.sorting;
			}

			set
			{
				if ( value != this.sorting )
				{
					this.SortHelper( value );
				}
			}
		}


        [EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSorting() 
		{
			return defaultSorting != this.sorting;
		}

        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSorting() 
		{
			this.Sorting = defaultSorting;
		}

        /// <summary>
        /// Gets or sets the text displayed in the column header. 
        /// </summary>
        [Localizable( true )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_Text" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public string Text
        {
            get
            {
				if ( this.text == null )
					this.text = string.Empty;

                return this.text;
            }
            set
            {
                if ( value != this.text )
                {
                    this.text = value;
                    this.NotifyPropChange( PropertyIds.Text );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeText()
        {
            return this.text != null && this.text.Length > 0;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetText()
        {
			this.Text = string.Empty;
        }

        /// <summary>
        /// Gets the Text of the column after applying defaults 
        /// and subobject resolution.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public string TextResolved
        {
            get
            {
                return this.SettingsResolved.Text;
            }
        }

        /// <summary>
        /// Gets or sets the IValueList associated with the column.
        /// </summary>
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_ValueList" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [TypeConverter( typeof( IValueListTypeConverter ) )]
		[Editor( typeof( ValueListEditor ), typeof( System.Drawing.Design.UITypeEditor ) )]
        public IValueList ValueList
        {
            get
            {
                return this.valueList;
            }

            set
            {
                // Handlers move from the old list to the new one, so changes in a replaced list no
                // longer reach this column. Only ValueList instances are hooked.
                if ( value != this.valueList )
                {
                    // stop listening for notifications about prop changes on the 
                    // old value list
                    //
                    this.HookValueListEvents( this.valueList, false );

                    // set the member variable.
                    //
                    this.valueList = value;

                    // start listening for notifications about prop changes
                    // on the value list
                    //
                    this.HookValueListEvents( this.valueList, true );

                    // let the column know its property changed.
                    //
                    this.NotifyPropChange( PropertyIds.ValueList );
                }
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeValueList()
        {
            return this.valueList != null;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetValueList()
        {
            this.ValueList = null;
        }

		/// <summary>
		/// Called once the control is known. It gives the list the control's appearances and hooks
		/// its events. The events are hooked again even if the ValueList setter already hooked
		/// them.
		/// </summary>
		internal void InitializeValueList()
		{
			if ( this.valueList == null || null == this.Control )
				return;

			ValueList valueList = this.valueList as ValueList;
			if ( valueList != null )
			{
				valueList.InitAppearances( this.Control.Appearances );
				this.HookValueListEvents( valueList, true );
			}
		}

        // start/stop listening for prop changes for the value list
        //
        private void HookValueListEvents( IValueList valueList, bool hook )
        {
            ValueList list = valueList as ValueList;
            if ( list != null )
            {
                if ( hook )
                    list.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.OnValueListChanged );
                else
                    list.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.OnValueListChanged );
            }
        }

        /// <summary>
        /// Called when the value list changes.
        /// </summary>
        /// <param name="pci">Property change info.</param>
        private void OnValueListChanged( PropChangeInfo pci )
        {
            // Wraps the list's change in a ValueList change sourced from this column, so listeners
            // see the column as the origin.
            PropChangeInfo newPCI = new PropChangeInfo( this, PropertyIds.ValueList, pci );
            this.OnSubObjectPropChanged( newPCI );
        }

        /// <summary>
        /// Determines the position in detail view that the column initially appears.
        /// By default, this property is negative one (-1), meaning that the column 
        /// appears in the position automatically. A value of 0 or more indicates that the 
        /// column appears in the detail view position that the property specifies. 
        /// </summary>
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_VisiblePositionInDetailsView" )]
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        public int VisiblePositionInDetailsView
        {
            get
            {
                return this.visiblePositionInDetailsView;
            }
            set
            {
                this.SetVisiblePositionInDetailsView( value, true );
            }
        }

        internal void SetVisiblePositionInDetailsView( int value, bool notify )
        {
            if ( value != this.visiblePositionInDetailsView )
            {
                // Values below -1 are clamped to -1, the automatic position. The comparison uses
                // the raw value, so setting -5 when the position is already -1 stores -1 again
                // without a change.
                this.visiblePositionInDetailsView = Math.Max( -1, value );

                if ( notify )
                    this.NotifyPropChange( PropertyIds.VisiblePositionInDetailsView );
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeVisiblePositionInDetailsView()
        {
            return this.visiblePositionInDetailsView != defaultVisiblePosition;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetVisiblePositionInDetailsView()
        {
            this.VisiblePositionInDetailsView = defaultVisiblePosition;
        }

        /// <summary>
        /// Gets or sets the column header's width in pixels.
        /// </summary>
        /// <remarks>
        /// <p class="body">With this property, you can specify how wide you want the columns 
        /// display in the list view or column banner. This property applies to all 
        /// view styles except LargeIcon.</p>
        /// </remarks>
        [ LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_Width" ) ]
		[ LocalizedCategoryAttribute3( "LC_Behavior" ) ]
        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.SetWidth( value, ColumnResizingUIAction.None );
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        protected bool ShouldSerializeWidth()
        {
            return this.width != defaultWidth;
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public void ResetWidth()
        {
            this.Width = defaultWidth;
        }

        /// <summary>
        /// Stores the width, then raises ColumnResized with the given action before the property
        /// change. No range check is made, and -1 is the default.
        /// </summary>
        internal void SetWidth( int value, ColumnResizingUIAction action )
        {
            if ( value != this.width )
            {
                this.width = value;

                UltraListView control = this.Control;
				if ( null != control )
                {
                    ColumnResizedEventArgs e = new ColumnResizedEventArgs( this, action );
                    control.EventManager.FireEvent( UltraListViewEventIds.ColumnResized, e );
                }

                this.NotifyPropChange( PropertyIds.Width );
            }
        }

        /// <summary>
        /// Created lazily and kept for the life of the column.
        /// </summary>
        internal ColumnSettingsResolved SettingsResolved
        {
            get
            {
                if ( this.settingsResolved == null )
                    this.settingsResolved = new ColumnSettingsResolved( this );

                return this.settingsResolved;
            }
        }

        #endregion // Public properties
        #region Infragistics Internal

        /// <summary>
        /// Returns or sets whether and when the column will be automatically resized to fit its content. <see cref="ColumnAutoSizeMode"/>
        /// </summary>
        [LocalizedCategoryAttribute3( "LC_Behavior" )]
        [LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_AutoSizeMode" )]
        public ColumnAutoSizeMode AutoSizeMode
        {
            get
            {
                return this.autoSizeMode;
            }
            set
            {
                if ( this.autoSizeMode != value )
                {
                    // Rejects values outside the enum. A combined flag value that is not a named
                    // member is rejected as well.
                    if ( !Enum.IsDefined(typeof(ColumnAutoSizeMode), value) )
                        throw new ArgumentOutOfRangeException();

                    this.autoSizeMode = value;
                    this.NotifyPropChange( PropertyIds.AutoSizeMode );
                }

            }
        }

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeAutoSizeMode() 
		{
			return ColumnAutoSizeMode.Default != this.autoSizeMode;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAutoSizeMode() 
		{
			this.AutoSizeMode = ColumnAutoSizeMode.Default;
		}

        /// <summary>
        /// Resets all properties to their default values. 
        /// </summary>
        /// <remarks>
        /// <p class="body">This method will revert all properties to their initial (empty) settings.</p>
        /// </remarks>
        public virtual void Reset()
        {
            this.ResetAllowMoving();
            this.ResetAllowSizing();
            this.ResetAllowSorting();
            this.ResetDataType();
            this.ResetEditor();
            this.ResetEditorControl();
			this.ResetEditorComponent();
            this.ResetFormat();
            this.ResetFormatProvider();
            this.ResetHeaderAppearance();
            this.ResetKey();
            this.ResetNullText();
            this.ResetShowSortIndicators();
            this.ResetSortComparer();
            this.ResetSorting();
            this.ResetTag();
            this.ResetText();
            this.ResetValueList();
            this.ResetVisiblePositionInDetailsView();
            this.ResetWidth();

			this.ResetAutoSizeMode();
        }

        /// <summary>
        /// Returns true if the object has at least one property that differs from its default value.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is used by the designer serializer to determine if the object needs to 
        /// be serialized.</p>
        /// </remarks>
        public virtual bool ShouldSerialize()
        {
            return ShouldSerializeAllowMoving()
                || ShouldSerializeAllowSizing()
                || ShouldSerializeAllowSorting()
                || ShouldSerializeDataType()
                || ShouldSerializeEditor()
                || ShouldSerializeEditorControl()
				|| ShouldSerializeEditorComponent()
                || ShouldSerializeFormat()
                || ShouldSerializeFormatProvider()
                || ShouldSerializeHeaderAppearance()
                || ShouldSerializeKey()
                || ShouldSerializeNullText()
                || ShouldSerializeShowSortIndicators()
                || ShouldSerializeSortComparer()
                || ShouldSerializeSorting()
                || ShouldSerializeTag()
                || ShouldSerializeText()
                || ShouldSerializeValueList()
                || ShouldSerializeVisiblePositionInDetailsView()
                || ShouldSerializeWidth()
                || ShouldSerializeAutoSizeMode();
        }

		#endregion // Infragistics Internal
		#region Infragistics SubObject Overrides

		/// <summary>
		/// A virtual method to handle when one of its sub-objects has its property change.
		/// </summary>
		/// <param name="propChange">Identifies the property change that occurred.</param>
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
			// A change that comes from the root header appearance is reported as HeaderAppearance.
			// Other changes keep their own id when it is a PropertyIds value, and anything else is
			// only passed to the base.
			PropertyIds propId = PropertyIds.Unused;

      if (propChange.Source is AppearanceBase &&
        this.HasHeaderAppearance && 
        propChange.Source == this.headerAppearanceHolder.RootAppearance)
        propId = PropertyIds.HeaderAppearance;
	    else if (propChange.PropId is PropertyIds)
		  propId = (PropertyIds)propChange.PropId;

			if ( propId != PropertyIds.Unused )
				this.NotifyPropChange( propId, propChange );

			base.OnSubObjectPropChanged( propChange );
		}


        #endregion // Infragistics SubObject Overrides

		#endregion // Public properties
		
		#region Infragistics Internal

        #region Overrides

        /// <summary>
        /// Returns a string representation of the object.
        /// </summary>
        /// <returns>A string that represents the object.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder( );

			sb.Append("SubItemColumn: {");
			sb.AppendFormat("Key[{0}], Text[{1}]", this.Key, this.Text);
			sb.Append("}");

			return sb.ToString();
        }

        #endregion // Overrides

		/// <summary>
		/// Next value in the click cycle: None and Descending go to Ascending, and Ascending goes
		/// to Descending. Any other value is returned unchanged.
		/// </summary>
		private Sorting NextSortValue
		{
			get
			{
				Sorting sort = this.Sorting;

				switch ( sort )
				{
					case Sorting.None:
					case Sorting.Descending:
						sort = Sorting.Ascending;
						break;
					case Sorting.Ascending:
						sort = Sorting.Descending;
						break;
				}

				return sort;
			}
		}

		
		internal void SortHelper( )
		{
			this.SortHelper( this.NextSortValue );
		}
		
		/// <summary>
		/// Changes the sorting and raises the events. With a control, ColumnSorting may cancel the
		/// change or replace the new value, and sorting on every other column is cleared first. The
		/// ColumnSorted events still fire when the handler put back the current value, but the
		/// property change is sent only if the value really changed.
		/// </summary>
		internal void SortHelper( Sorting newValue )
		{
			if (this.sorting != newValue)
			{
				// change the sorting
				//
				UltraListView control = this.Control;
				if ( null != control )
				{
					ColumnSortingEventArgs e = new ColumnSortingEventArgs( this, newValue );
					control.EventManager.FireEvent( UltraListViewEventIds.ColumnSorting, e );

					if ( e.Cancel )
						return;

					newValue = e.NewValue;

					// Only one column keeps a sort at a time. Other columns get None by a direct
					// field write, so they send no notification.
					this.ClearAllSorting();
				}

				bool shouldNotify = ( newValue != this.sorting );
				
				this.sorting = newValue;

				// fire the column sorted event
				//
				if ( null != control )
					control.OnColumnSorted( this );

				// Also need the event on the control
				if ( null != control )
				{
					ColumnSortedEventArgs e = new ColumnSortedEventArgs( this );
					control.EventManager.FireEvent( UltraListViewEventIds.ColumnSorted, e );
				}

				if ( shouldNotify )
					this.NotifyPropChange( PropertyIds.Sorting );
			}
		}

		// Clear out ths sorting on all the other columns
		//
		private void ClearAllSorting( )
		{
			// return if the control is null
			//
			UltraListView control = this.Control;
			if ( null == control )
				return;

			// The main column is not among SubItemColumns, so it is cleared separately.
			if ( control.MainColumn != this )
                control.MainColumn.sorting = Sorting.None;

			for ( int i = 0; i < control.SubItemColumns.Count; i++ )
			{
				UltraListViewSubItemColumn col = control.SubItemColumns[i];

				if ( col != this )
					col.sorting = Sorting.None;
			}
		}

        /// <summary>
        /// Calculates the autosized width of the column.
        /// </summary>
        public void PerformAutoResize()
        {
            this.PerformAutoResize(ColumnAutoSizeMode.VisibleItems);
        }

		/// <summary>
		/// Calculates the autosized width of the column using the specified auto size mode.
		/// </summary>
		/// <param name="autoSizeMode">New auto size mode</param>
		public void PerformAutoResize(ColumnAutoSizeMode autoSizeMode)
		{
            this.PerformAutoResize(autoSizeMode, true);
        }

        /// <summary>
        /// Core auto-size routine. A mode of None returns before validation, so None is never
        /// rejected. Default resolves to VisibleItemsAndHeader. The flags combine: the item width
        /// is the widest measured item, widened for the image and check box, and the final width is
        /// the larger of the item width and the header width. For example, items measuring 80 with
        /// a 16-pixel image and a 60-pixel header give 96.
        /// </summary>
        internal void PerformAutoResize(ColumnAutoSizeMode autoSizeMode, bool calledViaPublicInterface )
		{
			if ( ColumnAutoSizeMode.None == autoSizeMode )
				return;

			// if the mode is not valid, throw an exception
			//
			if ( !Enum.IsDefined( typeof( ColumnAutoSizeMode ), autoSizeMode) )
				throw new ArgumentOutOfRangeException( );

			// if there is no control, return
			//
			UltraListView control = this.Control;
			if ( null == control )
				return;

			VisibleColumnsCollection visibleColumns = control.VisibleColumns;

			// while the control is updating, make sure the visible items and groups are rebuilt
			//
			if ( control.IsUpdating )
			{
				// Forces the visible item and group collections to rebuild while the control is
				// updating, so the count and indexes read below match the current items.
				control.VisibleItems.IsDirty = true;
				control.VisibleGroups.IsDirty = true;
				control.versionNumberManager.DirtyVersionNumber( ref control.versionNumberManager.GroupItemsCollectionVersion );
			}
	
			VisibleItemsCollection items = control.VisibleItems;
			ColumnSettingsResolved settings = this.SettingsResolved;

			// Resolve the autosize mode
			//
			if ( ColumnAutoSizeMode.Default == autoSizeMode )
				autoSizeMode = ColumnAutoSizeMode.VisibleItemsAndHeader;

			// The mode is a flag set, so each part is tested with a mask. VisibleItemsAndHeader
			// sets both the VisibleItems and Header bits.
			bool includeVisibleItems = ColumnAutoSizeMode.VisibleItems == ( autoSizeMode & ColumnAutoSizeMode.VisibleItems );
			bool includeAllItems     = ColumnAutoSizeMode.AllItems == ( autoSizeMode & ColumnAutoSizeMode.AllItems );
			bool includeHeader       = ColumnAutoSizeMode.Header == ( autoSizeMode & ColumnAutoSizeMode.Header );
			bool includeItems        = includeVisibleItems || includeAllItems;

            // determine the items to be processed
			int itemCount = includeItems ? items.Count : 0;
            int visibleIndex = 0;
            // last is an inclusive index. With no items to include it stays 0, and the item loop
            // below is skipped by the itemCount check.
            int last = includeItems ? itemCount - 1 : 0;

            int width = 0;
			int widestWidth = 0;

			bool isMainColumn = this is UltraListViewMainColumn;

			EmbeddableEditorBase editor = settings.Editor;
			// Only sub item columns have an editor owner, and the cast assumes every column that
			// is not a main column is an UltraListViewSubItemColumn. The main column is measured
			// by its text size instead of the editor.
			EmbeddableEditorOwnerBase editorOwner = isMainColumn 
                ? null 
                : ((UltraListViewSubItemColumn)this).EditorOwner;

            // When only the visible items are needed, measure the items that are
            // currently in view.
            //
            if ( includeVisibleItems && itemCount > 0 )
            {
                Size sizeView = control.Metrics.ItemViewableAreaSize;
                Point viewOrigin = control.ScrollManager.ScrollPosition;
                int viewTop = viewOrigin.Y;
                int itemHeight = control.ItemMetrics.ItemHeightList;

                // initialize the accumulated height to zero and calculate how
                // many items can be displayed in the control
                int visibleHeight = 0;
                // Number of rows that fit in the view, rounded up so a partial row counts. For
                // example, a height of 100 with rows of 18 gives 6.
                int visibleItemCount = (int)Math.Ceiling((double)sizeView.Height / itemHeight);
                int visibleOriginOffset;

                // get the first visible group or item. The offset will be set to the
                // distance that the item is off of the top of the viewable area
                object firstVisibleObject = control.Metrics.GetFirstVisibleGroupOrItem(viewTop, out visibleOriginOffset);
                UltraListViewGroup firstGroup = firstVisibleObject as UltraListViewGroup;

                if (firstGroup != null)
                {
                    GroupMetrics gm = control.GroupMetrics;
                    int groupHeaderHeight = gm.GetGroupHeaderHeight( firstGroup );

                    // the height available for items in the viewable area
                    int availableHeight = sizeView.Height;
                    
                    GroupVisibleItemsCollection firstGroupVisibleItems = firstGroup.VisibleItems;

                    // The offset from GetFirstVisibleGroupOrItem is used as a distance, so its
                    // sign is dropped.
                    visibleOriginOffset = Math.Abs( visibleOriginOffset );

                    // if the group header is scrolled out of view, start at the
                    // first item that is in view
                    //
                    if (visibleOriginOffset > groupHeaderHeight)
                    {
                        visibleOriginOffset -= groupHeaderHeight;

                        // Index of the first item in view inside the first group, capped at the
                        // last item. For example, an offset of 40 past the header with rows of 18
                        // gives index 2, leaving an offset of 4.
                        int firstVisibleItemIndex = (visibleOriginOffset >= itemHeight) ? Math.Min(visibleOriginOffset / itemHeight, firstGroupVisibleItems.Count - 1) : 0;

                        // reduce the offset by the pixels that were
                        // scrolled out of view
                        visibleOriginOffset -= (firstVisibleItemIndex * itemHeight);

                        // Pixels of the first item hidden above the top are added back, so the
                        // partly hidden item still counts as filling its full height.
                        availableHeight += visibleOriginOffset;

                        visibleIndex = firstGroup.VisibleItems[firstVisibleItemIndex].VisibleIndexInGroup;
                    }
                    else
                        availableHeight -= (groupHeaderHeight - visibleOriginOffset);

                    // find the index of the first group in the visible-groups-collection
                    VisibleGroupsCollection visibleGroups = control.VisibleGroups;

                    int firstGroupIndex = visibleGroups.IndexOf(firstGroup);

                    bool exitForLoop = false;

                    // now process all the visible groups until the viewable
                    // area is filled
                    for (int i = firstGroupIndex; i < visibleGroups.Count; i++)
                    {
                        firstGroup = visibleGroups[i];

                        // if this isn't the first group then add its header height
                        if (i > firstGroupIndex)
                        {
                            // Later groups are measured from their first item, and their header
                            // height counts toward the filled height.
                            visibleIndex = 0;

                            groupHeaderHeight = gm.GetGroupHeaderHeight(firstGroup);
                            visibleHeight += groupHeaderHeight;
                        }

                        firstGroupVisibleItems = firstGroup.VisibleItems;
                        for ( int j = visibleIndex; j < firstGroupVisibleItems.Count; j++ )
                        {
                            // flag telling if the item is the last one to check
                            bool lastItem = false;
                            UltraListViewItem firstVisibleItem = firstGroupVisibleItems[j];

                            Size sizeFirstVisibleItem = firstVisibleItem.TextSizeList;

                            // increase the height
                            visibleHeight += itemHeight;

                            // Once the running height passes the view, this item is the last one
                            // measured. Both loops stop after it.
                            if (visibleHeight > availableHeight)
                                lastItem = true;

                            // measure the item if it is at least partially in view
                            if (visibleHeight < availableHeight || visibleHeight - availableHeight < itemHeight)
                            {
                                if ( isMainColumn )
                                    widestWidth = Math.Max( widestWidth, firstVisibleItem.TextSizeList.Width );
                                else
                                {
                                    // Sub item columns are measured through the resolved editor. A
                                    // null resolved editor is not guarded here.
                                    Size size = editor.GetSize(
                                        editorOwner,
                                        firstVisibleItem,
                                        false,
                                        true,
                                        false );

                                    widestWidth = Math.Max( widestWidth, size.Width );
                                }
                            }
							
                            // if the height exceeds the height of the viewable area
                            // then break out of both for loops 
                            if (lastItem)
                            {
                                exitForLoop = true;
                                break;
                            }
                        }

                        if (exitForLoop)
                            break;
					}
                }
                else
                {
                    // if there wasn't a group then we are in nogroups mode.
                    // Figure out the first visible item index
                    visibleIndex = viewTop / itemHeight;
               
                    // use the modulo to determine if there is a partially visible
                    // item at the bottom
                    if ( viewTop % itemHeight != 0 )
                        visibleItemCount++;

                    // Limits the range to the rows in view, without passing the last item.
                    last = Math.Min( visibleIndex + visibleItemCount - 1, last );

                    // Mark the widestWidth as 0 so the widestWidth is forced to be calculated
                    //
                    widestWidth = 0;
                }
			}

			if ( includeItems && itemCount > 0 )
			{
				// process the items if they were not measured above
				//
				if ( 0 == widestWidth )
				{
					// last was already at most itemCount - 1 wherever it was set, so this Min
					// leaves it unchanged.
					last = Math.Min( last, itemCount );

					for ( int i = visibleIndex; i <= last; i++ )
					{
						UltraListViewItem item = items[i];

						if ( isMainColumn )
							widestWidth = Math.Max( widestWidth, item.TextSizeList.Width );
						else
						{
							Size size = editor.GetSize(
								editorOwner,
								item,
								false,
								true,
								false );

							widestWidth = Math.Max( widestWidth, size.Width );
						}
					}
				}

				width = widestWidth;

				// make room for the item images in the main column
				//
				Size imageSize = control.ItemSettingsResolved.ImageSize;
				if ( isMainColumn && !imageSize.IsEmpty )
					width += imageSize.Width;

				// make room for the check box in the first visible column
				//
				if ( visibleColumns[0] == this && control.ViewSettingsDetails.CheckBoxStyle != CheckBoxStyle.None )
				{
					IUltraControlElement controlElement = this.Control;
					ControlUIElementBase mainElement = null == controlElement ? null : controlElement.MainUIElement;
					Size checkBoxSize = UIElementDrawParams.GetGlyphSize( GlyphType.CheckBox, null, null, mainElement );

					width += checkBoxSize.Width + ItemMetrics.checkBoxPadding.Width * 2;
				}
			}

			int headerWidth = includeHeader ? settings.IdealHeaderWidth : 0;

            // A call through the public API reports action None in the ColumnResized event.
            // Internal calls report AutoFitWidth.
            this.SetWidth( Math.Max( width, headerWidth ), calledViaPublicInterface ? ColumnResizingUIAction.None : ColumnResizingUIAction.AutoFitWidth );

            // keep track of the last resized column
            //
            control.VisibleColumns.LastResizedColumn = this;

            // Dirty the element so we won't do a renderless pass.
            //
            control.UIElement.DirtyChildElements( true );
        }

		internal void VerifyEditorAndDataType()
		{
			this.VerifyEditorAndDataType( this.SettingsResolved.Editor, this.DataType, PropertyIds.Unused );
		}
		
		/// <summary>
		/// Skipped while the control is deserializing, because properties are restored in any order
		/// and the editor and type may not match yet. Unused means check the current pair, and the
		/// message names the editor type and data type in that case.
		/// </summary>
		private void VerifyEditorAndDataType( EmbeddableEditorBase editor, System.Type dataType, PropertyIds propId )
        {
			UltraListView control = this.Control;
            if ( null != control && control.IsDeserializing )
                return;

			// the editor control is verified like the editor
			//
			if ( propId == PropertyIds.EditorControl )
				propId = PropertyIds.Editor;

			switch ( propId )
			{
				case PropertyIds.Editor:
				case PropertyIds.DataType:
				case PropertyIds.Unused:
					if ( null != editor && !editor.CanRenderType( dataType ) )
					{
						string message;

						// The resource key is built from the property id, for example
						// UltraListViewColumnBase_Exception_EditorNotValid.
						if ( propId != PropertyIds.Unused )
							message = ResourceStrings.GetString( string.Format( "UltraListViewColumnBase_Exception_{0}NotValid", propId ) );
						else
							message = ResourceStrings.GetString( "UltraListViewColumnBase_Exception_EditorAndDataTypeCombination", editor.GetType().Name, dataType.ToString() );

						throw new Exception( message );
					}
					break;
			}
        }

        #endregion // Infragistics Internal

		#region ISelectableItem Members

        bool ISelectableItem.IsSelected
        {
            get
            {
                return true;
            }
        }

        bool ISelectableItem.IsSelectable
        {
            get
            {
                // Selectable and draggable only when moving or sorting is allowed in the resolved
                // settings.
                return this.SettingsResolved.AllowMoving || this.SettingsResolved.AllowSorting;
            }
        }

        bool ISelectableItem.IsDraggable
        {
            get
            {
                return this.SettingsResolved.AllowMoving || this.SettingsResolved.AllowSorting;
            }
        }

        bool ISelectableItem.IsTabStop
        {
            get
            {
                return false;
            }
        }

		#endregion // ISelectableItem Members

        #region IValueListsCollectionProvider Members

        System.Windows.Forms.Control IValueListsCollectionProvider.Control
        {
            get
            {
                return this.Control;
            }
        }

        ValueListsCollection IValueListsCollectionProvider.ValueLists
        {
            get
            {
                // We don't have a value list collection
                //
                return null;
            }
        }
        #endregion

		#region ISerializable Overrides

		/// <summary>
		/// Writes only values that differ from their defaults. Editor components are written by
		/// name, and the name is resolved again after loading.
		/// </summary>
		[SecurityPermission( SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter )]
		protected virtual void GetObjectData( SerializationInfo info,
			StreamingContext context )
		{
			if ( this.ShouldSerializeAllowMoving() )
                Utils.SerializeProperty( info, "AllowMoving", this.AllowMoving );
			if ( this.ShouldSerializeAllowSizing() )
                Utils.SerializeProperty( info, "AllowSizing", this.AllowSizing );
			if ( this.ShouldSerializeAllowSorting() )
                Utils.SerializeProperty( info, "AllowSorting", this.AllowSorting );
			if ( this.ShouldSerializeDataType() )
                Utils.SerializeProperty( info, "DataType", this.DataType );

			// Serialize the control by its name
			//
            if ( this.ShouldSerializeEditorControl() )
                Utils.SerializeProperty( info, "EditorControlName", this.EditorControl.Name );
            else if ( null != this.editorControlName && this.editorControlName.Length > 0 )
                Utils.SerializeProperty( info, "EditorControlName", this.editorControlName );

			Component editorComponent = this.EditorComponent;
			INamedComponent designComponent = editorComponent as INamedComponent;
			Control control = editorComponent as Control;

			if ( null != control )
				Utils.SerializeProperty( info, "EditorComponentName", control.Name );
			else if ( null != designComponent )
				Utils.SerializeProperty( info, "EditorComponentName", designComponent.Name );
			else if ( null != this.editorComponentName )
				Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

			if ( this.ShouldSerializeFormat() )
                Utils.SerializeProperty( info, "Format", this.Format );
            // A format provider whose type is not serializable is left out instead of failing the
            // whole save.
            if ( this.ShouldSerializeFormatProvider() && this.FormatProvider.GetType().IsSerializable )
                Utils.SerializeProperty( info, "FormatProvider", this.FormatProvider );
			if ( this.ShouldSerializeHeaderAppearance() )
                Utils.SerializeProperty( info, "HeaderAppearance", this.headerAppearanceHolder );
			if ( this.ShouldSerializeKey() )
                Utils.SerializeProperty( info, "Key", this.Key );
			if ( this.ShouldSerializeNullText() )
                Utils.SerializeProperty( info, "NullText", this.NullText );
			if ( this.ShouldSerializeShowSortIndicators() )
                Utils.SerializeProperty( info, "ShowSortIndicators", this.ShowSortIndicators );
			if ( this.ShouldSerializeSortComparer() )
                Utils.SerializeProperty( info, "SortComparer", this.SortComparer );
			if ( this.ShouldSerializeSorting() )
                Utils.SerializeProperty( info, "Sorting", this.Sorting );
			if ( this.ShouldSerializeTag() )
                this.SerializeTag( info, TagSerializationName );
			if ( this.ShouldSerializeText() )
                Utils.SerializeProperty( info, "Text", this.Text );
			if ( this.ShouldSerializeValueList() )
                Utils.SerializeProperty( info, "ValueList", this.ValueList );
			if ( this.ShouldSerializeVisiblePositionInDetailsView() )
                Utils.SerializeProperty( info, "VisiblePositionInDetailsView", this.VisiblePositionInDetailsView );
            if ( this.ShouldSerializeWidth() )
                Utils.SerializeProperty( info, "Width", this.Width );

			if ( this.ShouldSerializeAutoSizeMode() )
                Utils.SerializeProperty( info, "AutoSizeMode", this.AutoSizeMode );
        }

		/// <summary>
		/// Reset runs first, so entries that are absent keep their defaults. Fields are written
		/// directly, which sends no notifications and runs no editor checks. Unknown entry names
		/// are ignored.
		/// </summary>
		protected UltraListViewColumnBase( SerializationInfo info,
			StreamingContext context )
		{
            // Make sure everything is initialized.
            //
            this.Reset();
            
            SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "AllowMoving":     this.allowMoving = ( DefaultableBoolean )Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowMoving ); break;
					case "AllowSizing":     this.allowSizing = ( DefaultableBoolean )Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowSizing ); break;
					case "AllowSorting":    this.allowSorting = ( DefaultableBoolean )Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowSorting ); break;
                    case "DataType":        this.dataType = ( System.Type )Utils.DeserializeProperty( entry, typeof( System.Type ), this.dataType ); break;
					case "EditorControlName": this.editorControlName = (string)Utils.DeserializeProperty(entry, typeof(string), this.editorControlName); break;
					case "EditorComponentName": this.editorComponentName = (string)Utils.DeserializeProperty(entry, typeof(string), this.editorComponentName); break;
					case "Format":          this.format = ( string )Utils.DeserializeProperty( entry, typeof( string ), this.format ); break;
					case "FormatProvider":  this.formatProvider = ( IFormatProvider )Utils.DeserializeProperty( entry, typeof( IFormatProvider ), this.formatProvider ); break;
					// The holder is restored without its event hook. OnDeserialization adds the
					// hook afterwards.
					case "HeaderAppearance": this.headerAppearanceHolder = ( AppearanceHolder )Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null ); break;
                    case "Key":				this.Key = ( string )Utils.DeserializeProperty( entry, typeof( string ), this.Key ); break;
                    case "NullText":		this.nullText = ( string )Utils.DeserializeProperty( entry, typeof( string ), this.nullText ); break;
                    case "ShowSortIndicators":   this.showSortIndicators = ( DefaultableBoolean )Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.showSortIndicators ); break;
                    case "SortComparer":    this.sortComparer = ( System.Collections.IComparer )Utils.DeserializeProperty( entry, typeof( System.Collections.IComparer ), this.sortComparer ); break;
                    case "Sorting":			this.sorting = ( Sorting )Utils.DeserializeProperty( entry, typeof( Sorting ), this.sorting ); break;
                    case TagSerializationName:       this.DeserializeTag( info, TagSerializationName ); break;
					case "Text":			this.text = ( string )Utils.DeserializeProperty( entry, typeof( string ), this.text ); break;
					case "ValueList":		this.valueList = ( IValueList )Utils.DeserializeProperty( entry, typeof( IValueList ), this.valueList ); break;
                    case "VisiblePositionInDetailsView" : 
                                            this.visiblePositionInDetailsView = ( int )Utils.DeserializeProperty( entry, typeof( int ), this.visiblePositionInDetailsView ); break;
                    case "Width":			this.width = ( int )Utils.DeserializeProperty( entry, typeof( int ), this.width ); break;
					case "AutoSizeMode":	this.autoSizeMode = ( ColumnAutoSizeMode )Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.autoSizeMode ); break;

					// obsolete entries are ignored
					//
					case "VisibleInDetailsView":
					case "VisibleInTilesView":
					case "VisibleInToolTip":
						break;
				}
			}
			// Older data stored only the editor control name, so that name is moved over to the
			// component name.
			if ( (null == this.editorComponentName || this.editorComponentName.Length == 0) )
			{ 
				// fall back to the serialized editor control name
				editorComponentName = this.editorControlName;
				editorControlName = null;
			}
		
		}

		// after calling the constructor and calling base to deserialize,
		// events are not hooked up automatically, so we need to do it ourselves
		//
		protected virtual void OnDeserialization( object sender )
		{
			// Deserialization bypasses the HeaderAppearance getter, so the handler must be
			// attached here or appearance changes would go unreported.
			if ( null != this.headerAppearanceHolder )
				this.headerAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// Called when the object is being disposed
		/// </summary>
		protected override void OnDispose( )
		{
			// The handler is removed before the holder is released, and the value list is unhooked
			// as well, so neither one calls back into a disposed column.
			if ( null != this.headerAppearanceHolder )
			{
				this.headerAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.headerAppearanceHolder = null;
			}

			this.HookValueListEvents( this.ValueList, false );

			base.OnDispose();
		}

		#endregion // ISerializable Overrides

		#region IProvidesAccessibilityInformation Members

		// Supporting accessibility.
		//
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.Windows.Forms.AccessibleObject AccessibilityObject
		{
			get
			{
				// Created on first access once a control exists. Without a control, null is
				// returned and creation is tried again next time.
				if ( null == this.accessibilityObject )
				{
					UltraListView control = this.Control;
					if ( null != control )
						this.accessibilityObject = control.CreateAccessibilityInstance( this );
				}

				return this.accessibilityObject;
			}
		}

		#endregion

		#region ColumnHeaderAccessibleObject

		/// <summary>
		/// Represents the accessibility object for the UltraListView's column header.
		/// </summary>
		public class ColumnHeaderAccessibleObject : AccessibleObjectWrapper
		{
			private UltraListViewColumnBase column;

			/// <summary>
			/// Class constructor.
			/// </summary>
			/// <param name="column">The column that this accessiblility object wraps.</param>
			public ColumnHeaderAccessibleObject( UltraListViewColumnBase column )
			{
				if ( null == column )
					throw new ArgumentNullException( "column" );

				this.column = column;
			}

			/// <summary>
			/// Returns the coordinates of the bounding rectangle of the column header.
			/// </summary>
			public override System.Drawing.Rectangle Bounds
			{
				get
				{
					Rectangle bounds = Rectangle.Empty;

					// The header element rectangle, in screen coordinates. It is empty when the
					// header is not displayed, which State reports as offscreen.
					UIElement headerUIElement = this.column.HeaderUIElement;
					if ( null != headerUIElement )
						bounds = headerUIElement.Rect;

					Control control = this.column.Control;
					if ( null != control )
						bounds = control.RectangleToScreen( bounds );

					return bounds;
				}
			}

			/// <summary>
			/// Returns the default action of the accessibility object.
			/// </summary>
			public override string DefaultAction
			{
				get
				{
					if ( this.Column.SettingsResolved.AllowSorting )
					{
						return ResourceStrings.GetString( "Accessibility_DefaultAction_ColumnHeader_Sort" );
					}

					return null;
				}
			}

			/// <summary>
			/// Performs the accessibility object's default action.
			/// </summary>
			public override void DoDefaultAction()
			{
				if ( this.Column.SettingsResolved.AllowSorting )
				{
					this.Column.SortHelper();
				}
			}

			/// <summary>
			/// Returns the specified child accessibility object.
			/// </summary>
			/// <param name="index">The index of the desired child.</param>
			/// <returns>This object will not have any children, so null is returned.</returns>
			public override AccessibleObject GetChild( int index )
			{
				// Side the column header does not have any children, return null.
				return null;
			}

			/// <summary>
			/// Returns the specified child accessibility object.
			/// </summary>
			public override int GetChildCount()
			{
				// Side the column header does not have any children, return 0.
				return 0;
			}

			/// <summary>
			/// Returns the control, which provides thread synchronization for the object.
			/// </summary>
			protected override Control GetMarshallingControl()
			{
				return this.column.Control;
			}

			/// <summary>
            /// Returns or sets the name of the column header.
			/// </summary>
			public override string Name
			{
				get
				{
					string name = base.Name;

                    // A name set explicitly wins. Otherwise the resolved header text is used.
                    if (name != null && name.Length > 0)
						return name;

                    return this.column.TextResolved;
				}
				set
				{
					base.Name = value;
				}
			}

			/// <summary>
			/// Returns an accessibility object in the specified direction.
			/// </summary>
			/// <param name="navdir">One of the AccessibleNavigation values.</param>
			/// <returns></returns>
			public override AccessibleObject Navigate( AccessibleNavigation navdir )
			{
				switch ( navdir )
				{
					case AccessibleNavigation.Up:
					case AccessibleNavigation.Down:
					case AccessibleNavigation.Left:
					case AccessibleNavigation.Right:
						// let the header element handle these.
						return this.column.HeaderUIElement.Navigate( navdir );
					case AccessibleNavigation.Next:
						// Next and Previous step through the control's visible columns. A column
						// that is not visible returns null.
						int nextIndex = this.GetVisibleColumnIndex();
						if (nextIndex < 0)
							return null;
						nextIndex += 1;
						if (nextIndex < this.Parent.GetChildCount())
							return this.Parent.GetChild(nextIndex);
						else
							return null;
					case AccessibleNavigation.Previous:
						int prevIndex = this.GetVisibleColumnIndex();
						if (prevIndex < 0)
							return null;
						prevIndex -= 1;
						if (prevIndex >= 0)
							return this.Parent.GetChild(prevIndex);
						else
							return null;
					case AccessibleNavigation.FirstChild:
					case AccessibleNavigation.LastChild:
						// the column header has no children.
						return null;
					default:
						return base.Navigate( navdir );
				}
			}

			private int GetVisibleColumnIndex()
			{
				int index = this.column.Control.VisibleColumns.IndexOf(this.column);
				return index;
			}

			/// <summary>
			/// Returns the parent accessibility object.
			/// </summary>
			/// <value>This is the control that hosts the column</value>
			public override AccessibleObject Parent
			{
				get
				{
					return this.column.Control.AccessibilityObject;
				}
			}

			/// <summary>
			/// Returns the accessible role of the column header.
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					return AccessibleRole.ColumnHeader;
				}
			}

			/// <summary>
			/// Returns the access state of the column header.
			/// </summary>
			public override AccessibleStates State
			{
				get
				{
					AccessibleStates states = AccessibleStates.None;

					Rectangle bounds = this.Bounds;
					if( bounds.IsEmpty )
						states |= AccessibleStates.Offscreen;

					return states;
				}
			}

			/// <summary>
            /// Returns or sets the value of the column header.
			/// </summary>
			public override string Value
			{
				get
				{
                    return this.column.TextResolved;
				}

				set
				{
					this.column.Text = value;
				}
			}

			#region TestHarness Exposure

			/// <summary>
			/// Returns the object that this accessibility object is wrapping.
			/// </summary>
			public UltraListViewColumnBase Column
			{
				get
				{
					return this.column;
				}
			}

			#endregion //TestHarness Exposure
		}
        #endregion // ColumnHeaderAccessibleObject

		#region Component

		/// <summary>
		/// Returns or sets a value indicating the embeddable editor component for this UltraListView column.
		/// The control must implement an IProvidesEmbeddableEditor interface.
		/// </summary>
		[LocalizedDescriptionAttribute3( "UltraListViewColumnBase_P_EditorComponent" )]
		[LocalizedCategoryAttribute3( "LC_Behavior" )]
		[TypeConverter( typeof( EmbeddableEditorBase.EmbeddableEditorComponentConverter ) )]
		public Component EditorComponent
		{
			// A name restored by deserialization is resolved lazily to a component in the editor
			// container, only once the control exists and is not initializing or being disposed.
			// The name is cleared after one attempt even when nothing matches, and a component
			// that does not provide an embeddable editor is dropped.
			get
			{
				UltraListView control = this.Control;

				if ( null == this.editorComponent && null != this.editorComponentName
					&& null != control 
					&& !control.Initializing
					&& !control.Disposing
					&& !control.IsDisposed )
				{
					// Search the control's editor container for the component.
					//
					try 
					{
						Control parentControl = control.EditorControlContainer;
						Component component = null;
						if ( null != parentControl )
							component = Utilities.FindContainedComponentByName( 
								parentControl, this.editorComponentName );

						if ( component is IProvidesEmbeddableEditor )
							editorComponent = component;

						this.editorComponentName = null;
					}
					catch ( System.Security.SecurityException ) { }

				}

				return this.editorComponent;
			}

			set
			{
				if ( value != this.editorComponent )
				{
					// Non-null components must provide an embeddable editor, and their editor must
					// render the current data type.
					if ( null != value 
						&& !(value is IProvidesEmbeddableEditor) )
						throw new ArgumentException( ResourceStrings.GetString( "LER_Exception_ComponentMustImplementIProvidesEmbeddableEditor" ) );

					if ( null != value )
					{
						IProvidesEmbeddableEditor providesEmbeddableEditor = value as IProvidesEmbeddableEditor;
						this.VerifyEditorAndDataType( providesEmbeddableEditor.Editor, this.DataType, PropertyIds.Editor );
					}

					this.editorComponent = value;
					// Setting a component directly overrides any name still waiting to be
					// resolved.
					this.editorComponentName = null;

					this.NotifyPropChange( PropertyIds.EditorComponent );
				}
			}
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeEditorComponent()
		{
			return this.editorComponent != null;
		}

		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetEditorComponent()
		{
			this.EditorComponent = null;
		}

		#endregion		// Component


    }

	#endregion UltraListViewColumnBase class
}
