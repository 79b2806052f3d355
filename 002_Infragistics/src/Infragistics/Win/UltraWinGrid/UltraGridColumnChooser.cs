#region Using directives

using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Data; 
using System.Text;
using System.Text.RegularExpressions;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using GridUtils = Infragistics.Win.UltraWinGrid.Utilities;

using System.Diagnostics.CodeAnalysis;
using System.Globalization;

#endregion //Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Column chooser class.
	/// </summary>
	[ToolboxBitmapAttribute(typeof(UltraGridBase), "ToolboxBitmaps.CLR2.UltraGridColumnChooser.png")]
	[Infragistics.Shared.LocalizedDescription("LD_UltraGridColumnChooser")]
	[DefaultProperty("SourceGrid")]
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[Infragistics.Shared.AccessibilityDescription("UltraGridColumnChooser")]
	[Designer("Infragistics.Win.UltraControlDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb")]
	public class UltraGridColumnChooser : System.Windows.Forms.Control, 
	ISupportInitialize, 
	Infragistics.Shared.IUltraLicensedComponent
	{
		#region Variables
		/// <summary>
		/// Column name constant for the Value column.
		/// </summary>
		internal const string VALUE_COLUMN = "Value";

		/// <summary>
		/// Column name constant for the Visible column.
		/// </summary>
		internal const string VISIBLE_COLUMN = "Visible";

		/// <summary>
		/// Initial column display order.
		/// </summary>
		private const ColumnDisplayOrder DEFAULT_COLUMN_DISPLAY_ORDER = 
			Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical;

		/// <summary>
		/// Cached license reference.
		/// </summary>
		private Infragistics.Shared.UltraLicense license = null;

		/// <summary>
		/// Refers to the source grid.
		/// </summary>
		private UltraGridBase sourceGrid = null;

		/// <summary>
		/// The source grid that we currently have the event handler hooked into.
		/// </summary>
		/// <remarks>
		/// <para class="note">Note: The source grid may have been disposed and thus we cannot reference it</para>
		/// </remarks>
		private UltraGridBase lastHookedIntoGrid = null;

		/// <summary>
		/// The most recent band that was selected.
		/// </summary>
		private UltraGridBand currentBand = null;

		/// <summary>
		/// Used purely for serialization of the CurrentBand property.
		/// </summary>
		private string serializedCurrentBandKey = null;

		/// <summary>
		/// The multiple band support setting.
		/// </summary>
		private MultipleBandSupport multipleBandSupport = MultipleBandSupport.ShowBandSelectionUI;

		/// <summary>
		/// This is the UltraGrid that we use to display the column chooser window.
		/// </summary>
		private UltraGrid displayGrid;

		/// <summary>
		/// The combo box used to select bands in the UI.
		/// </summary>
		private System.Windows.Forms.ComboBox comboBoxBandSelector;

		/// <summary>
		/// The order in which the columns are displayed.
		/// </summary>
		private ColumnDisplayOrder columnDisplayOrder;

		/// <summary>
		/// True while the control is being initialized.
		/// </summary>
		private bool isInitializing;

		/// <summary>
		/// True when the control is drawn as the active drop target.
		/// </summary>
		internal bool drawAsActive;

		/// <summary>
		/// True when the data structure of the display grid has to be recreated.
		/// </summary>
		private bool needsReinitialization = true;

		/// <summary>
		/// The SyncLookWithSourceGrid setting.
		/// </summary>
		private bool syncLookWithSourceGrid = true;

		/// <summary>
		/// True when the appearances of the source grid have to be applied again.
		/// </summary>
		private bool needsToApplySourceGridAppearances = true;

		/// <summary>
		/// The Style setting.
		/// </summary>
		private ColumnChooserStyle style = ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes;
		#endregion Variables

		#region UltraGridColumnChooser

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraGridColumnChooser"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Reliability", "CA2000:DisposeObjectsBeforeLosingScope", Justification="<Pending>")]
		public UltraGridColumnChooser()
		{
			// Obtain and validate the object's license.
			//
			try 
			{
				// Validation can fail with a missing license file. That case is tolerated here,
				// and the license member then stays null.
				license = System.ComponentModel.LicenseManager.Validate(typeof(UltraGridColumnChooser), this) as Infragistics.Shared.UltraLicense;		
			}
			catch(System.IO.FileNotFoundException) 
			{
				// Ignore the file not found exception. In this case the license will be setup in the Grid
			}

			// This call is required by the Windows.Forms Designer.
			this.InitializeComponent();

			// The display grid and combo box are added as child controls only once. Fill docking
			// is resolved against the top-docked combo box when the combo box is shown.
			if ( !this.Controls.Contains(this.DisplayGrid))
				this.Controls.Add( this.DisplayGrid );

			if ( !this.Controls.Contains(comboBoxBandSelector ))
				this.Controls.Add(comboBoxBandSelector);
			
			this.InitializeDisplayGrid();

			// The control gets its own binding context so that SetDataBinding on the display grid
			// works before the control is placed on a form.
			this.BindingContext = new BindingContext();

			this.displayGrid.CreationFilter = new ColumnChooserGridCreationFilter( this );
			this.displayGrid.DrawFilter = new ColumnChooserGridDrawFilter( this );
		}

		/// <summary>
		/// Called when the source grid has had one of its properties changed.
		/// </summary>
		/// <param name="sender">The source grid.</param>
		/// <param name="e">Property change info.</param>
		private void sourceGrid_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// If either grid or this control is gone, the link to the source is dropped. Setting
			// SourceGrid to null unhooks these handlers, so no further notifications arrive.
			if ( this.SourceGrid == null || this.SourceGrid.IsDisposed || this.IsDisposed || this.displayGrid == null || displayGrid.IsDisposed )
			{
				this.SourceGrid = null;
				return;
			}
			
			// Appearance and override changes only need the look reapplied, not the rows rebuilt.
			// The early return skips all structural checks for such changes while
			// SyncLookWithSourceGrid is on.
			if ( this.SyncLookWithSourceGrid )
			{
				if ( e.ChangeInfo.FindSource(typeof(AppearanceBase)) != null 
					|| e.ChangeInfo.FindSource(typeof(Appearance)) != null 
					|| e.ChangeInfo.FindSource(typeof(LinkedAppearance)) != null 
					|| e.ChangeInfo.FindSource(typeof(UltraGridOverride)) != null )
				{
					this.SetNeedsToApplySourceGridAppearances( );
					return;
				}
			}

			// Other property types that we should check for and then determine
			// if we need to reinitialize the full component or simply notify the
			// paint elements of a change.
			//
			Type [] types = new Type[3];
			types[0] = typeof(UltraGridColumn);
			types[1] = typeof(ColumnsCollection);
			types[2] = typeof(UltraGridBand);

			PropertyIds [] properties = new PropertyIds[9];

			properties[0] = PropertyIds.Hidden;
			properties[1] = PropertyIds.IsGroupByColumn;
			properties[2] = PropertyIds.SortIndicator;
			properties[3] = PropertyIds.HiddenWhenGroupBy;
			properties[4] = PropertyIds.GroupByColumnsHidden;

			// columns/bands collection
			properties[5] = PropertyIds.Add;
			properties[6] = PropertyIds.Remove;
			properties[7] = PropertyIds.Clear;

			properties[8] = PropertyIds.ExcludeFromColumnChooser;
			
			List<PropertyIds> reinitPropsList = new List<PropertyIds>( 4 );
			reinitPropsList.Add( PropertyIds.Add );
			reinitPropsList.Add( PropertyIds.Remove );
			reinitPropsList.Add( PropertyIds.Clear );
			reinitPropsList.Add( PropertyIds.ExcludeFromColumnChooser );

			// When column display order is set to SameAsGrid, and the visible positions of the columns 
			// in the source grid changes, we need to update.
			// 
			if ( ColumnDisplayOrder.SameAsGrid == this.ColumnDisplayOrder )
				reinitPropsList.Add( PropertyIds.VisiblePosition );

			PropertyIds[] reinitializationProperties = reinitPropsList.ToArray( );

			bool needsReinitialization = false;
			bool shouldResetElements = false;
			bool typeHandled = false;

			// The property-id checks below only count when the change comes from a column, a
			// columns collection or a band. Ids such as Add or Clear can also come from unrelated
			// collections.
			foreach (Type type in types)
			{
				if (e.ChangeInfo.FindSource(type) != null)
				{
					typeHandled = true;
					break;
				}
			}

			if (typeHandled == true )
			{
				foreach (PropertyIds propid in reinitializationProperties)
				{
					if (e.ChangeInfo.FindPropId(propid) != null)
					{
						needsReinitialization = true;
						shouldResetElements = true;
						break;
					}
				}

				if (needsReinitialization == false)
				{
					// At this point we have a change that signals that we might 
					// need to rebuild the data structure, we'll check the 
					// properties we care about for those types, and continue.
					//
					foreach (PropertyIds propid in properties)
					{
						if (e.ChangeInfo.FindPropId(propid) != null)
						{
							needsReinitialization = true;
							break;
						}
					}

				}
			}

			PropertyIds [] dataChanges = new PropertyIds[] { PropertyIds.DataSource, PropertyIds.DataMember };

			foreach (PropertyIds propid in dataChanges)
			{
				if (e.ChangeInfo.FindPropId(propid) != null)
				{
					this.needsReinitialization = true;
					break;
				}
			}

			// This checks two flags. The local needsReinitialization is set only when a column,
			// columns collection or band change carries one of the listed property ids. The field
			// this.needsReinitialization is set by a DataSource or DataMember change, or is still
			// pending from an earlier call. Either one leads to a rebuild or a refresh.
			if ((needsReinitialization == true && typeHandled == true) || this.needsReinitialization == true)
			{
				// If the style only lists the hidden columns or the structure itself
				// has changed then we need to re-create the data structures.
				//
				if (this.Style == ColumnChooserStyle.HiddenColumnsOnly || shouldResetElements == true)
					SetNeedsReinitialization();
				else
				{
					// Since we're just changing the visibility of one 
					// of the rows, we don't want to recreate the data structure
					// since the end result would be that it would clear the
					// check in the UI even though they checked it. We'll just
					// simply refresh the rows in that case.
					//
					this.displayGrid.Rows.Refresh(RefreshRow.FireInitializeRow, true);

					// Since the row can change due to the band hidden state changing, we need to
					// allow the cell child elements cache to be refreshed.
					//
					this.displayGrid.DisplayLayout.BumpCellChildElementsCacheVersion();
					this.displayGrid.DisplayLayout.UIElementInternal.DirtyChildElements();
				}
			}
			else
				this.displayGrid.DisplayLayout.UIElementInternal.DirtyChildElements();
		}

		/// <summary>
		/// Called when the grid is disposed.
		/// </summary>
		/// <param name="sender">The grid that was disposed.</param>
		/// <param name="e">Event arguments.</param>
		private void sourceGrid_Disposed(object sender, EventArgs e)
		{
			// The grid was disposed so just null out the reference.
			//
			this.SourceGrid = null;
		}

		/// <summary>
		/// Invoked when a row is being initialized.
		/// </summary>
		/// <param name="sender">The grid being initialized.</param>
		/// <param name="e">Contains the row being initialized.</param>
		private void displayGrid_InitializeRow(object sender, InitializeRowEventArgs e)
		{
			if ( !e.Row.Cells.Exists(VISIBLE_COLUMN) )
				return;

			UltraGridCell visibleCell = e.Row.Cells[VISIBLE_COLUMN];

			object target = ColumnBandHolder.GetWrappedValue( e.Row.Cells[VALUE_COLUMN] );

			if (target is UltraGridColumn )
			{
				UltraGridColumn column = (UltraGridColumn)target;
				visibleCell.Value = !column.Hidden;
				// When the band is hidden, do not allow the user to modify the cell.
				//
				visibleCell.Row.Activation = (column.Band.HiddenResolved ? Activation.NoEdit : Activation.AllowEdit);
			}
			else if (target is UltraGridBand)
			{
				UltraGridBand band = (UltraGridBand)target;
				visibleCell.Value = !band.HiddenResolved;
				// The root band never shows a check box; child bands only show one
				// when the style includes child bands.
				//
				visibleCell.Hidden = band.IsRootBand || ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes != this.Style;

				// A child band under a hidden parent band is read-only for the same reason.
				visibleCell.Row.Activation = band.ParentBand != null && band.ParentBand.HiddenResolved ? Activation.NoEdit : Activation.AllowEdit;

				// In band-selector mode with a band chosen, band rows without a check box are
				// hidden entirely. The band is already shown by the combo box.
				e.Row.Hidden = visibleCell.Hidden == true && this.CurrentBand != null && this.comboBoxBandSelector != null && this.comboBoxBandSelector.Visible == true;
			}			
		}

		/// <summary>
		/// Invoked when the grid is being layed out so we can hide the header and do other
		/// initialization steps.
		/// </summary>
		/// <param name="sender">The grid raising the event.</param>
		/// <param name="e">Event args.</param>
		private void displayGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			InitializeDisplayGridLayout();
		}

		/// <summary>
		/// Used to toggle the check state of the specified cell.
		/// </summary>
		/// <param name="cell">The Visible cell to toggle.</param>
		private static void ToggleVisibleCellCheckState(UltraGridCell cell)
		{			
			if (UltraGridColumnChooser.VISIBLE_COLUMN == cell.Column.Key)
			{
				EmbeddableEditorBase editor = cell.EditorResolved;
				// While the check box editor is in edit mode, its value can be ahead of the cell
				// value. Reading the editor avoids toggling twice from a stale state.
				object obj = (editor != null && editor.IsInEditMode) ? editor.Value : cell.Value;
				// A null value, as in a freshly created row, counts as unchecked. Clicking it
				// therefore shows the item.
				bool val = obj is bool ? (bool)obj : false;
				bool newVal = (editor != null && editor.IsInEditMode) ? val : !val;

				object target = ColumnBandHolder.GetWrappedValue( cell.Row.Cells[VALUE_COLUMN] );

				if (target is UltraGridColumn )
				{
					UltraGridColumn column = (UltraGridColumn)target;
					// Visibility is changed through the source grid's own layout, not by writing
					// the cell. The grid can then apply its rules and raise its own notifications.
					column.Layout.Grid.ColumnChooser_SetHidden( column, !newVal );
				}
				else if (target is UltraGridBand )
				{
					UltraGridBand band = (UltraGridBand)target;
					band.Layout.Grid.ColumnChooser_SetHidden( band, !newVal );
				}
				
				if (cell.IsInEditMode)
					cell.ExitEditMode();

				// Ensure that, even after performing the ColumnChooser_SetHidden methods, the state of 
				// the checkbox is in sync with the value of the Hidden property.
				// 
				cell.Layout.Rows.Refresh(RefreshRow.FireInitializeRow, true);					
			}

			return;
		}

		/// <summary>
		/// Invoked when the value of a cell is changed.
		/// </summary>
		/// <param name="sender">The grid raising the event.</param>
		/// <param name="e">CellEventArgs instance.</param>
		private void displayGrid_CellChange(object sender, CellEventArgs e)
		{
			// Group-by and other non-data rows have no Visible cell to toggle.
			if ( !e.Cell.Row.IsDataRow )
				return;

			UltraGridColumnChooser.ToggleVisibleCellCheckState( e.Cell );
		}

		/// <summary>
		/// Invoked when a key has been pressed on the column chooser grid.
		/// </summary>
		/// <param name="sender">The grid raising the event.</param>
		/// <param name="e">KeyEventArgs instance.</param>
		private void displayGrid_KeyDown(object sender, KeyEventArgs e)
		{
				if( Keys.Space == e.KeyCode )
				{
					if (!e.Control && !e.Alt)
					{
						if (this.displayGrid != null)
						{
							UltraGridRow activeRow = this.displayGrid.ActiveRow;
							if (activeRow != null)
							{
								UltraGridCell activeCell = this.displayGrid.ActiveCell;
								// When a cell is in edit mode, the editor handles Space itself.
								// Toggling here as well would flip the value twice.
								if (activeCell == null || !activeCell.IsInEditMode)
								{
									UltraGridCell cell = activeRow.Cells.Exists(UltraGridColumnChooser.VISIBLE_COLUMN) ? activeRow.Cells[UltraGridColumnChooser.VISIBLE_COLUMN] : null;
									// Skips read-only rows, such as columns of hidden bands, and
									// band rows whose check box is hidden.
									if (cell != null && cell.CanBeModified && !cell.InternalHidden)
									{
										UltraGridColumnChooser.ToggleVisibleCellCheckState(cell);
										e.Handled = true;
									}
								}
							}
						}
					}
				}
				
		}

		/// <summary>
		/// Invoked when the mouse is clicked on the Column chooser grid.
		/// </summary>
		/// <param name="sender">The grid raising the event.</param>
		/// <param name="e">Event arguments.</param>
		private void displayGrid_Click(object sender, EventArgs e)
		{
			// For mouse button clicks, it is more appropriate to use the
			// Click event instead of the MouseDown event, hence we are
			// using the Click event to handle the situation of the user clicking on the
			// Visible (check box) column.			
			//
			if (null==this.displayGrid || null==this.displayGrid.DisplayLayout)
				return;
						
			// Convert the mouse position into the coordinates of the grid's
			// editor container control.
			//
			Point clientPt = displayGrid.EditorContainerControl.PointToClient( Control.MousePosition );

			UIElement baseElement = displayGrid.DisplayLayout.UIElementInternal;
			UIElement element = baseElement != null ? baseElement.ElementFromPoint(clientPt ) : null;
			
			element = element == null ? null : element.GetAncestor( typeof(CellUIElementBase) );

			UltraGridCell cell = element == null ? null : element.GetContext( typeof(UltraGridCell) ) as UltraGridCell;	
				
			// Verify that the cell is of the Visible column.
			if (cell != null && UltraGridColumnChooser.VISIBLE_COLUMN == cell.Column.Key)
			{
				// Only do the editing action if the cell is not in edit mode and can be
				// modified, and the UI element is not disabled.
				// 
				if ( !cell.IsInEditMode && cell.CanBeModified )
				{
					// A disabled check box element must not toggle, even when the cell itself
					// allows modification.
					if ( null == element || element.Enabled )
					{
						ToggleVisibleCellCheckState( cell );
					}
				}
			}
		}

		/// <summary>
		/// Invoked when the selected item on the comboBoxBandSelector has been changed.
		/// </summary>
		/// <param name="sender">The combo box raising the event.</param>
		/// <param name="e">Event arguments.</param>
		private void comboBoxBandSelector_SelectedIndexChanged(object sender, EventArgs e)
		{
			//Update the columns collection to only include the selected
			//band's columns.
			//
			ColumnBandHolder cbh = this.comboBoxBandSelector.SelectedItem as ColumnBandHolder; 
				
			// Choosing the "all bands" entry wraps a band collection, not a band, so the cast
			// yields null. That switches to the all-bands display.
			this.CurrentBand = cbh == null ? null : cbh.Value as UltraGridBand;			
		}

		#region InitializeComponent

		/// <summary>
		/// Initializes the underlying UltraGrid and ComboBox.
		/// </summary>
		[SuppressMessage( "Microsoft.Usage", "CA2214", Justification = "This is not a virtual method." )]
		private void InitializeComponent()
		{
			this.displayGrid = new Infragistics.Win.UltraWinGrid.ColumnChooserGrid();
			this.comboBoxBandSelector = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.displayGrid)).BeginInit();
			// 
			// displayGrid
			// 
			this.displayGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.displayGrid.Location = new System.Drawing.Point(17, 17);
			this.displayGrid.Name = "displayGrid";
			this.displayGrid.SyncWithCurrencyManager = false;
			this.displayGrid.TabIndex = 0;
			this.displayGrid.Text = "ultraGrid1";
			this.displayGrid.CellChange += new CellEventHandler(displayGrid_CellChange);
			this.displayGrid.InitializeLayout += new InitializeLayoutEventHandler(displayGrid_InitializeLayout);
			this.displayGrid.InitializeRow += new InitializeRowEventHandler(displayGrid_InitializeRow);
			this.displayGrid.KeyDown += new KeyEventHandler(displayGrid_KeyDown);
			this.displayGrid.Click += new EventHandler(displayGrid_Click);

			this.comboBoxBandSelector.Dock = DockStyle.Top;
            this.comboBoxBandSelector.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxBandSelector.Location = new System.Drawing.Point(123, 17);
            this.comboBoxBandSelector.Name = "comboBoxBandSelector";
            this.comboBoxBandSelector.TabIndex = 0;
            this.comboBoxBandSelector.Visible = false;
            this.comboBoxBandSelector.SelectedIndexChanged += new System.EventHandler(this.comboBoxBandSelector_SelectedIndexChanged);
			// 
			// UltraGridColumnChooser
			// 			
			((System.ComponentModel.ISupportInitialize)(this.displayGrid)).EndInit();

		}
		#endregion // InitializeComponent
		#endregion UltraGridColumnChooser

		#region Non-Browsable Properties

		#region SourceGrid

		/// <summary>
		/// Indicates the grid whose columns are displayed by the column chooser.
		/// </summary>
		[DefaultValue(null)]
		[TypeConverter(typeof(ColumnChooserSourceGridFilter))]
		public UltraGridBase SourceGrid
		{
			get 
			{
				return this.sourceGrid;
			}

			set
			{
				if ( this.sourceGrid != value )
				{
					this.UnhookFromSourceGrid();

					this.sourceGrid = value;					
					
					this.SetNeedsReinitialization( );
				}				
			}
		}
		#endregion SourceGrid

		#region DisplayLayout
		/// <summary>
		/// Layout that determines the display of the control.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Layout")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraGridColumnChooser_P_DisplayLayout")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraGridLayout DisplayLayout
		{
			get 
			{
				return this.DisplayGrid.DisplayLayout;
			}
		}
		#endregion DisplayLayout

		#region DisplayGrid

		/// <summary>
		/// The UltraGrid used to display the UltraGridColumnChooser's UI.
		/// </summary>
		internal UltraGrid DisplayGrid
		{
			get 
			{
				return this.displayGrid;
			}
		}
		#endregion DisplayGrid

		#region CurrentBand
		//---------------------------------------------------------
		//  CurrentBand Property
		//---------------------------------------------------------
		/// <summary>
		///	Indicates the current band that the columns are being return from.
		/// </summary>
		[Browsable(false)]
		[DefaultValue( null )]		
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraGridBand CurrentBand
		{
			get 
			{ 
				return this.currentBand;
			}			
			set 
			{ 		
				if (value != this.currentBand)
				{	
					// Only bands whose layout belongs to the current SourceGrid are accepted. A
					// band from another grid would have nothing matching it in the rebuilt data
					// structure.
					if (value != null && value.Layout.Grid != this.SourceGrid)
						throw new ArgumentException( "CurrentBand must be a valid band from the SourceGrid.", "CurrentBand" );
				
					this.currentBand = value;					
					// The key is kept alongside the band so that designer serialization can store
					// a string rather than the band object.
					this.serializedCurrentBandKey = this.currentBand != null ? this.currentBand.Key : null;
					this.SetNeedsReinitialization( );
				}
			}
		}
		#endregion CurrentBand

		#region SerializedCurrentBandKey

		/// <summary>
		/// Returns the serialized currentBand key.
		/// </summary>
		[Browsable(false), 
		EditorBrowsable(EditorBrowsableState.Never)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public string SerializedCurrentBandKey
		{
			get
			{
				return this.serializedCurrentBandKey;
			}
			set
			{
				this.serializedCurrentBandKey = value;
			}
		}

		/// <summary>
		/// Indicates if the SerializedCurrentBandKey should be serialized.
		/// </summary>
		protected bool ShouldSerializeSerializedCurrentBandKey( )
		{
			// An empty key is treated as having no band to restore, so it is not serialized.
			return this.serializedCurrentBandKey != null && this.serializedCurrentBandKey.Length > 0;
		}

		#endregion SerializedCurrentBandKey

		#region MultipleBandSupport

		/// <summary>
		/// Indicates the UI of the UltraGridColumnChooser.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraGridColumnChooser_P_MultipleBandSupport")]
		public MultipleBandSupport MultipleBandSupport
		{
			get
			{
				return this.multipleBandSupport;
			}
			set
			{
				if (value != this.multipleBandSupport)
				{
					GridUtils.ValidateEnum( typeof(MultipleBandSupport), value );

					this.multipleBandSupport = value;
					this.SetNeedsReinitialization();
				}
			}
		}

		/// <summary>
		/// Indicates if the MultipleBandSupport should be serialized.
		/// </summary>
		protected bool ShouldSerializeMultipleBandSupport( )
		{
			return MultipleBandSupport.ShowBandSelectionUI != this.multipleBandSupport;
		}

		#endregion MultipleBandSupport

		#region Style

		/// <summary>
		/// Indicates if checkboxes are shown as well as the style of UI for selecting child bands.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraGridColumnChooser_P_Style")]
		public ColumnChooserStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				if ( value != this.style )
				{
					GridUtils.ValidateEnum( typeof( ColumnChooserStyle ), value );

					this.style = value;
					this.SetNeedsReinitialization();
				}
			}
		}

		/// <summary>
		/// Indicates if the Style should be serialized.
		/// </summary>
		protected bool ShouldSerializeStyle( )
		{
			return ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes != this.style;
		}

		#endregion Style

		#region SyncLookWithSourceGrid

		/// <summary>
		/// Indicates if the look of the control is synchronized with the source grid.
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Appearance")]
		[
		Infragistics.Shared.LocalizedDescription("LD_UltraGridColumnChooser_P_SyncLookWithSourceGrid")
		]
		public bool SyncLookWithSourceGrid
		{
			get
			{
				return this.syncLookWithSourceGrid;
			}
			set
			{
				if ( value != this.syncLookWithSourceGrid )
				{
					this.syncLookWithSourceGrid = value;
					
					this.SetNeedsReinitialization( );
				}
			}
		}

		/// <summary>
		/// Indicates if the SyncLookWithSourceGrid should be serialized.
		/// </summary>
		protected bool ShouldSerializeSyncLookWithSourceGrid( )
		{
			return ! this.syncLookWithSourceGrid;
		}

		#endregion SyncLookWithSourceGrid

		#region CurrentSelectedItem
		/// <summary>
		/// Returns the object that the currently selected row refers to.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public object CurrentSelectedItem
		{
			get
			{
				object ret = null;

				if ( null != this.DisplayGrid  && null != this.DisplayGrid  )
				{
					UltraGridRow row = this.DisplayGrid.ActiveRow;

					if ( null != row && row.Cells.Exists( VALUE_COLUMN ) )
						ret = ColumnBandHolder.GetWrappedValue( row.Cells[VALUE_COLUMN] );
				}

				return ret;
			}
		}
		#endregion CurrentSelectedItem

		/// <summary>
		/// The name of the StyleLibrary that is being used by this dialog form.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraGridColumnChooser_P_StyleLibraryName" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		public string StyleLibraryName
		{
			get
			{
				if ( null == this.DisplayGrid )
					return null;

				return this.DisplayGrid.StyleLibraryName;
			}
			set
			{
				if ( null != this.DisplayGrid )
					this.DisplayGrid.StyleLibraryName = value;
			}
		}

		/// <summary>
		/// The name of the UIRole being used by this dialog form.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription( "LD_UltraGridColumnChooser_P_StyleSetName" )]
		[Infragistics.Shared.LocalizedCategory( "LC_Appearance" )]
		public string StyleSetName
		{
			get
			{
				if ( null == this.DisplayGrid )
					return null;

				return this.DisplayGrid.StyleSetName;
			}
			set
			{
				if ( null != this.DisplayGrid )
					this.DisplayGrid.StyleSetName = value;
			}
		}

		/// <summary>
		/// Indicates how the columns are to be sorted. 
		/// </summary>
		[Infragistics.Shared.LocalizedCategory("LC_Display")]		
		[Infragistics.Shared.LocalizedDescription("LD_UltraGridColumnChooser_P_ColumnDisplayOrder")]
		public ColumnDisplayOrder ColumnDisplayOrder
		{
			get
			{
				return this.columnDisplayOrder;
			}
			set
			{
				if( this.columnDisplayOrder != value )
				{
					this.columnDisplayOrder = value;

					this.SetNeedsReinitialization();
				}
			}
		}

		#endregion //Non-Browsable Properties

		#region ISupportInitialize Members
		void ISupportInitialize.BeginInit()
		{
			if (this.displayGrid != null)
				this.displayGrid.InternalSetInitializing(true);
		}

		void ISupportInitialize.EndInit()
		{
			if (this.displayGrid != null)
				this.displayGrid.InternalSetInitializing(false);
		}

		#endregion 
		#region GetIdealSize

		/// <summary>
		/// When called, returns the preferred size of the UltraGridColumnChooser.
		/// </summary>
		/// <returns>The recommended size.</returns>
		public Size GetIdealSize( )
		{
			return this.GetIdealSize( false );
		}

		/// <summary>
		/// Returns the recommended size for the control.
		/// </summary>
		/// <param name="actualRequiredSize">If true, the size actually required is returned without
		/// constraining it to the default size and the work area.</param>
		/// <returns>The recommended size.</returns>
		public Size GetIdealSize( bool actualRequiredSize )
		{
			// The ideal size is measured on the display grid's current rows, so any pending
			// rebuild must run first.
			this.VerifyInitialized();

			// The default size is used as the minimum unless the actual
			// required size is requested.
			//
			Size res = new Size( 160, 240 );
			
			// Create a UI at its ideal size (ie. the same size as its DefaultSize) so
			// that we can get a good approximation of the required size to fully 
			// display the display grid.
			Size initialIdealSize = new Size(160, 240);

			if ( null != this.SourceGrid )
			{
				UltraGridLayout layout = this.DisplayGrid.DisplayLayout;

				// The layout is cloned so that the autosizing and AutoFitStyle change made for
				// measuring can be undone by CopyFrom at the end. This leaves the visible layout
				// unchanged.
				UltraGridLayout origLayout = layout.Clone();

				// With ResizeAllColumns the columns would be squeezed to the current width. None
				// lets PerformAutoResizeHelper report each column's natural width.
				layout.AutoFitStyle = AutoFitStyle.None;
				
				int maxColWidth = 0;

				// Now auto resize all the columns.
				//
				foreach (UltraGridBand band in layout.SortedBands)
					foreach (UltraGridColumn column in band.Columns)
						if ( !column.IsChaptered )
							column.PerformAutoResizeHelper(null, 0, true, false, true );
							
				layout.ColScrollRegions.InitializeMetrics();

				foreach( UltraGridBand band in layout.SortedBands )
				{
					// Origin plus extent of the pre-row area gives the right edge of the band.
					// Child bands are indented, so the widest band can be a nested one.
					int totalExtent = band.GetOrigin( BandOrigin.PreRowArea ) + band.GetExtent( BandOrigin.PreRowArea );
					maxColWidth = Math.Max( maxColWidth, totalExtent );
				}

				int totalHeight = 0;
				UltraGridRow lastRow = null;

				RowsEnumerator rowsEnumerator = new RowsEnumerator(layout.Rows, null);
				while (rowsEnumerator.MoveNext())
				{
					UltraGridRow row = rowsEnumerator.Current;

					totalHeight += row.TotalHeight;

					// add in interband spacing
					if (lastRow != null && 
						lastRow.Band != row.Band)
						totalHeight += row.Band.Layout.InterBandSpacing;

					lastRow = row;
				}

				// Add height for combobox if bands are selectable.
				//
				if( MultipleBandSupport.ShowBandSelectionUI == this.MultipleBandSupport )
					totalHeight += this.comboBoxBandSelector.Height;

				// Add a fudge factor.
				int fudgeFactor = 8;

				// Worked example: rows totalling 200 pixels and a widest band of 120, with a 17
				// pixel scroll bar, give 208 by 145. Without actualRequiredSize this is raised to
				// the 160 by 240 minimum. The height cap of 3 times the width is 480, so 160 by
				// 240 is returned.
				initialIdealSize.Height = fudgeFactor + totalHeight;
				initialIdealSize.Width = fudgeFactor + maxColWidth + SystemInformation.VerticalScrollBarWidth;

				// If the actual required size is not requested then make the size at least
				// the default size and at most the work area of the monitor, and keep the
				// height within 3 times the width.
				//
				if ( !actualRequiredSize )
				{
					Rectangle rect = new Rectangle( 0, 0, 1, 1);
					// The one-pixel rectangle at the source grid's origin picks the monitor that
					// grid is on. The result is limited to that monitor's work area.
					rect = UIElement.GetDeskTopWorkArea( this.SourceGrid.EditorContainerControl.RectangleToScreen( rect ) );

					initialIdealSize.Width = Math.Min( Math.Max( res.Width, initialIdealSize.Width ), rect.Width ); 
					initialIdealSize.Height = Math.Min( Math.Max( res.Height, initialIdealSize.Height ), rect.Height );

					initialIdealSize.Height = Math.Min( initialIdealSize.Height, 3 * initialIdealSize.Width );
				}

				// Restores the layout cloned above, including AutoFitStyle and column widths.
				layout.CopyFrom( origLayout );
			}
			else
			{
				// With no source grid there is nothing to measure, so the 160 by 240 default is
				// returned. This differs from DefaultSize, which is 140 by 160.
				initialIdealSize = res;
			}

			return initialIdealSize;
		}

		#endregion // GetIdealSize

		#region Non-Browsable Reset Methods

		#region Reset Methods

		/// <summary>
		/// resets the MultipleBandSupport to its default value
		/// </summary>
		public void ResetMultipleBandSupport( )
		{
			this.MultipleBandSupport = MultipleBandSupport.ShowBandSelectionUI; 
		}

		/// <summary>
		/// resets the ColumnDisplayOrder to its default value
		/// </summary>
		public void ResetColumnDisplayOrder( )
		{
			this.ColumnDisplayOrder = UltraGridColumnChooser.DEFAULT_COLUMN_DISPLAY_ORDER; 
		}

		/// <summary>
		/// resets the Style to its default value
		/// </summary>
		public void ResetStyle( )
		{
			this.Style = ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes; 
		}

		/// <summary>
		/// resets the SyncLookWithSourceGrid to its default value
		/// </summary>
		public void ResetSyncLookWithSourceGrid( )
		{
			this.SyncLookWithSourceGrid = true; 
		}

		#endregion Reset Methods

		#endregion Non-Browsable Reset Methods

		#region Private/Internal Methods

		#region GetHeaderUIElement

		/// <summary>
		/// Returns the UIElement for the header of the specified column for display in the column chooser grid.
		/// </summary>
		/// <param name="column">The column whose header element is to be returned</param>
		/// <returns>The UIElement for the header of the specified column for display in the column chooser grid.</returns>
		public UIElement GetHeaderUIElement( UltraGridColumn column )
		{
			UIElement result = null;
			UltraGridCell cell = this.FindCellForColumn( this.DisplayGrid.Rows, column );

			if ( null != cell )
			{
				result = this.DisplayGrid.DisplayLayout.UIElementInternal;

				if ( null != result )
					result = result.GetDescendant( typeof( RowUIElementBase ), cell.Row );

				if ( null != result )
					result = result.GetDescendant( typeof( HeaderUIElement ) );
			}

			return result;
		}

		/// <summary>
		/// Depth-first search through the display grid's rows and their child band rows for the row
		/// whose Value cell wraps the given column. Returns null when no row does, for example when
		/// the column is excluded or, with HiddenColumnsOnly, is not hidden.
		/// </summary>
		private UltraGridCell FindCellForColumn( RowsCollection rows, UltraGridColumn column )
		{
			UltraGridRow[] array = rows.GetAllNonGroupByRows();
			UltraGridCell headerCell;

			// Use an array to reduce usage of enumerator
			for ( int i = 0; i < array.Length; i++ )
			{
				UltraGridRow row = array[ i ];
				headerCell = row.Cells[ VALUE_COLUMN ];

				// The Value cell holds a ColumnBandHolder, so the column must be unwrapped before
				// the reference comparison.
				if ( column == ColumnBandHolder.GetWrappedValue( headerCell ) )
				{
					return headerCell;
				}

				if ( row.ChildBands != null )
				{
					foreach ( UltraGridChildBand childBand in row.ChildBands )
					{
						headerCell = this.FindCellForColumn( childBand.Rows, column );

						if ( null != headerCell )
						{
							return headerCell;
						}
					}
				}
			}

			return null;
		}
		#endregion // GetHeaderUIElement

		#region InitializeAppearancesFromSourceGrid
		internal void InitializeAppearancesFromSourceGrid( )
		{
			UltraGridLayout displayLayout = this.DisplayGrid.DisplayLayout;
			UltraGridLayout sourceGridDl = this.SourceGrid != null ? this.SourceGrid.DisplayLayout : null;

			if ( null == displayLayout || null == sourceGridDl ||
				displayLayout.Disposed || sourceGridDl.Disposed )
				return;

			if ( this.SyncLookWithSourceGrid )
			{
				displayLayout.Grid.UseOsThemes = this.SourceGrid.UseOsThemes;

				// The appearance is cloned rather than shared. Later edits to the chooser's
				// appearance must not change the source grid.
				displayLayout.Appearance = (AppearanceBase)sourceGridDl.Appearance.Clone( );
				displayLayout.Override.HeaderStyle = sourceGridDl.Override.HeaderStyle;

				// We should sync those settings that control the actual content, but not those
				// that are based on the rows/layout.
				//
				displayLayout.Grid.TextRenderingMode = this.SourceGrid.TextRenderingMode;

				// Clear the flag.
				//
				this.needsToApplySourceGridAppearances = false;
			}

			// The display grid's text is copied even when SyncLookWithSourceGrid is off. Nothing
			// guards SourceGrid here, so callers reach this method only after the null checks
			// above.
			this.DisplayGrid.Text = this.SourceGrid.Text;
		}
		#endregion InitializeAppearancesFromSourceGrid

		#region InitializeDisplayGrid

		private void InitializeDisplayGrid( )
		{
			// -------------------------------------------------------
			// configure layout
			// -------------------------------------------------------
			UltraGridLayout displayLayout = this.DisplayGrid.DisplayLayout;

			if ( null == displayLayout || displayLayout.Disposed )
				return;

			displayLayout.CaptionVisible = DefaultableBoolean.False;
			// ResizeAllColumns keeps the caption column filling the control's width. GetIdealSize
			// turns it off temporarily.
			displayLayout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;

			displayLayout.Override.ExpansionIndicator = ShowExpansionIndicator.Never;
			displayLayout.Override.HeaderClickAction = HeaderClickAction.Select;
			displayLayout.Override.RowSelectors = DefaultableBoolean.False;

			displayLayout.RowConnectorStyle = RowConnectorStyle.None;
			displayLayout.ScrollBounds = ScrollBounds.ScrollToFill;
			displayLayout.ScrollStyle = ScrollStyle.Immediate;
			
			displayLayout.Override.AllowColMoving = AllowColMoving.NotAllowed;
			displayLayout.Override.AllowColSizing = AllowColSizing.None;

			displayLayout.Override.AllowRowLayoutCellSizing = RowLayoutSizing.None;
			displayLayout.Override.AllowRowLayoutLabelSizing = RowLayoutSizing.None;

			displayLayout.Override.RowSizing = RowSizing.AutoFixed;
			displayLayout.Override.CellPadding = 2;

			displayLayout.MaxColScrollRegions = 1;
			displayLayout.MaxRowScrollRegions = 1;

			displayLayout.Override.SelectTypeCol = SelectType.None;
			displayLayout.Override.SelectTypeRow = SelectType.None;	
			displayLayout.Override.SelectTypeCell = SelectType.None;
			// Clicking selects the whole row instead of entering edit mode. Check toggling is
			// handled in the Click and KeyDown handlers.
			displayLayout.Override.CellClickAction = CellClickAction.RowSelect;

			this.SetupKeyActionMappings();
		}
		#endregion InitializeDisplayGrid

		#region SetupKeyActionMappings
		private static GridKeyActionMapping FindKeyActionMapping(GridKeyActionMappings mappings, UltraGridAction action, Keys key)
		{
			foreach (GridKeyActionMapping keyMapping in mappings)
			{
				if (keyMapping.ActionCode == action && keyMapping.KeyCode == key)
					return keyMapping;
			}

			return null;
		}

		private void SetupKeyActionMappings()
		{
			if (this.displayGrid == null || this.displayGrid.IsDisposed)
				return;

			GridKeyActionMappings mappings = this.displayGrid.KeyActionMappings;

			UltraGridAction[] gridActions = new UltraGridAction[] {		UltraGridAction.NextRowByTab, UltraGridAction.PrevRowByTab,
																	UltraGridAction.FirstRowInGrid, UltraGridAction.LastRowInGrid};

			Keys[] gridKeys = new Keys[] { Keys.Tab };

			// remove any mappings for other keys
			for (int i = mappings.Count - 1; i >= 0; i--)
			{
				GridKeyActionMapping mapping = mappings[i];

				if (Array.IndexOf(gridActions, mapping.ActionCode) < 0 &&
					Array.IndexOf(gridKeys, mapping.KeyCode) < 0)
					mappings.Remove(i);
			}

			GridKeyActionMapping tabActionMapping = FindKeyActionMapping(mappings, UltraGridAction.PrevRowByTab, Keys.Tab);

			// add in the mapping to support the Up arrow key
			if (tabActionMapping != null)
				mappings.Add(new GridKeyActionMapping(Keys.Up, tabActionMapping.ActionCode, tabActionMapping.StateDisallowed, tabActionMapping.StateRequired, SpecialKeys.All, default(SpecialKeys)));

			tabActionMapping = FindKeyActionMapping(mappings, UltraGridAction.NextRowByTab, Keys.Tab);

			// add in the mapping to support the Down arrow key
			if (tabActionMapping != null)
				mappings.Add(new GridKeyActionMapping(Keys.Down, tabActionMapping.ActionCode, tabActionMapping.StateDisallowed, tabActionMapping.StateRequired, SpecialKeys.All, default(SpecialKeys)));
		}

		#endregion SetupKeyActionMappings

		#region InitializeDisplayGridLayout

		private void InitializeDisplayGridLayout( )
		{
			UltraGridLayout displayLayout = this.DisplayGrid.DisplayLayout;
			UltraGridLayout sourceGridDl = this.SourceGrid != null ? this.SourceGrid.DisplayLayout : null;

			if ( null == displayLayout || null == sourceGridDl || 
				displayLayout.Disposed || sourceGridDl.Disposed )
				return;

			// Initialize appearances from the source grid.
			// 
			this.InitializeAppearancesFromSourceGrid( );

			foreach ( UltraGridBand band in displayLayout.SortedBands )
			{
				band.HeaderVisible = false;
				band.RowLayoutStyle = RowLayoutStyle.ColumnLayout;
				
				// Labels are placed with the cell data, and the label positions set below hide
				// them. Together with HeaderVisible false, each row shows only a check box and a
				// caption.
				band.RowLayoutLabelStyle = RowLayoutLabelStyle.WithCellData;
				if ( band.IsRootBand )
					band.Indentation = 0;

				UltraGridBand sourceBand = sourceGridDl.SortedBands.Exists( band.Key ) ? 
					sourceGridDl.SortedBands[ band.Key ] : 
					null;

				if ( null != sourceBand )
				{
					// Copy the headerstyle from the source band
					band.Override.HeaderStyle = sourceBand.Override.HeaderStyle;
				}

				foreach ( UltraGridColumn column in band.Columns )
				{
					if ( UltraGridColumnChooser.VALUE_COLUMN != column.Key )
					{
						// With the check-box styles only Value and Visible stay visible. With
						// other styles Visible is hidden too, as are key1 and key2 in every case.
						if( ColumnChooserStyle.AllColumnsWithCheckBoxes != this.Style &&
							ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes != this.Style ||
							UltraGridColumnChooser.VISIBLE_COLUMN != column.Key )
								column.Hidden = true;
					}

					if ( UltraGridColumnChooser.VISIBLE_COLUMN == column.Key )
					{
						// The Visible column is placed at row-layout origin 0 and spans two units.
						// The Value column starts at 2 with weight 1, so the check box stays at
						// the left and the caption takes up all remaining width.
						column.Header.VisiblePosition  = 0;
						column.RowLayoutColumnInfo.LabelPosition = LabelPosition.None;						
						column.RowLayoutColumnInfo.OriginX = 0;
						column.RowLayoutColumnInfo.SpanX = 2;

					}
					else if ( UltraGridColumnChooser.VALUE_COLUMN == column.Key )
					{
						// Sync the wrapping of the text with the header text wrapping of the source band.
						//
						if ( null != sourceBand )
							column.CellMultiLine = sourceBand.WrapHeaderTextResolved ? DefaultableBoolean.True : DefaultableBoolean.False;

						// set band header caption as hidden.
						band.RowLayoutLabelPosition	= LabelPosition.None;

						// set layout properties for Col set with UltraGridColumnChooser.VALUE_COLUMN as its key.
						column.RowLayoutColumnInfo.OriginX = 2;
						// A span of 0 lets the column use the remaining space in the row layout.
						column.RowLayoutColumnInfo.SpanX = 0;
						column.RowLayoutColumnInfo.WeightX = 1f;

						// remove column from tabstop
						column.TabStop = false;
					}
				}
			}		
		}
		#endregion InitializeDisplayGridLayout

		#region CreateColumnChooserGridDataStructure

		// We should create the settings based on the underlying grid's row
		// or data structure that will be used. In order to make this easier
		// maintain, we're passing around variable used in the recursion.
		private void CreateColumnChooserGridDataStructureHelper( 
			DataSet dataSet, 
			DataTable parentTable, 
			UltraGridBand band, 
			bool recursive, 
			int uniqueKeyValueCounter, 
			UltraGridBand[] nonExcludedBands )
		{
			// A band with no listed columns is still kept when one of its descendants has some.
			// Its band row is then the only way to reach that descendant in the tree.
			if (Array.IndexOf(nonExcludedBands, band) < 0)
			{
				if (!HasNonExcludedDescendantBand(nonExcludedBands, band))
					return;
			}

			// When the grid has more than one band, a row that represents the band
			// itself is added to the table if we're recursive or the style is
			// ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes.
			bool hasColumnNodeCheckBoxes = band.Layout.SortedBands.Count > 1 && (recursive == false ? ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes == this.Style : true);

			// generate a unique table name
			//
			string tableName = GetUniqueTableName(dataSet, band.Key);

			// add a table with a key column and a value column
			//
			DataTable table = CreateTableFromBand( tableName, band, ref uniqueKeyValueCounter, hasColumnNodeCheckBoxes, nonExcludedBands );
			dataSet.Tables.Add( table );

			// add a relation that will make it easier to find the value in this table
			//
			if ( parentTable != null )
			{
				string relationName = GetUniqueRelationName(dataSet, band.Key);
				// The relation links a parent table's key2 to a child table's key1. A band row's
				// key2 is the key1 its child band's rows carry, which nests each child band under
				// its band row. The last argument false creates no constraints.
				dataSet.Relations.Add( relationName, parentTable.Columns["key2"], table.Columns["key1"], false );
			}

			// add all immediate child bands
			//
			if ( recursive )
			{
				foreach ( UltraGridBand childBand in SourceGrid.DisplayLayout.SortedBands )
				{
					if ( childBand.ParentBand == band )
						CreateColumnChooserGridDataStructureHelper(dataSet, table, childBand, recursive, uniqueKeyValueCounter, nonExcludedBands );
				}
			}
		}

		#region GetUniqueTableName

		// We need to use a unique name when adding the relationship between a parent table and 
		// and a child table or we could get a duplicate relation exception.
		//
		private static string GetUniqueTableName(DataSet ds, string baseName)
		{
			// Dots are replaced before the name is used as a table name. A band key "A.B" becomes
			// "A_B". If that name is taken, "A_B1", "A_B2" and so on are tried until a free one is
			// found.
			baseName = baseName.Replace( '.', '_' );

			// if the table doesn't already exist, just return the original name
			if ( ds.Tables.Contains( baseName ) == false )
				return baseName;

			// get a unique name by adding an integer to the baseName (increment until we get a unique name)
			int unique = 1;

			while( ds.Tables.Contains( baseName + unique ) == true )
				unique++;

			return baseName + unique;
		}

		/// <summary>
		/// Same scheme as the table names. A relation named "Orders" that already exists becomes
		/// "Orders1".
		/// </summary>
		private static string GetUniqueRelationName(DataSet ds, string baseName)
		{
			// if the relation doesn't already exist, just return the original name
			if ( ds.Relations.Contains( baseName ) == false )
				return baseName;

			// get a unique name by adding an integer to the baseName (increment until we get a unique name)
			int unique = 1;

			while( ds.Relations.Contains( baseName + unique ) == true )
				unique++;

			return baseName + unique;
		}
		#endregion GetUniqueTableName

		#region CreateTableFromBand

		private DataTable CreateTableFromBand( 
			string tableName, 
			UltraGridBand band, 
			ref int uniqueKeyValueCounter, 
			bool addBandRow,
			UltraGridBand[] nonExcludedBands )
		{
			// create the table with the passed-in name
			DataTable table = new DataTable( tableName );

			// create the columns
			table.Columns.Add("key1", typeof(string));
			table.Columns.Add("key2", typeof(string));
			table.Columns.Add( UltraGridColumnChooser.VALUE_COLUMN, typeof(object));
			table.Columns.Add( UltraGridColumnChooser.VISIBLE_COLUMN, typeof(bool));

			// create the band row
			int thisParentKey = uniqueKeyValueCounter;

			if( addBandRow )
				table.Rows.Add( new object[] {thisParentKey, ++uniqueKeyValueCounter, new ColumnBandHolder( band )} );

			// Only add the columns of non-excluded bands.
			// 
			if (Array.IndexOf(nonExcludedBands, band) >= 0)
			{
			UltraGridColumn[] columns = GetNonExcludedColumns( band );

			// sort the columns in the table
			SortColumnsByDisplayOrder( columns );

			// create the columns in band loop
			foreach( UltraGridColumn column in columns )
			{
				// We should only add columns which are not chapters because we do not include
				// those columns in the band when we're initializing the component.
				//
				if (column.IsChaptered)
					continue;

				// Hidden columns are always listed; the other columns only when
				// check boxes are shown.
				// 
				if ( column.Hidden || ColumnChooserStyle.AllColumnsWithCheckBoxes == this.Style || ColumnChooserStyle.AllColumnsAndChildBandsWithCheckBoxes == this.Style )
					table.Rows.Add( new object[] {thisParentKey, ++uniqueKeyValueCounter, new ColumnBandHolder( column )} );
			}
			}

			return table;
		}

		#endregion CreateTableFromBand
		
		internal void CreateColumnChooserGridDataStructure( )
		{
			DataSet dataStructure = new DataSet(  );
			UltraGridBand[] nonExcludedBands = this.GetNonExcludedBands();

			// create data structure
			//
			this.CreateColumnChooserGridDataStructureHelper( dataStructure, null, 
				  null != this.currentBand ? this.currentBand : this.SourceGrid.DisplayLayout.SortedBands[0],
				  null == this.currentBand, 1, nonExcludedBands );

			// databind the data structure to the column chooser grid
			this.DisplayGrid.SetDataBinding( dataStructure, null );
		}

		#endregion CreateColumnChooserGridDataStructure

		#region SortColumnsByDisplayOrder

		/// <summary>
		/// Helper method to sort the columns by the ColumnDisplayOrder property.
		/// </summary>
		/// <param name="columns">The columns to sort in place.</param>
		private void SortColumnsByDisplayOrder( UltraGridColumn[] columns )
		{
			IComparer comparer = null;
			
			switch ( this.ColumnDisplayOrder )
			{
				case ColumnDisplayOrder.Alphabetical:
					comparer = new GridUtils.AlphabeticalComparer( true );
					break;
				case ColumnDisplayOrder.SameAsGrid:
					comparer = new UltraGridBand.ColumnVisiblePositionComparer();
					break;
			}

			// Orders other than Alphabetical and SameAsGrid leave the columns in band order.
			if (comparer != null)
				Array.Sort(columns, comparer);
		}

		#endregion	// SortColumnsByDisplayOrder

		#region ReHookIntoSourceGrid

		/// <summary>
		/// Hooks into the events on the source grid.
		/// </summary>
		private void ReHookIntoSourceGrid()
		{
			// Hooking is tied to lastHookedIntoGrid rather than SourceGrid. SourceGrid can change
			// or be disposed before the next initialization, and the old grid must still be
			// unhooked.
			if (this.lastHookedIntoGrid != this.SourceGrid)
			{
				this.UnhookFromSourceGrid();

				this.lastHookedIntoGrid = this.SourceGrid;

				if (this.lastHookedIntoGrid != null)
				{
					// Register For Events
					//
					this.lastHookedIntoGrid.PropertyChanged += new PropertyChangedEventHandler(sourceGrid_PropertyChanged);
					this.lastHookedIntoGrid.Disposed += new EventHandler(sourceGrid_Disposed);

					// Keep track of the column choosers that the grid is associated with.
					// 
					this.lastHookedIntoGrid.RegisterColumnChooser( this );
				}
			}
		}

		#endregion ReHookIntoSourceGrid

		#region UnhookFromSourceGrid

		/// <summary>
		/// Unhooks from the source grid.
		/// </summary>
		private void UnhookFromSourceGrid()
		{
			if (this.lastHookedIntoGrid != null)
			{
				this.lastHookedIntoGrid.PropertyChanged -= new PropertyChangedEventHandler(sourceGrid_PropertyChanged);
				this.lastHookedIntoGrid.Disposed -= new System.EventHandler(sourceGrid_Disposed);

				// Keep track of the column choosers that the grid is associated with.
				// 
				this.lastHookedIntoGrid.UnRegisterColumnChooser( this );

				this.lastHookedIntoGrid = null;
			}
		}

		#endregion UnhookFromSourceGrid	
	
		#region VerifyInitialized

		// Verifies that the control is initialized so that we can do the
		// initialization when one of the required properties is set.
		//
		internal void VerifyInitialized()
		{
			if (this.needsReinitialization == true)
			{
				// The flag is cleared before Initialize runs. Setting SourceGrid or CurrentBand
				// inside Initialize sets the flag again, but that leaves one pending rebuild
				// rather than an endless loop.
				this.needsReinitialization = false;

				// try to resolve a disposed grid here since we simply may not get the
				// notification that a grid was disposed 
				if ( this.SourceGrid != null && this.SourceGrid.IsDisposed )
					this.SourceGrid = null;

				this.Initialize();
			}

			// Apply source grid appearances that were affected/changed.
			//
			if ( this.needsToApplySourceGridAppearances )
				this.InitializeAppearancesFromSourceGrid();
		}
		#endregion VerifyInitialized

		#region ClearBandsCombobox

		/// <summary>
		/// Clears the bandsCombobox.
		/// </summary>
		private void ClearBandsCombobox()
		{
			if (this.comboBoxBandSelector != null)
			{
				this.comboBoxBandSelector.Items.Clear();
			}
		}

		#endregion ClearBandsCombobox

		#region LoadBandsCombobox

		/// <summary>
		/// Loads the bandsCombobox.
		/// </summary>
		/// <param name="addAllEntry">If true then a entry to denote all bands should
		/// be added.</param>
		private void LoadBandsCombobox(bool addAllEntry)
		{
            ClearBandsCombobox();

			// Initialize 
			// 
			if (this.SourceGrid != null && this.comboBoxBandSelector != null)
			{
				object allBandsEntry = null;

				if ( addAllEntry )
				{
					// add an entry to be used to specify all bands
					//
					allBandsEntry = new ColumnBandHolder( this.SourceGrid.DisplayLayout.SortedBands,
						Shared.SR.GetString( "ColumnChooserAllBandsItem" ) );

					this.comboBoxBandSelector.Items.Add( allBandsEntry );
				}

				// load the bands into the combo box
				List<ColumnBandHolder> list = new List<ColumnBandHolder>();
				
				UltraGridBand[] bands = this.GetNonExcludedBands();

				foreach ( UltraGridBand band in bands )
				{

					list.Add(new ColumnBandHolder( band ) );
				}

				// Sorted by caption, case-insensitively, through ColumnBandHolder.CompareTo. The
				// "all bands" entry is added before the sort range, so it stays first.
				list.Sort();
				this.comboBoxBandSelector.Items.AddRange(list.ToArray());

				// Select the current band or in none the all bands option.
				//
				object selectedItem = allBandsEntry;

				if ( null != this.CurrentBand )
				{
					ColumnBandHolder cbh = new ColumnBandHolder( this.CurrentBand );

					// Contains uses ColumnBandHolder.Equals, which compares the wrapped band
					// references. A fresh holder therefore matches the entry already in the list.
					if ( this.comboBoxBandSelector.Items.Contains( cbh ) )
						selectedItem = cbh;
				}

				// If CurrentBand is not among the listed bands, the "all bands" entry is selected,
				// or null when addAllEntry is false. SelectedIndexChanged then updates CurrentBand
				// to match.
				this.comboBoxBandSelector.SelectedItem = selectedItem;
			}
		}
		#endregion LoadBandsCombobox

		#region GetNonExcludedColumns

		/// <summary>
		/// Returns the columns that are not marked as excluded.
		/// </summary>
		/// <param name="band">The band whose columns are checked.</param>
		/// <returns>The non-chaptered columns that are not excluded from the column chooser.</returns>
		private static UltraGridColumn[] GetNonExcludedColumns( UltraGridBand band )
		{
			List<UltraGridColumn> list = new List<UltraGridColumn>();
			foreach ( UltraGridColumn column in band.Columns )
			{
				if ( column.IsChaptered == false &&
					ExcludeFromColumnChooser.True != column.ExcludeFromColumnChooserResolved )
				{
					list.Add( column );
				}
			}

			return list.ToArray();
		}

		#endregion GetNonExcludedColumns 

		#region GetNonExcludedBands

		/// <summary>
		/// Returns the bands of the source grid that have at least one column that is not excluded
		/// from the column chooser.
		/// </summary>
		/// <returns>Array of bands that are not excluded.</returns>
		private UltraGridBand[] GetNonExcludedBands()
		{
			List<UltraGridBand> nonExcludedBands = new List<UltraGridBand>();

			if ( null != this.SourceGrid && null != this.SourceGrid.DisplayLayout )
			{
				foreach ( UltraGridBand band in this.SourceGrid.DisplayLayout.SortedBands )
				{
					UltraGridColumn[] columns = GetNonExcludedColumns(band);

					// Bands whose columns are all chaptered or excluded are left out. They can
					// still appear in the tree as ancestors of bands that are kept.
					if (columns != null && columns.Length > 0)
						nonExcludedBands.Add(band);
				}
			}

			return nonExcludedBands.ToArray();
		}
		#endregion GetNonExcludedBands

		#region Initialize
		private void Initialize()
		{
			// prevent a flurry of updates as we initialize the control by 
			// setting a flag that is checked on reentry.
			//
			if (this.isInitializing == true)
				return;

			this.isInitializing = true;
			try
			{
				ReHookIntoSourceGrid();

				// Unbinds first so the old data set is not shown, or edited, while the band combo
				// box is reloaded. Reloading the combo box can set CurrentBand through its
				// SelectedIndexChanged handler.
				this.DisplayGrid.SetDataBinding( null, null );

				if (this.SourceGrid != null)
				{
					this.LoadBandsCombobox( true );

					UltraGridBand[] bands = this.GetNonExcludedBands();

					// MultipleBandSupport setting is ignored and forced to SingleBandOnly
					// where the grid itself only has one band.
					MultipleBandSupport mbs = this.MultipleBandSupport;
					
					// A grid that does not display multiple bands, or that has at most one band
					// with listed columns, gets single-band mode. The first such band, or null
					// when there are none, becomes CurrentBand whatever MultipleBandSupport says.
					if (this.SourceGrid.DisplayLayout.ViewStyleImpl.IsMultiBandDisplay == false ||
						bands.Length <= 1)
					{
						mbs = MultipleBandSupport.SingleBandOnly;
						this.CurrentBand = bands.Length > 0 ? bands[0] : null;
					}

					if( null != this.comboBoxBandSelector )
						this.comboBoxBandSelector.Visible = MultipleBandSupport.ShowBandSelectionUI == mbs;

					// Showing columns from all bands requires CurrentBand to be null. That null is
					// what makes the data structure recurse through every band.
					if  ( MultipleBandSupport.DisplayColumnsFromAllBands == mbs && bands.Length > 1 )
						this.CurrentBand = null ;

					// Make sure that we have current band set if we are in single band only mode.
					// 
					if ( MultipleBandSupport.SingleBandOnly == mbs && null == this.CurrentBand && bands.Length >= 1 )
						this.CurrentBand = bands[0];
                    	
					this.CreateColumnChooserGridDataStructure();


					// Child band rows are expanded so that every column is visible without
					// expansion indicators, which are turned off in InitializeDisplayGrid.
					this.DisplayGrid.Rows.ExpandAll(true);				
				
					// If the control has the focus, move it into the display grid
					// and activate the first row.
					//
					if (this.Focused && this.displayGrid.ContainsFocus == false &&
						this.DisplayGrid.Rows.Count > 0)
					{
						this.DisplayGrid.Focus();
						this.DisplayGrid.Rows[0].Activate();
					}
				}
			}
			finally
			{
				// Cleared in finally so that an exception during a rebuild does not leave later
				// initializations blocked.
				this.isInitializing = false;
			}
		}

		#endregion Initialize

		#region SetNeedsReinitialization

		internal void SetNeedsReinitialization( )
		{
			this.needsReinitialization = true;
			this.SetNeedsToApplySourceGridAppearances( );
		}

		#endregion // SetNeedsReinitialization

		#region SetNeedsToApplySourceGridAppearances

		private void SetNeedsToApplySourceGridAppearances( )
		{
			this.needsToApplySourceGridAppearances = true;

			// Dirtying is skipped before the layout has its UI element. The pending flag is still
			// applied later by VerifyInitialized.
			if ( null != this.DisplayGrid && null != this.DisplayGrid.DisplayLayout && this.DisplayGrid.DisplayLayout.HasUIElement )
				this.DisplayGrid.DisplayLayout.UIElementInternal.DirtyChildElements( );
		}

		#endregion // SetNeedsToApplySourceGridAppearances

		#region OnDragMove

		internal void OnDragMove( Point mouseLocInScreen )
		{
			// If the drag operation is not in effect then do nothing.
			// 
			if ( ! this.IsDraggingFromSourceGrid )
				return;

			Point clientPt = this.PointToClient( mouseLocInScreen );
			Rectangle rect = this.ClientRectangle;

			// The chooser is drawn as a drop target only while the pointer is over its client
			// area.
			bool active = rect.Contains( clientPt );

			this.DrawAsActiveHelper( active );
		}

		#endregion // OnDragMove

		#region IsDraggingFromThisColumnChooser

		/// <summary>
		/// Returns true if a column header is in the process of being dragged from this column chooser.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ), Browsable( false ) ]
		public bool IsDraggingFromThisColumnChooser
		{
					
			get
			{
				// A header drag out of the chooser is detected by the display grid holding the
				// mouse capture.
				return this.displayGrid.Capture;
			}
		}

		#endregion // IsDraggingFromThisColumnChooser

		#region IsDraggingFromSourceGrid

		internal bool IsDraggingFromSourceGrid
		{
			get
			{
				// A drag counts as coming from the source grid while that grid holds the mouse
				// capture.
				return null != this.SourceGrid ? this.SourceGrid.Capture : false;
			}
		}

		#endregion // IsDraggingFromSourceGrid

		#region DrawAsActiveHelper

		internal void DrawAsActiveHelper( bool active )
		{
			// Elements are dirtied only when the state actually flips, which avoids a redraw on
			// every drag move.
			if ( this.drawAsActive != active )
			{
				this.drawAsActive = active;

				if ( null != this.DisplayGrid )
					this.DisplayGrid.DisplayLayout.UIElementInternal.DirtyChildElements( );
			}
		}

		#endregion // DrawAsActiveHelper

		#region OnDragEnd

		internal void OnDragEnd( )
		{
			this.DrawAsActiveHelper( false );
		}

		#endregion // OnDragEnd

		#region HasNonExcludedDescendantBand
		private static bool HasNonExcludedDescendantBand(UltraGridBand[] bands, UltraGridBand parentBand)
		{
			foreach (UltraGridBand band in bands)
			{
				// This also finds descendants at any depth, not only direct children, so a band is
				// kept when any band below it has listed columns.
				if (band.IsDescendantOfBand(parentBand))
					return true;
			}

			return false;
		}
		#endregion // HasNonExcludedDescendantBand
		#endregion Private/Internal Methods

		#region Protected/Public Methods

		#region ShouldSerializeColumnDisplayOrder

		/// <summary>
		/// Determines whether the ColumnDisplayOrder should be serialized.
		/// </summary>
		protected bool ShouldSerializeColumnDisplayOrder()
		{
			return Infragistics.Win.UltraWinGrid.ColumnDisplayOrder.Alphabetical != 
				this.columnDisplayOrder;
		}
		#endregion ShouldSerializeColumnDisplayOrder	

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if method is called due to an explicit Dispose call, False if called due to object being finalized</param>
		[SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", Justification="<Pending>")]
		protected override void Dispose( bool disposing )
		{
			// When being disposed, clear the SourceGrid value so we
			// unhook from the source grid.
			//
			this.SourceGrid = null;

			// Unhook from the source grid once the SourceGrid has been set to 
			// null.
			this.UnhookFromSourceGrid();
		
			base.Dispose( disposing );
		}
		#endregion Dispose	

		#region DefaultSize
		/// <summary>
		/// Returns the default size for this control.
		/// </summary>
		protected override Size DefaultSize
		{
			get
			{
				return new Size(140, 160);
	
			}
		}
		#endregion DefaultSize	
		
		#region Padding

		/// <summary>
		/// This property is not relevant for this control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Padding Padding
		{
			get
			{
				return base.Padding;
			}
			set
			{
				base.Padding = value;
			}
		}
		#endregion Padding

		#region BackgroundImageLayout
		/// <summary>
		/// Determines how the background image is displayed within the designer.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public new ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}

		#endregion BackgroundImageLayout
		
		#region OnCreateControl
		/// <summary>
		/// Used to perform layout of the control when it has been created.
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl();
			// Layout is forced once the handle exists so that the docked grid and combo box get
			// their bounds right away.
			this.PerformLayout();
		}
		#endregion OnCreateControl	
		#endregion Protected/Public Methods
	
		#region Internal Classes

		#region ColumnBandHolder
		internal class ColumnBandHolder : System.IComparable
		{
			private object val;
			private string text;

			internal ColumnBandHolder( object val ) : this( val, null )
			{				
			}

			/// <summary>
			/// Wraps the specified column, band or object.
			/// </summary>
			/// <param name="val">The wrapped object.</param>
			/// <param name="text">The text to display, or null to use the text of the wrapped object.</param>
			internal ColumnBandHolder( object val, string text )
			{
				this.val = val;
				this.text = text;
			}

			#region Static Methods
			/// <summary>
			/// Gets the object associated with the specified valueColumn cell.
			/// </summary>
			internal static object GetWrappedValue( UltraGridCell cell )
			{
				object target = cell.Value;

				// Rows whose Value is not a holder return the raw value.
				if (target is UltraGridColumnChooser.ColumnBandHolder)
					target = ((UltraGridColumnChooser.ColumnBandHolder)target).Value;

				return target;
			}
			#endregion Static Methods

			public object Value 
			{
				get 
				{
					return this.val;
				}
			}

			#region CompareTo
			/// <summary>
			/// Comparison is by display text, ignoring case, in the current culture. Null sorts as
			/// an empty string.
			/// </summary>
			public int CompareTo(object o)
			{
				return string.Compare( 
					this.ToString(),
					o != null ? o.ToString() : string.Empty,
					true,
					CultureInfo.CurrentCulture );
			}
			#endregion CompareTo	

			#region ToString
			/// <summary>
			/// Returns the text for the column or band.
			/// </summary>
			public override string ToString()
			{
				// if we have a userString then just return it.
				// 
				if (this.text != null)
					return this.text;
				// Case we're representing a column.
				//
				else if (this.val is UltraGridColumn)
				{
					UltraGridColumn column = this.val as UltraGridColumn;
					return column.ColumnChooserCaptionResolved;                    
				}
				// Case when we're representing a band.
				//
				else if (this.val is UltraGridBand)
				{
                    // A band with a null caption is compared and displayed as an empty string.
                    string cap = ((UltraGridBand)val).Header.Caption;

                    // If the band has no caption then set the caption to
                    // empty string so comparing to null doesn't fail.
                    // 
					if (cap == null)
                        cap = string.Empty;

                    return cap;
				}
				else if (this.val != null)
					return this.val.ToString();

				// If there is nothing return an empty string.
				//
				return string.Empty;
			}
			#endregion ToString	
	
			#region Equals

			/// <summary>
			/// Determines if the column or band wrapped is the same.
			/// </summary>
			public override bool Equals(object o)
			{
				// if the reference is the same then return it
				if (this.val == o)
					return true;

				// otherwise, if this is one of us then compare their wrapped references
				if (o is UltraGridColumnChooser.ColumnBandHolder)
					return ((ColumnBandHolder)o).val == this.val;

				return false;
			}

			#endregion Equals

			#region GetHashCode
			/// <summary>
			/// Returns the hash code which in this case is the same as the value of the wrapped reference
			/// or 0 if the reference is null
			/// </summary>
			public override int GetHashCode()
			{
				return this.val != null ? this.val.GetHashCode() : 0;
			}

			#endregion //GetHashCode
		}

		#endregion ColumnBandHolder	

		#endregion Internal Classes
		
		#region IUltraLicensedComponent Members

		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region AboutBox

		/// <summary>
		/// Provides assembly version information for the user control.
		/// </summary>
		[ Infragistics.Shared.LocalizedCategory( "LC_Design" ) ]
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		[ DesignOnly( true ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]		
		[ Editor( typeof( Infragistics.Shared.AboutDialogEditor ), typeof( System.Drawing.Design.UITypeEditor ) ), Infragistics.Shared.LocalizedDescription( "LD_UltraGrid_P_About" ) ]
		[ ParenthesizePropertyName( true )]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion // AboutBox
	    
	}
}
