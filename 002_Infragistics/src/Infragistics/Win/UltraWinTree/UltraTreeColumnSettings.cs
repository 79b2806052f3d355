using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	/// <summary>
	/// Settings related to columns.
	/// </summary>
	/// <remarks>
	/// <p class="body">This object has properties that control the appearance and behavior of columns in the UltraTree control. 
	/// You can access this object via the UltraTree.<b>ColumnSettings</b> property, or via the <b>Settings</b> property of each receiver.
	/// Different levels in the heirarchy of receivers allow you to specify property values that affect the display of either the entire UltraTree, specific nodes and child nodes, specific columns, or specific cells
	/// in the UltraTree. Setting a propety on a receiver will override owner receivers.</p>
	/// <p class="body">Receivers are owned by other receivers in the following order: UltraTree, Node, Column, Cell 
	/// Settings. If the value of a property is not set explicitly on a setting receiver, the same property on the owner
	/// receiver is checked.</p>
	/// <p class="body">For example, the value of the <see cref="UltraTreeColumnSettings.AllowCellEdit"/> property of the <see cref="UltraTreeCellSettings"/>
	/// object determines if the user can an individual cell is an UltraTree. If the property is not set on the cell,
	/// the node the cell is part of is checked, and then the control itself. If the property is not set, the property
	/// returns the UltraWinTree's default value.</p>
	/// </remarks>
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	[Serializable()]
	public class UltraTreeColumnSettings : SubObjectBase, ISerializable, IDeserializationCallback
	{
        #region Defaults

        private const NodeLayoutLabelStyle defaultLabelStyle = NodeLayoutLabelStyle.Separate;
        private const ShowBandNodes defaultShowBandNodes = ShowBandNodes.OnlyForSiblingBands;
        private const bool defaultAutoGenerateColumnSets = true;
        private const Keys defaultMultiSortModifierKey = Keys.Shift;

        #endregion //Defaults

		#region Member Variables

        private UltraTree owningControl;

        private DefaultableBoolean allowSorting;
        private GridBagLayoutAllowMoving allowColMoving;
		private LayoutSizing allowCellSizing;
		private LayoutSizing allowLabelSizing;
		private AppearanceHolder cellAppearanceHolder;
        private DefaultableBoolean cellWrapText;
		private AppearanceHolder columnHeaderAppearanceHolder;
        private DefaultableBoolean columnHeaderWrapText;
        private NodeLayoutLabelPosition labelPosition;
        private NodeLayoutLabelStyle labelStyle;
        private int rootColumnSetIndex = -1;
		private UltraTreeColumnSet rootColumnSet;
		private string nullText = string.Empty;
        private ShowBandNodes showBandNodes;
        private DefaultableBoolean showSortIndicators;
        private ColumnSetsCollection columnSets;
        private AutoFitColumns autoFitColumns;
        private bool autoGenerateColumnSets = defaultAutoGenerateColumnSets;
        private UIElementBorderStyle borderStyleCell;
        private UIElementBorderStyle borderStyleColumnHeader;
        private Size columnHeaderImageSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
        private GridBagLayoutAllowSpanSizing allowCellSpanSizing;
        private GridBagLayoutAllowSpanSizing allowLabelSpanSizing;
        private ColumnSettingsSettingsResolved settingsResolved;
        private Keys multiSortModifierKey = defaultMultiSortModifierKey;
        private HeaderStyle headerStyle;
        /// <summary>
        /// Starts at Int32.MinValue. The number is compared for change only, never for size.
        /// </summary>
        private int borderStyleVersionNumber = Int32.MinValue;

        private ColumnAutoSizeMode columnAutoSizeMode;

        private AppearanceHolder activeCellAppearanceHolder;
        private AllowCellEdit allowCellEdit;

        private TabNavigation tabNavigation;
        private EmbeddableEditorManager embeddableEditorManager;
        private TipStyleCell tipStyleCell;
		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructs a new UltraTreeColumnSettings instance
		/// </summary>
		public UltraTreeColumnSettings()
		{
		}

        /// <summary>
        /// Constructs a new UltraTreeColumnSettings instance
        /// </summary>
        /// <param name="owningControl">The UltraTree that owns the settings.</param>
        internal UltraTreeColumnSettings(UltraTree owningControl)
        {
            this.owningControl = owningControl;
        }
		#endregion Constructor

		#region ActiveCellAppearance

		/// <summary>
		/// Indicates the active cell appearance
		/// </summary>
        [ LocalizedDescription( "LD_P_UltraTreeColumnSettings_ActiveCellAppearance" ) ]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase ActiveCellAppearance 
		{
			// The holder is created on first access and hooked for change notifications. Every
			// later read shares that one holder.
			get
			{
				if ( this.activeCellAppearanceHolder == null )
				{
					this.activeCellAppearanceHolder = new AppearanceHolder();
					this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The holder is linked to the control's Appearances collection only once a control
				// is known, so a read made before InitControl leaves it unlinked until a later
				// read.
				if ( this.activeCellAppearanceHolder.Collection == null && null != this.Control )
					this.activeCellAppearanceHolder.Collection = this.Control.Appearances;

				return this.activeCellAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.activeCellAppearanceHolder == null )
				{
					this.activeCellAppearanceHolder = new AppearanceHolder();
					this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The comparison is by reference, so assigning the same appearance again raises no
				// notification.
				if ( value != this.activeCellAppearanceHolder.Appearance )
				{
					this.activeCellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if ActiveCellAppearance is set to a valid Appearance object.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasActiveCellAppearance
		{
			get
			{
                // This is true only when a holder exists and holds an appearance. Use it in place
                // of the property to avoid creating the holder.
                return null != this.activeCellAppearanceHolder && 
                    this.activeCellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeActiveCellAppearance() 
		{ 
			// The holder is asked only when it actually holds an appearance. An empty holder
			// counts as default.
			return this.HasActiveCellAppearance ? this.activeCellAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetActiveCellAppearance() 
		{
			// Nothing happens and no notification is raised when no appearance was ever set.
			if ( this.HasActiveCellAppearance )
			{
				this.activeCellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.ActiveCellAppearance );
			}
		}
		#endregion // ActiveCellAppearance

		#region AllowCellEdit

		/// <summary>
		/// Allow cell edit.
		/// </summary>
		/// <value>
		/// <p class="body">If set to True the user is allowed to edit all the cell values.</p>
		/// </value>
		/// <remarks>
		/// <p class="body">This editor is only activated when the cell in the UltraTree is in edit mode. 
		/// A cell enters edit mode when is receives focus if <see cref="UltraTreeControlSettings.CellClickAction"/> property is 
		/// set to <b>EditAndSelectText</b>. It also enters edit mode when F2 key is pressed if <see cref="UltraTreeNodeSettings.LabelEdit"/>
		/// is set to true.</p>
		/// <p class="body">If set to <b>DefaultTrue</b>, then it will be determined based on the <see cref="UltraTree.AllowCellEdit"/> property.</p>
		/// </remarks>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowCellEdit")]
		[LocalizedCategory("LC_Behavior")]
		public AllowCellEdit AllowCellEdit
		{
			get
			{
				return this.allowCellEdit;
			}
			set
			{
				if ( value != this.allowCellEdit )
				{
					this.allowCellEdit = value;
					this.NotifyPropChange( PropertyIds.AllowCellEdit );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAllowCellEdit() 
		{ 
			return AllowCellEdit.Default != this.allowCellEdit;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetAllowCellEdit() 
		{
			this.AllowCellEdit = AllowCellEdit.Default;
		}

		#endregion

		#region AllowCellSizing

		/// <summary>
		/// Determines whether the user can resize the cell.
		/// </summary>
        /// <remarks><p class="body">Use this property to determine whether users can resize the columns.</p></remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_AllowCellSizing" )]
		[LocalizedCategory("LC_Behavior")]
		public LayoutSizing AllowCellSizing 
		{
			get
			{
				return this.allowCellSizing;
			}
			set
			{
				if ( value != this.allowCellSizing )
				{
					this.allowCellSizing = value;
					this.NotifyPropChange( PropertyIds.AllowCellSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAllowCellSizing() 
		{ 
			return LayoutSizing.Default != this.allowCellSizing; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetAllowCellSizing() 
		{ 
			this.AllowCellSizing = LayoutSizing.Default;
		}

		#endregion // AllowCellSizing

        #region AllowCellSpanSizing



/// <summary>
        /// Returns or sets a value that controls whether columns spanning multiple columns may exceed the width of spanned columns. This property only affects layouts whose <see cref="UltraTreeNodeSettings.LabelPosition"/> are set to <b>Top</b> or <b>Bottom</b>.
        /// </summary>
        /// <remarks>
        /// <p class="note"> <b>Note:</b> If user enables cell or label sizing for the <see cref="UltraTreeOverride"/> or <see cref="Infragistics.Win.UltraWinTree.UltraTreeNode"/>, the span resizing behavior for any object which enables it will be enabled additively for all applicable spanned columns. If <see cref="UltraTreeColumnSettings.AllowCellSpanSizing"/> and <see cref="UltraTreeColumnSettings.AllowLabelSpanSizing"/> are enabled for <see cref="UltraTreeOverride"/>, the span resizing behaviors will be enabled for the column cells and column labels of all columns spanned by columns at that level.</p>
        /// </remarks>
        
		[LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowCellSpanSizing") ]
		public GridBagLayoutAllowSpanSizing AllowCellSpanSizing
		{
			get
			{
                return this.allowCellSpanSizing;
			}

			set
			{
				if ( value != this.allowCellSpanSizing )
				{
					this.allowCellSpanSizing = value;
					this.NotifyPropChange( PropertyIds.AllowCellSpanSizing );
				}
			}
		}
		
		/// <summary>
		/// Returns true if value of the AllowCellSpanSizing property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowCellSpanSizing()
		{
            return GridBagLayoutAllowSpanSizing.Default != this.allowCellSpanSizing;
		}

		/// <summary>
        /// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowCellSpanSizing()
		{
			this.AllowCellSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		}

        #endregion //AllowSpanSizing

		#region AllowColMoving


/// <summary>
        /// Determines whether the user can drag the column to a new location.
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <b>AllowColMoving</b> property to control whether the user is allowed to temporarily move columns by dragging them into a different position in an <see cref="UltraTree"/>. The height and width of the cell are determined by the other properties.
		/// </p></remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_AllowColMoving" )]
		[LocalizedCategory("LC_Behavior")]
		public GridBagLayoutAllowMoving AllowColMoving 
		{
			get
			{
				return this.allowColMoving;
			}
			set
			{
				if ( value != this.allowColMoving )
				{
					this.allowColMoving = value;
					this.NotifyPropChange( PropertyIds.AllowColMoving );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAllowColMoving() 
		{ 
			return GridBagLayoutAllowMoving.Default != this.allowColMoving; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetAllowColMoving() 
		{ 
			this.AllowColMoving = GridBagLayoutAllowMoving.Default;
		}

		#endregion // AllowColMoving

		#region AllowLabelSizing

/// <summary>
        /// Determines whether the user can resize the column label.
        /// </summary>
		/// <remarks>
		/// <p class="body">
		/// Use the <b>AllowLabelSizing</b> property to control whether the user is allowed to resize a column label in an UltraTree.
		/// </p></remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_AllowLabelSizing" )]
		[LocalizedCategory("LC_Behavior")]
		public LayoutSizing AllowLabelSizing 
		{
			get
			{
				return this.allowLabelSizing;
			}
			set
			{
				if ( value != this.allowLabelSizing )
				{
					this.allowLabelSizing = value;
					this.NotifyPropChange( PropertyIds.AllowLabelSizing );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAllowLabelSizing() 
		{ 
			return LayoutSizing.Default != this.allowLabelSizing; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetAllowLabelSizing() 
		{ 
			this.AllowLabelSizing = LayoutSizing.Default;
		}

		#endregion // AllowLabelSizing

        #region AllowLabelSpanSizing

      	/// <summary>
        /// Returns or sets a value that controls whether column labels spanning multiple columns may exceed the width of spanned columns. This property only affects layouts whose <see cref="UltraTreeNodeSettings.LabelPosition"/> are set to <b>Left</b> or <b>Right</b>.
		/// </summary>
		/// <remarks>
			/// <p class="note"><b>Note:</b> If user enables cell or label sizing for the <see cref="UltraTreeOverride"/> or <see cref="Infragistics.Win.UltraWinTree.UltraTreeNode"/>, the span resizing behavior for any object which enables it will be enabled additively for all applicable spanned columns. If <see cref="UltraTreeColumnSettings.AllowCellSpanSizing"/> and <see cref="UltraTreeColumnSettings.AllowLabelSpanSizing"/> are enabled for <see cref="UltraTreeOverride"/>, the span resizing behaviors will be enabled for the column cells and column labels of all columns spanned by columns at that level.</p>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowLabelSpanSizing") ]
		public GridBagLayoutAllowSpanSizing AllowLabelSpanSizing
		{
			get
			{
				return this.allowLabelSpanSizing;
			}

			set
			{
				if ( value != this.allowLabelSpanSizing )
				{
					this.allowLabelSpanSizing = value;
					this.NotifyPropChange( PropertyIds.AllowLabelSpanSizing );
				}
			}
		}
		
		/// <summary>
		/// Returns true if value of the AllowLabelSpanSizing property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowLabelSpanSizing()
		{
			return GridBagLayoutAllowSpanSizing.Default != this.allowLabelSpanSizing;
		}

		/// <summary>
        /// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowLabelSpanSizing()
		{
			this.AllowLabelSpanSizing = GridBagLayoutAllowSpanSizing.Default;
		}

        #endregion //AllowLabelSpanSizing

        #region AllowSorting


/// <summary>
        /// Determines whether the user can sort columns.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_AllowSorting")]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean AllowSorting
		{
			get
			{
                return this.allowSorting;
			}
			set
			{
				if (value != this.allowSorting)
				{
					this.allowSorting = value;
					this.NotifyPropChange(PropertyIds.AllowSorting);
				}
			}
		}
		/// <summary>
		/// Returns true if value of the AllowSorting property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowSorting()
		{
            return DefaultableBoolean.Default != this.allowSorting;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAllowSorting()
		{
			this.AllowSorting = DefaultableBoolean.Default;
		}

		#endregion // AllowSortingSettings

        #region AutoFitColumns


/// <summary>
        /// Used to determine whether columns of nodes are automatically sized to accommodate their contents. Indicates where the automatic sizing should occur. Also controls where scrollbars are displayed for the control. 
        /// </summary>
		/// <remarks>
        /// <p class="note"> <b>Note:</b> This property does not control where the columns automatically grow or shrink in response to user actions and does not shrink in response to changing contents;</p>
        /// 
        /// <seealso cref="AutoFitColumns"/>
        /// <seealso cref="UltraTreeControlSettings.AutoFitStyle"/>
        /// <seealso cref="UltraTreeColumnSettings.AutoFitColumns"/>
		/// </remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_AutoFitColumns" )]
		[LocalizedCategory("LC_Behavior")]
		public AutoFitColumns AutoFitColumns 
		{
			get
			{
				return this.autoFitColumns;
			}
			set
			{
				if ( value != this.autoFitColumns )
				{
					this.autoFitColumns = value;
					this.NotifyPropChange( PropertyIds.AutoFitColumns );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeAutoFitColumns() 
		{ 
			// The default is AutoFitColumns.None. A change here must also change
			// ResetAutoFitColumns and the field start value.
			return AutoFitColumns.None != this.autoFitColumns; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetAutoFitColumns() 
		{ 
			this.AutoFitColumns = AutoFitColumns.None;
		}

		#endregion // AutoFitColumns

        #region AutoGenerateColumnSets


/// <summary>
        /// Specifies whether sibling columns should be automatically grouped together into column sets.
        /// </summary>
		[LocalizedDescription("LD_P_UltraTreeColumnSettings_AutoGenerateColumnSets")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [LocalizedCategory("LC_Behavior")]
		public bool AutoGenerateColumnSets
		{
			get
			{
				return this.autoGenerateColumnSets;
			}
			set
			{
				if (value != this.autoGenerateColumnSets)
				{
					this.autoGenerateColumnSets = value;
					this.NotifyPropChange(PropertyIds.AutoGenerateColumnSets);
				}
			}
		}
		/// <summary>
		/// Returns true if value of the AutoGenerateColumnSets property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAutoGenerateColumnSets()
		{
			// The default is true, from defaultAutoGenerateColumnSets, so only false is
			// serialized.
			return defaultAutoGenerateColumnSets != this.autoGenerateColumnSets;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoGenerateColumnSets()
		{
			this.AutoGenerateColumnSets = defaultAutoGenerateColumnSets;
		}

        #endregion //ColumnSetSettingsAutoGenerateColumnSets

        #region BorderStyleCell


/// <summary>
        /// Returns or sets the border style for the cells under the column.
        /// </summary>
        /// <remarks>
		/// <p class="body">
		/// The <b>BorderStyleCell</b> property specifies how the column's cells appear by default.
		/// </p>
        /// <seealso cref="UltraTreeColumnSettings.BorderStyleColumnHeader"/>
		/// </remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_BorderStyleCell" )]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle BorderStyleCell 
		{
			get
			{
				return this.borderStyleCell;
			}
			set
			{
				if ( value != this.borderStyleCell )
				{
					this.borderStyleCell = value;
					this.NotifyPropChange( PropertyIds.BorderStyleCell );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeBorderStyleCell() 
		{ 
			return UIElementBorderStyle.Default != this.borderStyleCell; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetBorderStyleCell() 
		{ 
			this.BorderStyleCell = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleCell

        #region BorderStyleColumnHeader

        /// <summary>
        /// Returns or sets the border style for the column headers.
		/// </summary>
		/// <remarks>
		/// <p class="note">The <b>BorderStyleColumnHeader</b> property specifies how the column headers appear by default.</p>
		/// <seealso cref="UltraTreeColumnSettings.BorderStyleCell"/>
		/// </remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_BorderStyleColumnHeader" )]
		[LocalizedCategory("LC_Behavior")]
		public UIElementBorderStyle BorderStyleColumnHeader 
		{
			get
			{
				return this.borderStyleColumnHeader;
			}
			set
			{
				if ( value != this.borderStyleColumnHeader )
				{
					this.borderStyleColumnHeader = value;
					this.NotifyPropChange( PropertyIds.BorderStyleColumnHeader );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeBorderStyleColumnHeader() 
		{ 
			return UIElementBorderStyle.Default != this.borderStyleColumnHeader; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetBorderStyleColumnHeader() 
		{ 
			this.BorderStyleColumnHeader = UIElementBorderStyle.Default;
		}

		#endregion // BorderStyleColumnHeader

        #region CellAppearance

		/// <summary>
		/// Returns or sets the appearance object that controls the display of the an UltraTree cell
		/// </summary>
		/// <value>
		/// Returns the appearance object that controls the display of the cell
		/// </value>
		/// <remarks>
		/// <p class="note">
		/// To set individual properties on the appearance, use the <see cref="UltraTreeCellSettings.Appearance"/> property on the individual UltraTree.
		/// </p>
		/// </remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_CellAppearance" )]
		[LocalizedCategory("LC_Appearance")]
		public AppearanceBase CellAppearance 
		{
			get
			{
				if ( this.cellAppearanceHolder == null )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// Same linking rule as for ActiveCellAppearance, here through owningControl
				// directly.
				if ( this.cellAppearanceHolder.Collection == null && this.owningControl != null )
					this.cellAppearanceHolder.Collection = this.owningControl.Appearances;

				return this.cellAppearanceHolder.Appearance;
			}
			set
			{
				if ( this.cellAppearanceHolder == null )
				{
					this.cellAppearanceHolder = new AppearanceHolder();
					this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( value != this.cellAppearanceHolder.Appearance )
				{
					this.cellAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.CellAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if CellAppearance is set to a valid Appearance object.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasCellAppearance
		{
			get
			{
                return null != this.cellAppearanceHolder && 
                    this.cellAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeCellAppearance() 
		{ 
			return this.HasCellAppearance ? this.cellAppearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetCellAppearance() 
		{ 
			if ( this.HasCellAppearance )
			{
				this.cellAppearanceHolder.Reset( );
				this.NotifyPropChange( PropertyIds.CellAppearance );
			}
		}
		#endregion // CellAppearance

        #region CellWrapText


/// <summary>
        /// Determines whether a cell's contents can be wordwrapped.
        /// </summary>
		/// <remarks>
		/// <p class="body">Use this property to specify whether you want to force all text in the UltraTree control to wrap to multiple lines.
		/// If the <b>Multiline</b> property of a cells' editor on a UltraTree control is not set, the text will wrap to fit within the
		/// cell if the value of this property is set to DefaultTrue.</p>
		///
		/// <p class="body">If the value of this property is explicity set to True when the <b>Multiline</b> property is <b>False</b>, 
		/// the cell will wrap regardless the settings. If the value of this property is explicity set to False when the
		/// <b>Multiline</b> property is <b>True</b>, the cell will not wrap regardless of the settings.</p>
		/// </remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_CellWrapText" )]
		[LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean CellWrapText 
		{
			get
			{
				return this.cellWrapText;
			}
			set
			{
				if ( value != this.cellWrapText )
				{
					this.cellWrapText = value;
					this.NotifyPropChange( PropertyIds.CellWrapText );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeCellWrapText() 
		{ 
			return DefaultableBoolean.Default != this.cellWrapText; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetCellWrapText() 
		{
			this.CellWrapText = DefaultableBoolean.Default;
		}

		#endregion // CellWrapText

        #region ColumnAutoSizeMode

        /// <summary>
        /// Modes relating to auto-sizing columns.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnAutoSizeMode")]
        [LocalizedCategory("LC_Behavior")]
        public ColumnAutoSizeMode ColumnAutoSizeMode
        {
            get
            {
                return this.columnAutoSizeMode;
            }
            set
            {
                if (value != this.columnAutoSizeMode)
                {
                    this.columnAutoSizeMode = value;
                    this.NotifyPropChange(PropertyIds.ColumnAutoSizeMode);
                }
            }
        }

        /// <summary>
        /// Returns true if underlying properties are non-default.
        /// </summary>
        /// <returns>True if the properties are non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnAutoSizeMode()
        {
            return ColumnAutoSizeMode.Default != this.columnAutoSizeMode;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnAutoSizeMode()
        {
            this.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
        }

        #endregion //ColumnAutoSizeMode

        #region ColumnHeaderAppearance
       
        /// <summary>
        /// Returns or sets the appearance object that controls the display of the column headers in an UltraTree.
        /// </summary>
        /// <value>
        /// Returns the appearance object that controls the display of the column headers in an UltraTree.
        /// </value>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnHeaderAppearance")]
        [LocalizedCategory("LC_Appearance")]
        public AppearanceBase ColumnHeaderAppearance
        {
            get
            {
                if (this.columnHeaderAppearanceHolder == null)
                {
                    this.columnHeaderAppearanceHolder = new AppearanceHolder();
                    this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                // Same linking rule as for the other appearances. The holder is linked once a
                // control is known.
                if (this.columnHeaderAppearanceHolder.Collection == null && this.owningControl != null)
                    this.columnHeaderAppearanceHolder.Collection = this.owningControl.Appearances;

                return this.columnHeaderAppearanceHolder.Appearance;
            }
            set
            {
                if (this.columnHeaderAppearanceHolder == null)
                {
                    this.columnHeaderAppearanceHolder = new AppearanceHolder();
                    this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if (value != this.columnHeaderAppearanceHolder.Appearance)
                {
                    this.columnHeaderAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyIds.ColumnHeaderAppearance);
                }
            }
        }

        /// <summary>
        /// Returns true if ColumnHeaderAppearance is set to a valid Appearance object.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool HasColumnHeaderAppearance
        {
            get
            {
                return null != this.columnHeaderAppearanceHolder &&
                    this.columnHeaderAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Returns true if underlying properties are non-default.
        /// </summary>
        /// <returns>True if the properties are non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnHeaderAppearance()
        {
            // An empty or missing holder counts as default, so it is not serialized.
            return this.HasColumnHeaderAppearance ? this.columnHeaderAppearanceHolder.ShouldSerialize() : false;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnHeaderAppearance()
        {
            if (this.HasColumnHeaderAppearance)
            {
                this.columnHeaderAppearanceHolder.Reset();
                this.NotifyPropChange(PropertyIds.ColumnHeaderAppearance);
            }
        }
        #endregion // ColumnHeaderAppearance

        #region ColumnHeaderImageSize


        /// <summary>
        /// Returns or sets the size of the images that are rendered in the headers of an UltraTree.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnHeaderImageSize")]
        [LocalizedCategory("LC_Behavior")]
        public Size ColumnHeaderImageSize
        {
            get
            {
                return this.columnHeaderImageSize;
            }
            set
            {
                // Size compares by value, so setting an equal width and height raises no
                // notification.
                if (value != this.columnHeaderImageSize)
                {
                    this.columnHeaderImageSize = value;
                    this.NotifyPropChange(PropertyIds.ColumnHeaderImageSize);
                }
            }
        }

        /// <summary>
        /// Returns true if underlying properties are non-default.
        /// </summary>
        /// <returns>True if the properties are non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnHeaderImageSize()
        {
            // The default comes from ColumnSettingsUltimateDefaults.ColumnHeaderImageSize, which
            // is the value this field starts with.
            return ColumnSettingsUltimateDefaults.ColumnHeaderImageSize != this.columnHeaderImageSize;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnHeaderImageSize()
        {
            this.ColumnHeaderImageSize = ColumnSettingsUltimateDefaults.ColumnHeaderImageSize;
        }

        #endregion //ColumnHeaderImageSize

        #region ColumnHeaderWrapText


        /// <summary>
        /// Determines whether the text of a column header can be wordwrapped to subsequent lines if the text is too long to fit onto one line.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnHeaderWrapText") ]
		public DefaultableBoolean ColumnHeaderWrapText 
		{
			get
			{
				return this.columnHeaderWrapText;
			}
			set
			{
				if ( value != this.columnHeaderWrapText )
				{
					this.columnHeaderWrapText = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderWrapText );
				}
			}
		}
		
		/// <summary>
		/// Returns true if value of the ColumnHeaderWrapText property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderWrapText()
		{
			return DefaultableBoolean.Default != this.columnHeaderWrapText;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderWrapText()
		{
			this.ColumnHeaderWrapText = DefaultableBoolean.Default;
		}

		#endregion // ColumnHeaderWrapText

        #region ColumnSets

        /// <summary>
        /// Returns a collection object of column sets.
        /// </summary>
        /// <value>
        /// Returns a collection of column set objects, used to maintain relationships between columns.
        /// </value>
        /// <remarks>
        /// <p class="body">
        /// Use the <b>ColumnSets</b> property to access the ColumnSetsCollection that contains the column set objects. To control the display of individual column sets, use the properties of the <see cref="UltraTreeColumnSet"/> object.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_ColumnSets")]
        [LocalizedCategory("LC_Behavior")]
        [Editor("Infragistics.Win.UltraWinTree.Design.TreeColumnSetsCollectionEditor, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnSetsCollection ColumnSets
        {
            get
            {
                // The collection is created lazily with the current Control, which may still be
                // null. InitControl and OnDeserialization pass the control on later.
                if (null == this.columnSets)
                {
                    this.columnSets = new ColumnSetsCollection(this.Control);
                    this.columnSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.columnSets;
            }
        }

        /// <summary>
        /// Returns true if underlying properties are non-default.
        /// </summary>
        /// <returns>True if the properties are non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public bool ShouldSerializeColumnSets()
        {
            // A collection that exists but has nothing worth saving counts as default, so merely
            // reading ColumnSets does not make it serializable.
            return null != this.columnSets && this.columnSets.ShouldSerialize();
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnSets()
        {
            if (null != this.columnSets)
            {
                // The collection object is cleared, not replaced, so existing references and the
                // attached handler stay valid.
                this.columnSets.Clear();
                this.NotifyPropChange(PropertyIds.ColumnSets);
            }
        }

        /// <summary>
        /// Same test as ShouldSerializeColumnSets. Callers use it to avoid creating the collection
        /// just to look at it.
        /// </summary>
        internal bool HasColumnSets
        {
            get
            {
                return null != this.columnSets && this.columnSets.ShouldSerialize();
            }
        }
        #endregion // ColumnSets

        #region Control


        /// <summary>
        /// Returns the associated UltraTree.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public UltraTree Control
        {
            get
            {
                return this.owningControl;
            }
        }

        #endregion // Control

        #region HeaderStyle



/// <summary>
        /// Returns or sets a value indicating the header style of nodes in the <see cref="Infragistics.Win.UltraWinTree.UltraTree"/> control.
        /// </summary>
        [ LocalizedDescription( "LD_P_UltraTreeColumnSettings_HeaderStyle" ) ]
        [LocalizedCategory("LC_Behavior")]
		public HeaderStyle HeaderStyle 
		{
			get
			{
				return this.headerStyle;
			}
			set
			{
				if ( value != this.headerStyle )
				{
					this.headerStyle = value;
					this.NotifyPropChange( PropertyIds.HeaderStyle );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeHeaderStyle() 
		{ 
			return HeaderStyle.Default != this.headerStyle; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetHeaderStyle() 
		{ 
			this.HeaderStyle = HeaderStyle.Default;
		}

		#endregion // HeaderStyle

        #region LabelPosition


		/// <summary>
		/// Returns or sets where the label of the given UltraTree object appears.
		/// </summary>
        /// <remarks>
		/// <p class="body">
		/// Use the <b>LabelPosition</b> property to determine where the labels appear.
		/// </p>
		/// </remarks>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_LabelPosition" )]
		[LocalizedCategory("LC_Behavior")]
		public NodeLayoutLabelPosition LabelPosition 
		{
			get
			{
				return this.labelPosition;
			}
			set
			{
				if ( value != this.labelPosition )
				{
					this.labelPosition = value;
					this.NotifyPropChange( PropertyIds.LabelPosition );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeLabelPosition() 
		{ 
			return NodeLayoutLabelPosition.Default != this.labelPosition; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetLabelPosition() 
		{ 
			this.LabelPosition = NodeLayoutLabelPosition.Default;
		}

		#endregion // LabelPosition

        #region LabelStyle


/// <summary>
        /// Returns or sets the location of the item labels relative to the other cells in
        /// it's row or column.
        /// </summary>
		[LocalizedCategory("LC_Behavior")]
		[ LocalizedDescription("LD_P_UltraTreeColumnSettings_LabelStyle") ]
		public NodeLayoutLabelStyle LabelStyle
		{
			get
			{
				return this.labelStyle;
			}

			set
			{
				if ( value != this.labelStyle )
				{
					this.labelStyle = value;
					this.NotifyPropChange( PropertyIds.LabelStyle );
				}
			}
		}
		
		/// <summary>
		/// Returns true if value of the LabelStyle property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeLabelStyle()
		{
			return NodeLayoutLabelStyle.Default != this.labelStyle;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLabelStyle()
		{
			this.LabelStyle = NodeLayoutLabelStyle.Default;
		}

		#endregion // LabelStyle

        #region MultiSortModifierKey


		/// <summary>
        /// Gets/sets the key to press and hold down while clicking to multi sort.
		/// </summary>
		/// <remarks>
        /// <p style="padding-left:30px"><b>NOTE:</b> The value must include at least one modifier key (Control, Shift or Alt); otherwise an exception is thrown.</p>
		/// <seealso cref="AllowSorting"/>
		/// </remarks>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_MultiSortModifierKey")]
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [LocalizedCategory("LC_Behavior")]
		public Keys MultiSortModifierKey
		{
			get 
			{
				return this.multiSortModifierKey; 
			}
			set
			{
                // The check sits inside the inequality test, so setting the current value again
                // never throws.
                if (value != this.multiSortModifierKey)
                {
                    // disallow keys without modifier specified since a multi-sort
                    // requires Control, Shift or Alt
                    if ((value & Keys.Modifiers) == Keys.None)
                    {
                        throw new ArgumentException(SR.GetString("LD_Exception_UltraTreeNodeColumnSettings_MultiSortModifierKey"));
                    }

                    this.multiSortModifierKey = value;
                    this.NotifyPropChange(PropertyIds.MultiSortModifierKey);
                }
			}
		}
		/// <summary>
		/// Returns true if value of the MultiSortModifierKey property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMultiSortModifierKey()
		{
			// The default is Keys.Shift. Any other value, including Shift combined with another
			// modifier, is serialized.
			return defaultMultiSortModifierKey != multiSortModifierKey;
		}

		/// <summary>
		/// Resets the MultiSortModifierKey property to it's default container value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMultiSortModifierKey()
		{
			this.MultiSortModifierKey = defaultMultiSortModifierKey;
		}

		#endregion // MultiSortModifierKey

        #region NullText


		/// <summary>
		/// Indicates the text to be displayed on an UltraTree node when the value of the nodes object
		/// is empty or a null reference.
		/// </summary>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_NullText" )]
		[LocalizedCategory("LC_Behavior")]
		public string NullText 
		{
			get
			{
				// The field may be null, after ResetNullText or after deserialization, so the
				// getter always returns a non-null string.
				if ( this.nullText == null )
					this.nullText = string.Empty;

				return this.nullText;
			}
			set
			{
				// Comparison is against the raw field, so setting null over an empty string still
				// counts as a change and raises a notification.
				if ( value != this.nullText )
				{
					this.nullText = value;
					this.NotifyPropChange( PropertyIds.NullText );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeNullText() 
		{ 
			// Null and empty are both treated as the default, and neither is serialized.
			return this.nullText == null ? false : this.nullText.Length > 0; 
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		public void ResetNullText() 
		{
			// Null is stored, and the getter maps it back to an empty string.
			this.NullText = null;
		}
		#endregion // NullText

        #region RootColumnSet



		/// <summary>
        /// Returns or sets a column set that cols or nodes of parent nodes should be 
        /// placed into if they don't have a column set associated with them.
		/// </summary>
        [LocalizedDescription( "LD_P_UltraTreeColumnSettings_RootColumnSet" )]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Editor(typeof(Infragistics.Win.UltraWinTree.Design.UltraTreeColumnSetTypeEditor), typeof(UITypeEditor))]
		public UltraTreeColumnSet RootColumnSet 
		{
			get
			{
                // A rootColumnSetIndex other than -1 is a pending index, set through
                // RootColumnSetIndex while loading, that has not yet been turned into an object.
                if (this.rootColumnSetIndex != -1)
                {
                    // HasColumnSets is checked before ColumnSets, so that reading this property
                    // does not create an empty collection.
                    ColumnSetsCollection columnSets = this.HasColumnSets ? this.ColumnSets : null;
                    if (null != columnSets)
                    {
                        // An index outside 0 to Count - 1 is dropped, and a new empty column set
                        // is used instead. For example, an index of 3 with 2 column sets leaves
                        // rootColumnSet as it was.
                        if (this.rootColumnSetIndex >= 0 && this.rootColumnSetIndex < columnSets.Count)
                            this.rootColumnSet = columnSets[this.rootColumnSetIndex];

                        // The index is cleared only once a non-empty collection exists. If no
                        // column sets have loaded yet, the pending index is kept and tried again
                        // on a later read.
                        this.rootColumnSetIndex = -1;
                    }
                }

				// The getter never returns null. Reading it creates and hooks a column set when
				// none is held.
				if ( this.rootColumnSet == null )
				{
					this.rootColumnSet = new UltraTreeColumnSet( this.Control );
					this.rootColumnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The column set may have been made before the control was known, or deserialized
				// without one, so it gets the control here.
				if ( this.rootColumnSet.Control == null )
					this.rootColumnSet.InitControl( this.Control );

				return this.rootColumnSet;
			}
			set
			{
				if ( value != this.rootColumnSet )
				{
					// The handler is moved from the old set to the new one, so only the current
					// root set raises notifications here.
					if ( this.rootColumnSet != null )
						this.rootColumnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

					this.rootColumnSet = value;

					if ( this.rootColumnSet != null )
						this.rootColumnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// A pending index from loading is dropped, so it cannot later replace a value
					// assigned here.
					this.rootColumnSetIndex = -1;

					this.NotifyPropChange( PropertyIds.RootColumnSet );
				}
			}
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[ EditorBrowsable ( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeRootColumnSet() 
		{ 
            // a root column set that is part of the ColumnSets collection is
            // serialized through the collection
            if ( this.HasColumnSets && this.ColumnSets.Count > 0 && this.ColumnSets.Contains( this.RootColumnSet ) )
                return false;
            else
            {
                // This reads the field, not the property, so a root column set is not created just
                // by asking.
                return this.rootColumnSet != null ? this.rootColumnSet.ShouldSerialize() : false; 
            }
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		public void ResetRootColumnSet() 
		{ 
            // The root column set object is kept and reset in place, so anything that holds a
            // reference to it stays valid.
            if (this.rootColumnSet != null)
                this.rootColumnSet.Reset();

            // A notification is raised even when no root column set exists.
            this.NotifyPropChange(PropertyIds.RootColumnSet);
		}

		/// <summary>
		/// Indicates the index of the root column set in the ColumnSets collection.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ) ]
		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public int RootColumnSetIndex
		{
			get
			{
				// Once an object is held, the index is taken from its position in ColumnSets. That
				// position is -1 when the set is not in the collection, and reading it creates
				// ColumnSets if it does not yet exist.
				if ( this.rootColumnSet != null )
                    return this.ColumnSets.IndexOf( this.rootColumnSet );
                
				return this.rootColumnSetIndex;
			}

			set
			{
				// The value is stored as given, with no range check. It is resolved, or dropped if
				// out of range, on the next RootColumnSet read.
				this.rootColumnSetIndex = value;
			}
		}

		[ Browsable( false ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeRootColumnSetIndex() 
		{
			// The index is written only when the root set sits in ColumnSets, which is the case
			// where RootColumnSet itself is not serialized.
			return this.RootColumnSetIndex >= 0;
		}

		#endregion // RootColumnSet

        #region ShowBandNodes

		/// <summary>
		/// Determines how often to display band nodes.
		/// </summary>
		/// <remarks>
		/// <p class="body">If the value of this property is set to <b>OnlyForSiblingBands</b>, band nodes are displayed at a level only if there are at least two band nodes with different column collections.</p>
		/// </remarks>
		[ LocalizedDescription( "LD_P_UltraTreeColumnSettings_ShowBandNodes" ) ]
		[LocalizedCategory("LC_Behavior")]
		public ShowBandNodes ShowBandNodes
		{
			get
			{
				return this.showBandNodes;
			}
            set
            {
                if (value != this.showBandNodes)
                {
                    this.showBandNodes = value;
                    this.NotifyPropChange(PropertyIds.ShowBandNodes);
                }
            }
		}

		/// <summary>
		/// Returns true if underlying properties are non-default.
		/// </summary>
		/// <returns>True if the properties are non-default.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected bool ShouldSerializeShowBandNodes() 
		{
			// The default for this property is OnlyForSiblingBands, not a Default member. Reset
			// and the field start value must agree with this test.
			return ShowBandNodes.OnlyForSiblingBands != this.showBandNodes;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetShowBandNodes() 
		{ 
			// This matches the value ShouldSerializeShowBandNodes treats as default, so a reset
			// object is not serialized.
			this.ShowBandNodes = ShowBandNodes.OnlyForSiblingBands;
		}

		#endregion // ShowBandNodes

        #region ShowSortIndicators



        /// <summary>
        /// Returns or sets whether sort indicators are displayed or not.
        /// </summary>
        [ LocalizedDescription( "LD_P_UltraTreeColumnSettings_ShowSortIndicators" ) ]
        [LocalizedCategory("LC_Behavior")]
		public DefaultableBoolean ShowSortIndicators
		{
			get
			{
				return this.showSortIndicators;
			}
			set
			{
				if (value != this.showSortIndicators)
				{
					this.showSortIndicators = value;
					this.NotifyPropChange(PropertyIds.ShowSortIndicators);
				}
			}
		}
		/// <summary>
		/// Returns true if value of the ShowSortIndicators property has been changed from its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeShowSortIndicators()
		{
            return DefaultableBoolean.Default != this.showSortIndicators;
		}

		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetShowSortIndicators()
		{
			this.ShowSortIndicators = DefaultableBoolean.Default;
		}

		#endregion // ShowSortIndicators

        #region TabNavigation

        /// <summary>
        /// Determines whether the tab key is used to navigate between fields or
        /// to move to the next element in the tab order of the form in which the control
        /// appears.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_TabNavigation")]
        [LocalizedCategory("LC_Behavior")]
        public TabNavigation TabNavigation
        {
            get
            {
                return this.tabNavigation;
            }
            set
            {
                if (value != this.tabNavigation)
                {
                    this.tabNavigation = value;
                    this.NotifyPropChange(PropertyIds.TabNavigation);
                }
            }
        }

        /// <summary>
        /// Returns true if underlying properties are non-default.
        /// </summary>
        /// <returns>True if the properties are non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeTabNavigation()
        {
            return TabNavigation.Default != this.tabNavigation;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTabNavigation()
        {
            this.TabNavigation = TabNavigation.Default;
        }

        /// <summary>
        /// Never returns Default. A Default value here resolves to Cell through SettingsResolved.
        /// </summary>
        internal TabNavigation TabNavigationResolved
        {
            get
            {
                return this.SettingsResolved.TabNavigation;
            }
        }

        #endregion //TabNavigation

        #region TipStyleCell


/// <summary>
        /// Returns or sets an enumeration indicating whether tooltips will be shown for the cells.
        /// </summary>
        [LocalizedDescription("LD_P_UltraTreeColumnSettings_TipStyleCell")]
        [LocalizedCategory("LC_Behavior")]
        public TipStyleCell TipStyleCell
        {
            get
            {
                return this.tipStyleCell;
            }
            set
            {
                if (this.tipStyleCell != value)
                {
                    this.tipStyleCell = value;
                    this.NotifyPropChange(PropertyIds.TipStyleCell);
                }
            }
        }

        /// <summary>
        /// Returns true if underlying properties are non-default.
        /// </summary>
        /// <returns>True if the properties are non-default.</returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeTipStyleCell()
        {
            return TipStyleCell.Default != this.tipStyleCell;
        }

        /// <summary>
        /// Resets the property to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetTipStyleCell()
        {
            this.TipStyleCell = TipStyleCell.Default;
        }
        #endregion //TipStyleCell

        #region DesignMode

        /// <summary>
        /// False when no control is attached, for example while the settings are being
        /// deserialized.
        /// </summary>
        internal bool DesignMode
        {
            get
            {
                if (null == this.owningControl)
                    return false;

                return this.owningControl.IsDesignMode;
            }
        } 

        #endregion // DesignMode

        #region SettingsResolved

        /// <summary>
        /// Created lazily and kept for the life of this object, so values it has cached stay in
        /// place.
        /// </summary>
        internal ColumnSettingsSettingsResolved SettingsResolved
        {
            get
            {
                if (null == this.settingsResolved)
                    this.settingsResolved = new ColumnSettingsSettingsResolved(this);
                
                return this.settingsResolved;
            }
        }

		#endregion // SettingsResolved

		#region Internal / Private Methods / Properties

        /// <summary>
        /// In the OutlookExpress view style this picks the column set to display. It uses the root
        /// column set if that has columns, otherwise the set resolved for the top-level Nodes if
        /// that has columns, and otherwise the root set even when it is empty.
        /// </summary>
        internal UltraTreeColumnSet OutlookExpressDisplayColumnSet 
		{
			get
			{
				// Outside that view style the field is returned as it is, possibly null, and no
				// column set is created.
				if ( null == this.owningControl || ! this.owningControl.IsViewStyleOutlookExpress )
					return this.rootColumnSet;

				// The property, not the field, is read here, so in this view style a root column
				// set always exists after this line.
				UltraTreeColumnSet localColumnSet = this.RootColumnSet;
				if ( null != localColumnSet && localColumnSet.HasColumns )
					return localColumnSet;

				UltraTreeColumnSet parentColumnSet = this.owningControl.Nodes.ColumnSetResolved;
				if ( null != parentColumnSet && parentColumnSet.HasColumns )
					return parentColumnSet;

				return localColumnSet;
			}
        }

        /// <summary>
        /// Created on first use with this object as its owner, and kept from then on.
        /// </summary>
        internal EmbeddableEditorManager EditorManager
        {
            get
            {
                if ( null == this.embeddableEditorManager )
                    this.embeddableEditorManager = new EmbeddableEditorManager( this );

                return this.embeddableEditorManager;
            }
        }

		#region Reset Methods

		/// <summary>
		/// General reset method to reset all property values.
		/// </summary>
		public void Reset( )
		{
			// Resets every property through its own Reset method, so each raises its usual
			// notification when its value changes.
			this.ResetActiveCellAppearance( );
			this.ResetAllowCellEdit( );
			this.ResetAllowCellSizing( );
			this.ResetAllowCellSpanSizing( );
			this.ResetAllowColMoving( ); 
			this.ResetAllowLabelSizing( );
			this.ResetAllowLabelSpanSizing( );
			this.ResetAllowSorting();
			this.ResetAutoFitColumns( );
			this.ResetAutoGenerateColumnSets( );
			this.ResetBorderStyleCell( );
			this.ResetBorderStyleColumnHeader( );
			this.ResetCellAppearance( );
			this.ResetCellWrapText( );
			this.ResetColumnAutoSizeMode( );
			this.ResetColumnHeaderAppearance( );
			this.ResetColumnHeaderImageSize( );
			this.ResetColumnHeaderWrapText( );
			this.ResetColumnSets( );
            this.ResetHeaderStyle();
			this.ResetLabelPosition( );
			this.ResetLabelStyle( );
			this.ResetMultiSortModifierKey();
			this.ResetNullText( );
			// This follows ResetColumnSets, so a root set that is in the collection has already
			// been removed from it. The held object is still reset in place.
			this.ResetRootColumnSet( );
			this.ResetShowBandNodes( );
			this.ResetShowSortIndicators();
            this.ResetTabNavigation();
			this.ResetTipStyleCell();
			this.ResetTag();
        }

		/// <summary>
		/// Returns true if any of the properties are non-default.
		/// </summary>
		/// <returns>True if any of the properties are non-default.</returns>
		public bool ShouldSerialize()
		{
			// True if any property, or the Tag, is non-default. The designer uses this to decide
			// whether to write this object at all.
			return this.ShouldSerializeActiveCellAppearance() 
				|| this.ShouldSerializeAllowCellEdit() 
				|| this.ShouldSerializeAllowCellSizing( ) 
				|| this.ShouldSerializeAllowCellSpanSizing( ) 
				|| this.ShouldSerializeAllowColMoving( )  
				|| this.ShouldSerializeAllowLabelSizing( ) 
				|| this.ShouldSerializeAllowLabelSpanSizing( ) 
				|| this.ShouldSerializeAllowSorting()
				|| this.ShouldSerializeAutoFitColumns( ) 
				|| this.ShouldSerializeAutoGenerateColumnSets( ) 
				|| this.ShouldSerializeBorderStyleCell( ) 
				|| this.ShouldSerializeBorderStyleColumnHeader( ) 
				|| this.ShouldSerializeCellAppearance( ) 
				|| this.ShouldSerializeCellWrapText( ) 
				|| this.ShouldSerializeColumnAutoSizeMode( ) 
				|| this.ShouldSerializeColumnHeaderAppearance( ) 
				|| this.ShouldSerializeColumnHeaderImageSize( ) 
				|| this.ShouldSerializeColumnHeaderWrapText( ) 
				|| this.ShouldSerializeColumnSets( ) 
				|| this.ShouldSerializeHeaderStyle() 
				|| this.ShouldSerializeLabelPosition( ) 
				|| this.ShouldSerializeLabelStyle( ) 
				|| this.ShouldSerializeMultiSortModifierKey() 
				|| this.ShouldSerializeNullText( ) 
				|| this.ShouldSerializeRootColumnSet( ) 
				|| this.ShouldSerializeShowBandNodes( ) 
				|| this.ShouldSerializeShowSortIndicators() 
				|| this.ShouldSerializeTabNavigation( )
				|| this.ShouldSerializeTipStyleCell()
				|| this.ShouldSerializeTag();
        }
        #endregion



		/// <summary>
		/// Returns the string for the constructed object.
		/// </summary>
		/// <returns>An empty string.</returns>
		public override string ToString() 
		{
			// An empty string keeps the property grid from showing a type name beside the
			// expandable node.
			return string.Empty;
		}

        /// <summary>
        /// The control is passed on to the column sets only. Appearance holders pick up the
        /// control's Appearances the next time their getter runs.
        /// </summary>
        internal void InitControl(UltraTree owningControl)
        {
            this.owningControl = owningControl;

            if (null != this.columnSets)
                this.columnSets.InitControl(owningControl);
        }


        /// <summary>
        /// Handles when a sub object's properties changes.
        /// </summary>
        /// <param name="propChange">The property change information.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {                          
			// Determine which of our properties the change applies to and raise a
			// property change notification for it, factoring out the sub object.
			//
            PropertyIds propId = (PropertyIds)0;

			// The appearance checks come before the PropId fallback. A change raised by one of our
			// own appearances is reported under the owning property, such as CellAppearance,
			// rather than under the inner appearance property id.
			if (propChange.Source is AppearanceBase &&
                this.HasActiveCellAppearance &&
				propChange.Source == this.activeCellAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.ActiveCellAppearance;
			}
			else if ( propChange.Source is AppearanceBase &&
                this.HasCellAppearance &&
				propChange.Source == this.cellAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.CellAppearance;
			}
			else if ( propChange.Source is AppearanceBase &&
                this.HasColumnHeaderAppearance &&
				propChange.Source == this.columnHeaderAppearanceHolder.RootAppearance )
			{
				propId = PropertyIds.ColumnHeaderAppearance;
			}
			else if ( propChange.PropId is PropertyIds )
				propId = (PropertyIds)propChange.PropId;

            // The version is bumped from sub-object notifications, not from the BorderStyleCell
            // and BorderStyleColumnHeader setters, so it moves only when the change notification
            // is routed back through this handler.
            if (null != propChange.FindPropId(PropertyIds.BorderStyleColumnHeader) ||
                null != propChange.FindPropId(PropertyIds.BorderStyleCell))
            {
                this.DirtyBorderStyleVersionNumber();
            }

            // Only call NotifyPropChange for properties we know about, otherwise just
			// pass the change up
			if ( propId != (PropertyIds)0 )
				this.NotifyPropChange( propId, propChange );

			// The base handler is always called, so changes we do not map onto one of our own
			// property ids still reach the listeners.
			base.OnSubObjectPropChanged( propChange );
		}
        #endregion // Internal / Private Methods / Members

        #region ISerializable

        /// <summary>
        /// Implements the ISerializable interface and returns the data needed to serialize the object instance.
        /// </summary>
        /// <param name="info">An instance of <b>SerializationInfo</b> that contains information required to serialize the new <b>UltraTreeColumnSettings</b> instance.</param>
        /// <param name="context">An instance of the structure that contains the source and destination of the serialized stream associated with the new UltraTreeColumnSettings instance.</param>
        /// <seealso cref="UltraTreeColumnSettings(SerializationInfo,StreamingContext)"/>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, SerializationFormatter = true)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) 
        {

            // Each property is written only when its ShouldSerialize method reports a non-default
            // value. The deserialization constructor depends on this, since it starts from Reset.
            if (this.ShouldSerializeActiveCellAppearance())
                Utils.SerializeProperty(info, "ActiveCellAppearance", this.activeCellAppearanceHolder);

            if (this.ShouldSerializeAllowCellEdit())
                Utils.SerializeProperty(info, "AllowCellEdit", this.AllowCellEdit);

            if (this.ShouldSerializeAllowCellSizing())
                Utils.SerializeProperty(info, "AllowCellSizing", this.AllowCellSizing);

            if (this.ShouldSerializeAllowCellSpanSizing())
                Utils.SerializeProperty(info, "AllowCellSpanSizing", this.AllowCellSpanSizing);

            if (this.ShouldSerializeAllowColMoving())
                Utils.SerializeProperty(info, "AllowColMoving", this.AllowColMoving);

            if (this.ShouldSerializeAllowLabelSizing())
                Utils.SerializeProperty(info, "AllowLabelSizing", this.AllowLabelSizing);

            if (this.ShouldSerializeAllowLabelSpanSizing())
                Utils.SerializeProperty(info, "AllowLabelSpanSizing", this.AllowLabelSpanSizing);

            if (ShouldSerializeAllowSorting())
                Utils.SerializeProperty(info, "AllowSorting", this.AllowSorting);

            if (this.ShouldSerializeAutoFitColumns())
                Utils.SerializeProperty(info, "AutoFitColumns", this.AutoFitColumns);

            if (this.ShouldSerializeAutoGenerateColumnSets())
                Utils.SerializeProperty(info, "AutoGenerateColumnSets", this.AutoGenerateColumnSets);

            if (this.ShouldSerializeBorderStyleCell())
                Utils.SerializeProperty(info, "BorderStyleCell", this.borderStyleCell);

            if (this.ShouldSerializeBorderStyleColumnHeader())
                Utils.SerializeProperty(info, "BorderStyleColumnHeader", this.borderStyleColumnHeader);

            if (this.ShouldSerializeCellAppearance())
                Utils.SerializeProperty(info, "CellAppearance", this.cellAppearanceHolder);

            if (this.ShouldSerializeCellWrapText())
                Utils.SerializeProperty(info, "CellWrapText", this.CellWrapText);

            if (this.ShouldSerializeColumnAutoSizeMode())
				Utils.SerializeProperty( info, "ColumnAutoSizeMode", this.columnAutoSizeMode );

            if (this.ShouldSerializeColumnHeaderAppearance())
				Utils.SerializeProperty( info, "ColumnHeaderAppearance", this.columnHeaderAppearanceHolder );

            if (this.ShouldSerializeColumnHeaderImageSize())
				Utils.SerializeProperty( info, "ColumnHeaderImageSize", this.ColumnHeaderImageSize );

            if (this.ShouldSerializeColumnHeaderWrapText())
				Utils.SerializeProperty( info, "ColumnHeaderWrapText", this.ColumnHeaderWrapText );

            if (this.ShouldSerializeColumnSets())
                Utils.SerializeProperty(info, "ColumnSets", this.ColumnSets);

            if (this.ShouldSerializeHeaderStyle())
				Utils.SerializeProperty( info, "HeaderStyle", this.HeaderStyle );

            if (this.ShouldSerializeLabelPosition())
				Utils.SerializeProperty( info, "LabelPosition", this.LabelPosition );

            if (this.ShouldSerializeLabelStyle())
				Utils.SerializeProperty( info, "LabelStyle", this.LabelStyle );

			if ( this.ShouldSerializeMultiSortModifierKey() )
				Utils.SerializeProperty( info, "MultiSortModifierKey", this.MultiSortModifierKey );

            if (this.ShouldSerializeNullText())
				Utils.SerializeProperty( info, "NullText", this.NullText );

            // ShouldSerializeRootColumnSet returns false when the root set is in ColumnSets, so it
            // is never written twice. In that case only RootColumnSetIndex identifies it.
            if (this.ShouldSerializeRootColumnSet())
				Utils.SerializeProperty( info, "RootColumnSet", this.RootColumnSet );

            if (this.ShouldSerializeRootColumnSetIndex())
				Utils.SerializeProperty( info, "RootColumnSetIndex", this.RootColumnSetIndex );

            if (this.ShouldSerializeShowBandNodes())
				Utils.SerializeProperty( info, "ShowBandNodes", this.ShowBandNodes );

            if (this.ShouldSerializeShowSortIndicators())
				Utils.SerializeProperty( info, "ShowSortIndicators", this.ShowSortIndicators );

            if (ShouldSerializeTabNavigation())
                Utils.SerializeProperty(info, "TabNavigation", this.TabNavigation);

			if ( ShouldSerializeTipStyleCell())
				Utils.SerializeProperty( info, "TipStyleCell", this.TipStyleCell );

            if (this.ShouldSerializeTag())
            {
                this.SerializeTag(info, TagSerializationName);
            }

            // The virtual overload is called last, so entries from a derived class follow the base
            // entries in the stream.
            GetObjectData(info, context);
        } //GetObjectData

        /// <summary>
        /// This is the deserialization constructor.
        /// </summary>
        protected UltraTreeColumnSettings(SerializationInfo info, StreamingContext context)
        {
            // Reset runs first so that every field holds its default. Any name missing from the
            // stream then keeps that default, since GetObjectData writes only non-default values.
            this.Reset();

            // Entries are matched by name, so their order in the stream does not matter, and names
            // this switch does not know are ignored.
            SerializationInfoEnumerator e = info.GetEnumerator();
            while (e.MoveNext())
            {
				switch ( e.Name )
				{
					case "ActiveCellAppearance":
						// The holders read here have no change handler yet.
						// IDeserializationCallback.OnDeserialization attaches it once the whole
						// graph has been read.
						this.activeCellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( e, typeof( AppearanceHolder ), null );
						break;
					case "AllowCellEdit":
						this.allowCellEdit = (AllowCellEdit)Utils.DeserializeProperty( e, typeof( AllowCellEdit ), this.allowCellEdit );
						break;
					case "AllowCellSizing":
						this.allowCellSizing = (LayoutSizing)Utils.DeserializeProperty( e, typeof( LayoutSizing ), this.allowCellSizing );
						break;
					case "AllowCellSpanSizing":
						this.allowCellSpanSizing = (GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( e, typeof( GridBagLayoutAllowSpanSizing ), this.allowCellSpanSizing );
						break;
					case "AllowSorting":
						this.allowSorting = (DefaultableBoolean)Utils.DeserializeProperty( e, typeof( DefaultableBoolean ), this.allowSorting );
						break;
					case "AllowColMoving":
						this.allowColMoving = (GridBagLayoutAllowMoving)Utils.DeserializeProperty( e, typeof( GridBagLayoutAllowMoving ), this.allowColMoving );
						break;
					case "AllowLabelSizing":
						this.allowLabelSizing = (LayoutSizing)Utils.DeserializeProperty( e, typeof( LayoutSizing ), this.allowLabelSizing );
						break;
					case "AllowLabelSpanSizing":
						this.allowLabelSpanSizing = (GridBagLayoutAllowSpanSizing)Utils.DeserializeProperty( e, typeof( GridBagLayoutAllowSpanSizing ), this.allowLabelSpanSizing );
						break;
					case "AutoFitColumns":
						this.autoFitColumns = (AutoFitColumns)Utils.DeserializeProperty( e, typeof( AutoFitColumns ), this.autoFitColumns );
						break;
					case "AutoGenerateColumnSets":
						this.autoGenerateColumnSets = (bool)Utils.DeserializeProperty( e, typeof( bool ), this.autoGenerateColumnSets );
						break;
					case "BorderStyleCell":
						this.borderStyleCell = (UIElementBorderStyle)Utils.DeserializeProperty( e, typeof( UIElementBorderStyle ), this.borderStyleCell );
						break;
					case "BorderStyleColumnHeader":
						this.borderStyleColumnHeader = (UIElementBorderStyle)Utils.DeserializeProperty( e, typeof( UIElementBorderStyle ), this.borderStyleColumnHeader );
						break;
					case "CellAppearance":
						this.cellAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( e, typeof( AppearanceHolder ), null );
						break;
					case "CellWrapText":
						this.cellWrapText = (DefaultableBoolean)Utils.DeserializeProperty( e, typeof( DefaultableBoolean ), this.cellWrapText );
						break;
					case "ColumnAutoSizeMode":
						this.columnAutoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( e, typeof( ColumnAutoSizeMode ), this.columnAutoSizeMode );
						break;
					case "ColumnHeaderAppearance":
						this.columnHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( e, typeof( AppearanceHolder ), this.columnHeaderAppearanceHolder );
						break;
					case "ColumnHeaderImageSize":
						this.columnHeaderImageSize = (Size)Utils.DeserializeProperty( e, typeof( Size ), this.columnHeaderImageSize );
						break;
					case "ColumnHeaderWrapText":
						this.columnHeaderWrapText = (DefaultableBoolean)Utils.DeserializeProperty( e, typeof( DefaultableBoolean ), this.columnHeaderWrapText );
						break;
					case "ColumnSets":
						this.columnSets = (ColumnSetsCollection)Utils.DeserializeProperty( e, typeof( ColumnSetsCollection ), this.columnSets );
						break;
					case "HeaderStyle":
						// Unlike the other cases, this passes the literal HeaderStyle.Default as
						// the fallback instead of the current field. After Reset the two are the
						// same value.
						this.headerStyle = (HeaderStyle)Utils.DeserializeProperty( e, typeof( HeaderStyle ), HeaderStyle.Default );
						break;
					case "LabelPosition":
						this.labelPosition = (NodeLayoutLabelPosition)Utils.DeserializeProperty( e, typeof( NodeLayoutLabelPosition ), this.labelPosition );
						break;
					case "LabelStyle":
						this.labelStyle = (NodeLayoutLabelStyle)Utils.DeserializeProperty( e, typeof( NodeLayoutLabelStyle ), this.labelStyle );
						break;
					case "MultiSortModifierKey":
						// This writes the field directly and skips the modifier check in the
						// MultiSortModifierKey setter, so a stored value goes in unchecked.
						this.multiSortModifierKey = (Keys)Utils.DeserializeProperty( e, typeof( Keys ), this.multiSortModifierKey );
						break;
					case "NullText":
						// A null read here is allowed, because the NullText getter turns null into
						// an empty string.
						this.nullText = (string)Utils.DeserializeProperty( e, typeof( string ), this.nullText );
						break;
					case "RootColumnSet":
						// The root column set arrives as its own object. rootColumnSetIndex stays
						// at -1 after Reset unless it is set afterwards.
						this.rootColumnSet = (UltraTreeColumnSet)Utils.DeserializeProperty( e, typeof( UltraTreeColumnSet ), this.rootColumnSet );
						break;
					case "RootColumnSetIndex":
						this.rootColumnSetIndex = (int)Utils.DeserializeProperty( e, typeof( int ), this.rootColumnSetIndex );
						break;
					case "ShowBandNodes":
						this.showBandNodes = (ShowBandNodes)Utils.DeserializeProperty( e, typeof( ShowBandNodes ), this.showBandNodes );
						break;
					case "ShowSortIndicators":
						this.showSortIndicators = (DefaultableBoolean)Utils.DeserializeProperty( e, typeof( DefaultableBoolean ), this.showSortIndicators );
						break;
					case "TabNavigation":
						this.tabNavigation = (TabNavigation)Utils.DeserializeProperty( e, typeof( TabNavigation ), this.tabNavigation );
						break;
					case "TipStyleCell":
						this.tipStyleCell = (TipStyleCell)Utils.DeserializeProperty( e, typeof( TipStyleCell ), this.tipStyleCell );
						break;
					case TagSerializationName:
                        this.DeserializeTag(info, TagSerializationName);
						break;
				}
            }
        }

        /// <summary>
        /// Allows derived classes to add their own data to the serialization info.
        /// </summary>
        /// <param name="info">The serialization info to populate.</param>
        /// <param name="context">The destination of the serialized stream.</param>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, SerializationFormatter = true)]
        protected virtual void GetObjectData(SerializationInfo info, StreamingContext context) 
        {
        } //GetObjectData


        /// <summary>
        /// This runs after the whole object graph is deserialized. Only then can the change
        /// handlers be attached and the column sets be given the owning control.
        /// </summary>
        void IDeserializationCallback.OnDeserialization(Object sender)
        {
            if (activeCellAppearanceHolder != null)
                this.activeCellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.cellAppearanceHolder != null)
                this.cellAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            
            if (this.columnHeaderAppearanceHolder != null)
                this.columnHeaderAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.rootColumnSet != null)
                this.rootColumnSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            if (this.columnSets != null)
            {
                // owningControl is null unless it was set before this point. InitControl can give
                // the control to the column sets again later.
                this.columnSets.InitControl( this.owningControl );
                this.columnSets.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

            // The virtual hook runs last, after every handler is attached, so a derived class sees
            // a fully wired object.
            OnDeserialization();
        }

        /// <summary>
        /// Invoked after the object has been deserialized.
        /// </summary>
        protected virtual void OnDeserialization()
        {
        }

        #endregion


        #region OnDispose
        /// <summary>
        /// Handles when a sub object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
			// Handlers are detached before the references are dropped, so disposed sub-objects no
			// longer call back into this object.
			if (this.cellAppearanceHolder != null)
			{
				this.cellAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.cellAppearanceHolder = null;
            }

            if (this.columnHeaderAppearanceHolder != null)
			{
				this.columnHeaderAppearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.columnHeaderAppearanceHolder = null;
            }

            if (null != this.columnSets)
            {
                this.columnSets.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.columnSets = null;
            }

			if ( null != rootColumnSet )
			{
				this.rootColumnSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                this.rootColumnSet = null;
            }		
		}
		#endregion // OnDispose

        #region BorderStyleVersionNumber
        /// <summary>
        /// A number to compare against a copy taken earlier. A difference means BorderStyleCell or
        /// BorderStyleColumnHeader changed in the meantime.
        /// </summary>
        internal int BorderStyleVersionNumber
        {
            get
            {
                return this.borderStyleVersionNumber;
            }
        } 

        /// <summary>
        /// Each border style change bumps this counter so that holders of an older number can tell
        /// their cached border data is stale. At Int32.MaxValue it wraps to Int32.MinValue instead
        /// of overflowing, so only inequality with a stored number means anything, not order.
        /// </summary>
        internal void DirtyBorderStyleVersionNumber()
        {
            if (this.borderStyleVersionNumber == Int32.MaxValue)
                this.borderStyleVersionNumber = Int32.MinValue;
            else
                this.borderStyleVersionNumber++;
        }
        #endregion // BorderStyleVersionNumber
	}
}
