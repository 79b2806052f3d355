using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel;


using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using System.Drawing;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinEditors;
using System.Drawing.Design;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinTip;
using Infragistics.Win.UltraWinCalcManager;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Determines the miscellaneous settings and appearances in effect for an UltraGrid.
	/// </summary>
	public partial class UltraGridOverride : KeyedSubObjectBase, ISelectionStrategyProvider, ISerializable, ISupportPresets
	{
		internal void InitLayout( UltraGridLayout layout )
		{
			// The layout must be assigned before InitAppearanceHolders runs, because that method
			// does nothing while the layout is null.
			this.layout = layout;
			// Appearance holders created before a layout was known are re-pointed here at the
			// layout's shared Appearances collection.
			this.InitAppearanceHolders();
		}

		internal void InitAppearanceHolders()
		{
			// Both guards are needed: holders may not exist yet, and without a layout there is no
			// collection to attach them to. In either case the call does nothing, so it is
			// harmless to call it early.
			if ( null != this.appearanceHolders &&
				null != this.layout )
			{
				for ( int i = 0; i < this.appearanceHolders.Length; ++i )
				{
					// Slots for appearances that were never created stay null and are skipped, so
					// only appearances in use get attached.
					if ( null != this.appearanceHolders[i] )
						this.appearanceHolders[i].Collection = this.layout.Appearances;
				}
			}
		}
		

		#region RowSelectorHeaderStyle
		/// <summary>
		/// Determines how the header for the row selector column appears.
		/// </summary>
		/// <remarks>
		/// <seealso cref="RowSelectorHeaderStyle"/>
		/// </remarks>
		[LocalizedDescription("LD_UltraGridOverride_P_RowSelectorHeaderStyle")]
		[LocalizedCategory("LC_Behavior")]
		public RowSelectorHeaderStyle RowSelectorHeaderStyle
		{
			get { return this.rowSelectorHeaderStyle; }
			set
			{
				// Validation happens only when the value changes. An undefined enum value is
				// rejected before it is stored, so the field always holds a defined member.
				if (value != this.rowSelectorHeaderStyle)
				{
					// This property throws ArgumentException with a localized message, unlike the
					// InvalidEnumArgumentException used by the other enum setters here. Callers
					// catching one type will not catch the other.
					if (!Enum.IsDefined(typeof(RowSelectorHeaderStyle), value))
						throw new ArgumentException(SR.GetString("LE_ArgumentException_354"));
						

					this.rowSelectorHeaderStyle = value;

					// The notification fires only after the field is updated, so listeners read
					// the new value.
					this.NotifyPropChange(PropertyIds.RowSelectorHeaderStyle, null);
				}
			}
		}

		/// <summary>
		/// Returns true if the RowSelectorHeaderStyle property is not set to its default value.
		/// </summary>
		/// <returns>True if the RowSelectorHeaderStyle should be serialized.</returns>
		protected internal bool ShouldSerializeRowSelectorHeaderStyle()
		{
			return this.rowSelectorHeaderStyle != RowSelectorHeaderStyle.Default;
		}

		/// <summary>
		/// ResetRowSelectorHeaderStyle resets the RowSelectorHeaderStyle to its default value
		/// </summary>
		public void ResetRowSelectorHeaderStyle()
		{
			this.RowSelectorHeaderStyle = RowSelectorHeaderStyle.Default;
		}

		#endregion RowSelectorHeaderStyle

		
		#region RowSelectorWidth

		/// <summary>
		/// RowSelectorWidth Property
		/// </summary>
		[LocalizedDescription("LDR_Override_P_RowSelectorWidth")]
		[LocalizedCategory("LC_Display")]
		public int RowSelectorWidth
		{
			get 
			{ 
				return this.rowSelectorWidth;
			}
			set
			{
				// The equality check comes first, so assigning the current value never validates
				// and never notifies.
				if (this.rowSelectorWidth != value)
				{
					// Zero is allowed and is the default that ShouldSerializeRowSelectorWidth
					// skips. Only negative widths are rejected.
					if ( value < 0 )
					{
						throw new ArgumentException(SR.GetString("LER_ArguementException_3"), "RowSelectorWidth");
					}

					this.rowSelectorWidth = value;
					this.NotifyPropChange(PropertyIds.RowSelectorWidth);
				}
			}
		}

		/// <summary>
		/// Determines whether the RowSelectorWidth should be serialized.
		/// </summary>
		/// <returns>True if RowSelectorWidth should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeRowSelectorWidth()
		{
			return 0 != this.rowSelectorWidth;
		}

		/// <summary>
		/// Resets the RowSelectorWidth to 0
		/// </summary>
		public void ResetRowSelectorWidth()
		{
			this.RowSelectorWidth = 0;
		}

		#endregion RowSelectorWidth

		
		#region BorderStyleRowSelector

		/// <summary>
		/// BorderStyleRowSelector Property
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_Override_P_BorderStyleRowSelector")]
		public UIElementBorderStyle BorderStyleRowSelector
		{
			get 
			{ 
				return this.borderStyleRowSelector; 
			}
			set
			{
				if ( this.borderStyleRowSelector != value )
				{
					// Enum.IsDefined is needed because C# allows any integer to be cast to an enum
					// type. Without this check, out-of-range values would be stored.
					if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
						throw new InvalidEnumArgumentException("BorderStyleRowSelector", (int)value, typeof(UIElementBorderStyle));

					this.borderStyleRowSelector = value;
					this.NotifyPropChange( PropertyIds.BorderStyleRowSelector  );
				}
			}
		}

		/// <summary>
		/// Determines whether the BorderStyleRowSelector should be serialized.
		/// </summary>
		/// <returns>True if BorderStyleRowSelector should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeBorderStyleRowSelector()
		{
			return UIElementBorderStyle.Default != this.borderStyleRowSelector;
		}

		/// <summary>
		/// Resets the BorderStyleRowSelector to default.
		/// </summary>
		public void ResetBorderStyleRowSelector()
		{
			this.BorderStyleRowSelector = UIElementBorderStyle.Default;
		}
		#endregion BorderStyleRowSelector

		
		#region AllowRowLayoutCellSizing

		/// <summary>
		/// AllowRowLayoutCellSizing Property
		/// </summary>
		[LocalizedDescription("LDR_Override_P_AllowRowLayoutCellSizing")]
		[LocalizedCategory("LC_Behavior")]
		public RowLayoutSizing AllowRowLayoutCellSizing
		{
			get 
			{ 
				return this.allowRowLayoutCellSizing;
			}
			set
			{
				if (this.allowRowLayoutCellSizing != value)
				{
					if ( !Enum.IsDefined( typeof( RowLayoutSizing ), value ) )
						throw new InvalidEnumArgumentException("AllowRowLayoutCellSizing", (int)value, typeof(RowLayoutSizing));

					this.allowRowLayoutCellSizing = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutCellSizing  );
				}
			}
		}

		/// <summary>
		/// Determines whether the AllowRowLayoutCellSizing should be serialized.
		/// </summary>
		/// <returns>True if AllowRowLayoutCellSizing should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeAllowRowLayoutCellSizing()
		{
			return RowLayoutSizing.Default != this.allowRowLayoutCellSizing;
		}
		
		/// <summary>
		/// Resets the AllowRowLayoutCellSizing to Default
		/// </summary>
		public void ResetAllowRowLayoutCellSizing()
		{
			this.AllowRowLayoutCellSizing = RowLayoutSizing.Default;
		}
		#endregion AllowRowLayoutCellSizing

		
		#region AllowRowLayoutLabelSizing

		/// <summary>
		/// AllowRowLayoutLabelSizing Property
		/// </summary>
		[LocalizedDescription("LDR_Override_P_AllowRowLayoutLabelSizing")]
		[LocalizedCategory("LC_Behavior")]
		public RowLayoutSizing AllowRowLayoutLabelSizing
		{
			get 
			{ 
				return this.allowRowLayoutLabelSizing;
			}
			set
			{
				if (this.allowRowLayoutLabelSizing != value)
				{
					if ( !Enum.IsDefined( typeof( RowLayoutSizing ), value ) )
						throw new InvalidEnumArgumentException("AllowRowLayoutLabelSizing", (int)value, typeof(RowLayoutSizing));

					this.allowRowLayoutLabelSizing = value;
					this.NotifyPropChange( PropertyIds.AllowRowLayoutLabelSizing  );
				}
			}
		}

		/// <summary>
		/// Determines whether the AllowRowLayoutLabelSizing should be serialized.
		/// </summary>
		/// <returns>True if AllowRowLayoutLabelSizing should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeAllowRowLayoutLabelSizing()
		{
			return RowLayoutSizing.Default != this.allowRowLayoutLabelSizing;
		}
		
		/// <summary>
		/// Resets the AllowRowLayoutLabelSizing to Default
		/// </summary>
		public void ResetAllowRowLayoutLabelSizing()
		{
			this.AllowRowLayoutLabelSizing = RowLayoutSizing.Default;
		}
		#endregion AllowRowLayoutLabelSizing

		#region ColumnAutoSizeMode

		[LocalizedDescription("LDR_UltraGridOverride_P_ColumnAutoSizeMode")]
		public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get
			{
				return this.columnAutoSizeMode;
			}
			set
			{
				if ( this.columnAutoSizeMode != value )
				{
					if ( false == Enum.IsDefined( typeof(ColumnAutoSizeMode), value ) )
						throw new InvalidEnumArgumentException( "ColumnAutoSizeMode", (int)value, typeof(ColumnAutoSizeMode) );

					this.columnAutoSizeMode = value;

					this.NotifyPropChange( PropertyIds.ColumnAutoSizeMode );
				}
			}
		}
		/// <summary>
		/// Resets the ColumnAutoSizeMode. <seealso cref="ColumnAutoSizeMode"/>
		/// </summary>
		public void ResetColumnAutoSizeMode()
		{
			this.ColumnAutoSizeMode = ColumnAutoSizeMode.Default;
		}
		/// <summary>
		/// Returns true if the ColumnAutoSizeMode property is not set to its default value.
		/// </summary>
		/// <returns>True if the ColumnAutoSizeMode property should be serialized.</returns>
		protected internal bool ShouldSerializeColumnAutoSizeMode()
		{
			// This reads the property rather than the field. It gives the same result only while
			// the getter returns the field unchanged.
			return ColumnAutoSizeMode.Default != this.ColumnAutoSizeMode;
		}

		#endregion // ColumnAutoSizeMode

		#region CellDisplayStyle

		/// <summary>
		/// Determines how cells are displayed in the UltraGrid control.
		/// </summary>
		/// <remarks>
		/// <seealso cref="Infragistics.Win.UltraWinGrid.CellDisplayStyle"/>
		/// </remarks>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LDR_UltraGridOverride_P_CellDisplayStyle")]
		public CellDisplayStyle CellDisplayStyle
		{
			get
			{
				return this.cellDisplayStyle;
			}
			set
			{
				if ( this.cellDisplayStyle != value )
				{
					if ( false == Enum.IsDefined( typeof(CellDisplayStyle), value ) )
						throw new InvalidEnumArgumentException( "CellDisplayStyle", (int)value, typeof(CellDisplayStyle) );

					this.cellDisplayStyle = value;

					this.NotifyPropChange( PropertyIds.CellDisplayStyle );
				}
			}
		}
		/// <summary>
		/// Resets the CellDisplayStyle.
		/// </summary>
		public void ResetCellDisplayStyle()
		{
			this.CellDisplayStyle = CellDisplayStyle.Default;
		}
		/// <summary>
		/// Returns true if the CellDisplayStyle property is not set to its default value.
		/// </summary>
		/// <returns>True if the CellDisplayStyle property should be serialized.</returns>
		protected internal bool ShouldSerializeCellDisplayStyle()
		{
			// As with ColumnAutoSizeMode, this compares through the property getter and not the
			// backing field.
			return CellDisplayStyle.Default != this.CellDisplayStyle;
		}

		#endregion CellDisplayStyle

		#region FixedHeaderIndicator

		/// <summary>
		/// Determines how headers are fixed in the grid.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_FixedHeaderIndicator")]
		[LocalizedCategory("LC_Behavior")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return this.fixedHeaderIndicator; }
			set
			{
				if ( value != this.fixedHeaderIndicator )
				{
					if (!Enum.IsDefined(typeof(FixedHeaderIndicator), value))
						throw new InvalidEnumArgumentException("FixedHeaderIndicator", (int)value, typeof(FixedHeaderIndicator));

					this.fixedHeaderIndicator = value;

					this.NotifyPropChange( PropertyIds.FixedHeaderIndicator );
				}
			}
		}
		/// <summary>
		/// Called to determine if the FixedHeaderIndicator should be serialized.
		/// </summary>
		/// <returns>True, if the FixedHeaderIndicator should be serialized.</returns>
		protected internal bool ShouldSerializeFixedHeaderIndicator()
		{
			return FixedHeaderIndicator.Default != this.fixedHeaderIndicator;
		}
		/// <summary>
		/// Called when the FixedHeaderIndicator property needs to be reset to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body"><see cref="ShouldSerializeFixedHeaderIndicator"/> is called to determine whether the value is the default value.</p>
		/// </remarks>
		public void ResetFixedHeaderIndicator()
		{
			this.FixedHeaderIndicator = FixedHeaderIndicator.Default;
		}

		#endregion FixedHeaderIndicator

		#region FixedCellSeparatorColor

		/// <summary>
		/// Color of seperator drawn between fixed and scrolling cells in the grid.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_FixedCellSeparatorColor")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public System.Drawing.Color FixedCellSeparatorColor
		{
			get { return this.fixedCellSeparatorColor; }
			set 
			{ 
				// Color.Empty is the default. ShouldSerialize compares against it, so an
				// explicitly chosen colour is always written out.
				if ( value != this.fixedCellSeparatorColor )
				{
					this.fixedCellSeparatorColor = value;
					this.NotifyPropChange( PropertyIds.FixedCellSeparatorColor );
				}
			}
		}
		/// <summary>
		/// Called to determine if the FixedCellSeparatorColor property should be serialized.
		/// </summary>
		/// <returns>True, if the FixedCellSeparatorColor should be serialized.</returns>
		protected internal bool ShouldSerializeFixedCellSeparatorColor()
		{
            // Color equality also compares name and known-colour state, so a named colour and the
            // same ARGB value built with FromArgb count as different values here.
            return Color.Empty != this.fixedCellSeparatorColor;
		}
		/// <summary>
		/// Called when the FixedCellSeparatorColor property needs to be reset to its default value.
		/// </summary>
		/// <remarks>
		/// <p class="body"><see cref="ShouldSerializeFixedCellSeparatorColor"/> is called to determine whether the 
		/// value is the default value.</p>
		/// </remarks>
		public void ResetFixedCellSeparatorColor()
		{
			this.FixedCellSeparatorColor = System.Drawing.Color.Empty;
		}
		#endregion FixedCellSeparatorColor

		#region FixedHeaderAppearance

		/// <summary>
		/// Appearance properties for fixed headers.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraGridOverride.FixedHeaderIndicator"/>
		/// </remarks>
		[LocalizedDescription("LDR_UltraGridOverride_P_FixedHeaderAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FixedHeaderAppearance
		{
			// Appearance properties are backed by an indexed holder slot rather than a field. Get,
			// set, ShouldSerialize and Reset must all use the same OverrideAppearanceIndex member.
			get { return this.GetAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance); }
			set { this.SetAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance, value); }
		}

		/// <summary>
		/// Returns true if the FixedHeaderAppearance should be serialized.
		/// </summary>
		/// <returns>True if the FixedHeaderAppearance should be serialized.</returns>
		protected bool ShouldSerializeFixedHeaderAppearance()
		{
			return this.ShouldSerializeAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance);
		}

		/// <summary>
		/// Resets the FixedHeaderAppearance to its default state.
		/// </summary>
		public void ResetFixedHeaderAppearance()
		{
			this.ResetAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedHeaderAppearance);
		}

		#endregion FixedHeaderAppearance

		#region FixedCellAppearance

		/// <summary>
		/// Appearance properties for fixed cells.
		/// </summary>
		/// <remarks>
		/// <seealso cref="UltraGridOverride.FixedHeaderIndicator"/>
		/// </remarks>
		[LocalizedDescription("LDR_UltraGridOverride_P_FixedCellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FixedCellAppearance
		{
			get { return this.GetAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedCellAppearance); }
			set { this.SetAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedCellAppearance, value); }
		}

		/// <summary>
		/// Returns true if the FixedCellAppearance should be serialized.
		/// </summary>
		/// <returns>True if the FixedCellAppearance should be serialized.</returns>
		protected bool ShouldSerializeFixedCellAppearance()
		{
			return this.ShouldSerializeAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedCellAppearance);
		}

		/// <summary>
		/// Resets the FixedCellAppearance to its default state.
		/// </summary>
		public void ResetFixedCellAppearance()
		{
			this.ResetAppearance(UltraGridOverride.OverrideAppearanceIndex.FixedCellAppearance);
		}

		#endregion FixedCellAppearance

		#region TemplateAddRowCellAppearance

		/// <summary>
		/// Determines how cells in the Template Add-Row are displayed.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_TemplateAddRowCellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TemplateAddRowCellAppearance
		{
			get { return this.GetAppearance( UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowCellAppearance ); }
			set { this.SetAppearance( UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowCellAppearance, value ); }
		}

		/// <summary>
		/// Returns true if the TemplateAddRowCellAppearance should be serialized.
		/// </summary>
		/// <returns>True if the TemplateAddRowCellAppearance should be serialized.</returns>
		protected bool ShouldSerializeTemplateAddRowCellAppearance()
		{
			return this.ShouldSerializeAppearance( UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowCellAppearance );
		}

		/// <summary>
		/// Resets the TemplateAddRowCellAppearance to its default state.
		/// </summary>
		public void ResetTemplateAddRowCellAppearance()
		{
			this.ResetAppearance( UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowCellAppearance );
		}

		#endregion TemplateAddRowCellAppearance

		#region AddRowCellAppearance

		/// <summary>
		/// Determines how cells in the Add-Row are displayed.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_AddRowCellAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AddRowCellAppearance
		{
			get { return this.GetAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowCellAppearance ); }
			set { this.SetAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowCellAppearance, value ); }
		}

		/// <summary>
		/// Returns true if the AddRowCellAppearance should be serialized.
		/// </summary>
		/// <returns>True if the AddRowCellAppearance should be serialized.</returns>
		protected bool ShouldSerializeAddRowCellAppearance()
		{
			return this.ShouldSerializeAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowCellAppearance );
		}

		/// <summary>
		/// Resets the AddRowCellAppearance to its default state.
		/// </summary>
		public void ResetAddRowCellAppearance()
		{
			this.ResetAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowCellAppearance );
		}

		#endregion AddRowCellAppearance

		#region TemplateAddRowAppearance

		/// <summary>
		/// Appearance properties for the template add-row.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_TemplateAddRowAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase TemplateAddRowAppearance
		{
			get { return this.GetAppearance(UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance); }
			set { this.SetAppearance(UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance, value); }
		}

		/// <summary>
		/// Returns true if the TemplateAddRowAppearance should be serialized.
		/// </summary>
		/// <returns>True if the TemplateAddRowAppearance should be serialized.</returns>
		protected bool ShouldSerializeTemplateAddRowAppearance()
		{
			return this.ShouldSerializeAppearance(UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance);
		}

		/// <summary>
		/// Resets the TemplateAddRowAppearance to its default state.
		/// </summary>
		public void ResetTemplateAddRowAppearance()
		{
			this.ResetAppearance(UltraGridOverride.OverrideAppearanceIndex.TemplateAddRowAppearance);
		}

		#endregion TemplateAddRowAppearance

		#region AddRowAppearance

		/// <summary>
		/// Appearance properties for the add-row.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_AddRowAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase AddRowAppearance
		{
			get { return this.GetAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance ); }
			set { this.SetAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance, value ); }
		}

		/// <summary>
		/// Returns true if the AddRowAppearance should be serialized.
		/// </summary>
		/// <returns>True if the AddRowAppearance should be serialized.</returns>
		protected bool ShouldSerializeAddRowAppearance()
		{
			return this.ShouldSerializeAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance );
		}

		/// <summary>
		/// Resets the AddRowAppearance to its default state.
		/// </summary>
		public void ResetAddRowAppearance()
		{
			this.ResetAppearance( UltraGridOverride.OverrideAppearanceIndex.AddRowAppearance );
		}

		#endregion AddRowAppearance

		#region TemplateAddRowSpacingBefore

		/// <summary>
		/// Determines the spacing before the template add-row. A negative value resets it to -1.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_TemplateAddRowSpacingBefore")]
		[LocalizedCategory("LC_Display")]
		public int TemplateAddRowSpacingBefore
		{
			get 
			{ 
				return this.templateAddRowSpacingBefore;
			}
			set
			{
                // The comparison uses the raw value, not the normalized one. Setting -7 while the
                // field already holds -1 still writes -1 again and raises a change notification.
                if ( value != templateAddRowSpacingBefore )
                {
                    // Any negative value is stored as -1, the "not set" value. For example,
                    // setting -7 stores -1, and ShouldSerialize then reports false.
                    if ( value < 0 )
                        this.templateAddRowSpacingBefore = -1;
                    else
                        this.templateAddRowSpacingBefore = value;

                    this.NotifyPropChange(PropertyIds.TemplateAddRowSpacingBefore, null);
                }
			}
		}

		/// <summary>
		/// Determines whether the TemplateAddRowSpacingBefore should be serialized.
		/// </summary>
		/// <returns>True if TemplateAddRowSpacingBefore should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeTemplateAddRowSpacingBefore()
		{
			// Zero counts as an explicit spacing and is serialized. Only the -1 "not set" value is
			// skipped.
			return this.templateAddRowSpacingBefore >= 0;
		}
		
		/// <summary>
		/// Resets the TemplateAddRowSpacingBefore to -1
		/// </summary>
		public void ResetTemplateAddRowSpacingBefore()
		{
			this.TemplateAddRowSpacingBefore = -1;
		}
		#endregion TemplateAddRowSpacingBefore

		#region TemplateAddRowSpacingAfter

		/// <summary>
		/// Determines the spacing after the template add-row. A negative value resets it to -1.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_TemplateAddRowSpacingAfter")]
		[LocalizedCategory("LC_Display")]
		public int TemplateAddRowSpacingAfter
		{
			get 
			{ 
				return this.templateAddRowSpacingAfter;
			}
			set
			{
                // As with the before-spacing, a negative value compared with a stored -1 still
                // passes this check and sends a notification, even though the stored value does
                // not change.
                if ( value != templateAddRowSpacingAfter )
                {
                    // Same normalization as the before-spacing: every negative value becomes -1.
                    if ( value < 0 )
                        this.templateAddRowSpacingAfter = -1;
                    else
                        this.templateAddRowSpacingAfter = value;

                    this.NotifyPropChange(PropertyIds.TemplateAddRowSpacingAfter, null);
                }
			}
		}

		/// <summary>
		/// Determines whether the TemplateAddRowSpacingAfter should be serialized.
		/// </summary>
		/// <returns>True if TemplateAddRowSpacingAfter should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeTemplateAddRowSpacingAfter()
		{
			// Zero is a real spacing and is serialized. Only -1 is treated as default.
			return this.templateAddRowSpacingAfter >= 0;
		}
		
		/// <summary>
		/// Resets the TemplateAddRowSpacingAfter to -1
		/// </summary>
		public void ResetTemplateAddRowSpacingAfter()
		{
			this.TemplateAddRowSpacingAfter = -1;
		}
		#endregion TemplateAddRowSpacingAfter

		#region BorderStyleTemplateAddRow

		/// <summary>
		/// Determines the border style of the template add-row.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_BorderStyleTemplateAddRow")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyleTemplateAddRow 
		{
			get
			{
				return this.borderStyleTemplateAddRow;
			}
			set
			{
				if ( value != this.borderStyleTemplateAddRow )
				{
					if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
						throw new InvalidEnumArgumentException("BorderStyleTemplateAddRow", (int)value, typeof(UIElementBorderStyle));

					this.borderStyleTemplateAddRow = value;

					this.NotifyPropChange(PropertyIds.BorderStyleTemplateAddRow, null);
				}
			}
		}

		/// <summary>
		/// Returns true if the BorderStyleTemplateAddRow property is not set to its default value.
		/// </summary>
		/// <returns>True if the BorderStyleTemplateAddRow should be serialized.</returns>
		protected internal bool ShouldSerializeBorderStyleTemplateAddRow()
		{
			return borderStyleTemplateAddRow != UIElementBorderStyle.Default;
		}

		/// <summary>
		/// Resets the BorderStyleTemplateAddRow.
		/// </summary>
		public void ResetBorderStyleTemplateAddRow()
		{
			this.BorderStyleTemplateAddRow = UIElementBorderStyle.Default;
		}

		#endregion BorderStyleTemplateAddRow

		#region MinRowHeight

		/// <summary>
		/// Returns or sets the minimum height for rows in pixels.
		/// </summary>
		[LocalizedDescription( "LDR_UltraGridOverride_P_MinRowHeight" )]
		[LocalizedCategory( "LC_Behavior" )]
		public int MinRowHeight
		{
			get
			{
				return this.minRowHeight;
			}
			set
			{
				if( value != this.minRowHeight )
				{
					// Zero is rejected rather than mapped to -1. A minimum height must be a
					// positive pixel count, and negative values mean "not set".
					if ( 0 == value )
						throw new System.ArgumentOutOfRangeException( "MinRowHeight", (object)value, SR.GetString( "LER_ArguementOutOfRangeException13" ) );

					// Every negative value is stored as -1, so -5 and -1 both end up as -1. That
					// makes -1 the one "not set" value, which ShouldSerializeMinRowHeight treats
					// as default.
					this.minRowHeight = ( value < 0 ) ? -1 : value;

					this.NotifyPropChange( PropertyIds.MinRowHeight );
				}
			}
		}

		/// <summary>
		/// Determines whether the MinRowHeight property is serialized by a designer.
		/// </summary>
		/// <returns>True if the property has been set to a value that is different than its default value.</returns>
		protected internal bool ShouldSerializeMinRowHeight()
		{
			// Only positive heights are serialized. The setter never stores 0 or any negative
			// value other than -1.
			return this.minRowHeight > 0;
		}

		/// <summary>
		/// Resets the MinRowHeight to default.
		/// </summary>
		public void ResetMinRowHeight()
		{
			// Reset goes through the setter with -1, so the change notification still fires.
			this.MinRowHeight = -1;
		}

		#endregion MinRowHeight

		#region ShowInkButton

		/// <summary>
		/// Determines when a cell's InkButton is visible.
		/// </summary>
		[LocalizedDescription("LDR_UltraGridOverride_P_ShowInkButton")]
		[LocalizedCategory("LC_Appearance")]
		public ShowInkButton ShowInkButton
		{
			get
			{
				return this.showInkButton;
			}
			set
			{
				if (this.showInkButton != value)
				{
					if ( false == Enum.IsDefined (typeof(ShowInkButton), value ) )
						throw new InvalidEnumArgumentException( "ShowInkButton", (int)value, typeof(ShowInkButton));

					this.showInkButton = value;
					
					this.NotifyPropChange(PropertyIds.ShowInkButton);
				}
			}
		}

		/// <summary>
		/// Determines whether the ShowInkButton should be serialized.
		/// </summary>
		/// <returns>True if ShowInkButton should be serialized, false otherwise</returns>
		protected bool ShouldSerializeShowInkButton()
		{
			// The fully qualified name separates the enum type from the property of the same name
			// on this class.
			return Infragistics.Win.ShowInkButton.Default != this.showInkButton;

		}

		/// <summary>
		/// Resets the ShowInkButton to default.
		/// </summary>
		public void ResetShowInkButton()
		{
			this.ShowInkButton = Infragistics.Win.ShowInkButton.Default;
		}
		#endregion ShowInkButton

		#region ShowCalculatingText

		/// <summary>
		/// Determines whether to display the calculating text of cells.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraGridOverride_P_ShowCalculatingText")]
		public DefaultableBoolean ShowCalculatingText
		{	
			get
			{
				return this.showCalculatingText;
			}
			set
			{
                // This follows the same pattern as the other setters: compare first, then
                // validate, store and notify only on a real change.
                if (showCalculatingText != value)
                {
                    if (!Enum.IsDefined(typeof(DefaultableBoolean), value))
                        throw new InvalidEnumArgumentException("ShowCalculatingText", (int)value, typeof(DefaultableBoolean));

                    showCalculatingText = value;

                    NotifyPropChange(PropertyIds.ShowCalculatingText);
                }
			}
		}

		/// <summary>
		/// Identifies if the ShowCalculatingText property in the UltraGridOverride instance should be serialized.
		/// </summary>
		/// <returns>True if the ShowCalculatingText has been set to a non-default value.</returns>
		protected bool ShouldSerializeShowCalculatingText()
		{
			return DefaultableBoolean.Default != this.showCalculatingText;
		}

		/// <summary>
		/// Resets the ShowCalculatingText to its default value.
		/// </summary>
		public void ResetShowCalculatingText()
		{
			this.ShowCalculatingText = DefaultableBoolean.Default;
		}
		#endregion //ShowCalculatingText

		#region ISupportPresets Members

		/// <summary>
		/// The presetType flags are tested separately, so a value with both the Appearance and
		/// Behavior bits returns the union of both lists. A value with neither bit returns an empty
		/// array.
		/// </summary>
		string[] ISupportPresets.GetPresetProperties(PresetType presetType)
		{
			List<string> propStrings = new List<string>();
			// This tests for the full flag, so a combined value that includes Appearance still
			// matches.
			if ((presetType & PresetType.Appearance) == PresetType.Appearance)
			{
				propStrings.Add("ActiveCardCaptionAppearance");
				propStrings.Add("ActiveCellAppearance");
				propStrings.Add("ActiveRowAppearance");
				propStrings.Add("ActiveRowCellAppearance");
				propStrings.Add("AddRowAppearance");
				propStrings.Add("AddRowCellAppearance");
				propStrings.Add("BorderStyleCardArea");
				propStrings.Add("BorderStyleCell");
				propStrings.Add("BorderStyleHeader");
				propStrings.Add("BorderStyleRow");
				propStrings.Add("BorderStyleRowSelector");
				propStrings.Add("BorderStyleSummaryFooter");
				propStrings.Add("BorderStyleSummaryFooterCaption");
				propStrings.Add("BorderStyleSummaryValue");
				propStrings.Add("BorderStyleTemplateAddRow");
				propStrings.Add("ButtonStyle");
				propStrings.Add("CardAreaAppearance");
				propStrings.Add("CardCaptionAppearance");
				propStrings.Add("CardSpacing");
				propStrings.Add("CellAppearance");
				propStrings.Add("CellButtonAppearance");
				propStrings.Add("CellPadding");
				propStrings.Add("CellSpacing");
				propStrings.Add("DefaultColWidth");
				propStrings.Add("DefaultRowHeight");
				propStrings.Add("EditCellAppearance");
				propStrings.Add("FilterCellAppearance");
				propStrings.Add("FilterCellAppearanceActive");
				propStrings.Add("FilterClearButtonAppearance");
				propStrings.Add("FilterClearButtonLocation");
				propStrings.Add("FilteredInCellAppearance");
				propStrings.Add("FilteredInRowAppearance");
				propStrings.Add("FilteredOutCellAppearance");
				propStrings.Add("FilteredOutRowAppearance");
				propStrings.Add("FilterOperatorAppearance");
				propStrings.Add("FilterOperatorLocation");
				propStrings.Add("FilterRowAppearance");
				propStrings.Add("FilterRowAppearanceActive");
				propStrings.Add("FilterRowPrompt");
				propStrings.Add("FilterRowPromptAppearance");
				propStrings.Add("FilterRowSelectorAppearance");
				propStrings.Add("FilterRowSpacingAfter");
				propStrings.Add("FilterRowSpacingBefore");
				propStrings.Add("FixedCellAppearance");
				propStrings.Add("FixedCellSeparatorColor");
				propStrings.Add("FixedHeaderAppearance");
				propStrings.Add("FixedRowAppearance");
				propStrings.Add("FixedRowSelectorAppearance");
				propStrings.Add("FormulaErrorAppearance");
				propStrings.Add("GroupByColumnAppearance");
				propStrings.Add("GroupByColumnHeaderAppearance");
				propStrings.Add("GroupByRowAppearance");
				propStrings.Add("GroupByRowDescriptionMask");
				propStrings.Add("GroupByRowPadding");
				propStrings.Add("GroupByRowSpacingAfter");
				propStrings.Add("GroupByRowSpacingBefore");
				propStrings.Add("GroupBySummaryDisplayStyle");
				propStrings.Add("GroupBySummaryValueAppearance");
				propStrings.Add("HeaderPlacement");
				propStrings.Add("HeaderStyle");
				// The list is not kept alphabetical. Order is not relied on, but new names must
				// match property names exactly, because callers look properties up by these
				// strings.
				propStrings.Add("RowSelectorStyle");
				propStrings.Add("HeaderAppearance");
				propStrings.Add("HotTrackCellAppearance");
				propStrings.Add("HotTrackHeaderAppearance");
				propStrings.Add("HotTrackRowAppearance");
				propStrings.Add("HotTrackRowCellAppearance");
				propStrings.Add("HotTrackRowSelectorAppearance");
				propStrings.Add("InvalidValueBehavior");
				propStrings.Add("MaskLiteralsAppearance");
				propStrings.Add("MergedCellAppearance");
				propStrings.Add("MergedCellContentArea");
				propStrings.Add("ReadOnlyCellAppearance");
				propStrings.Add("RowAlternateAppearance");
				propStrings.Add("RowAppearance");
				propStrings.Add("RowPreviewAppearance");
				propStrings.Add("RowSelectorAppearance");
				propStrings.Add("RowSelectorHeaderAppearance");
				propStrings.Add("RowSelectorHeaderStyle");
				propStrings.Add("RowSelectorNumberStyle");
				propStrings.Add("RowSelectorWidth");
				// RowSelectors is listed again under Behavior. A request for both preset types
				// therefore returns the name twice.
				propStrings.Add("RowSelectors");
				propStrings.Add("RowSpacingAfter");
				propStrings.Add("RowSpacingBefore");
				propStrings.Add("SelectedCardCaptionAppearance");
				propStrings.Add("SelectedCellAppearance");
				propStrings.Add("SelectedRowAppearance");
				propStrings.Add("SpecialRowSeparator");
				propStrings.Add("SpecialRowSeparatorAppearance");
				propStrings.Add("SpecialRowSeparatorHeight");
				propStrings.Add("SummaryFooterAppearance");
				propStrings.Add("SummaryFooterCaptionAppearance");
				propStrings.Add("SummaryFooterCaptionVisible");
				propStrings.Add("SummaryValueAppearance");
				propStrings.Add("TemplateAddRowAppearance");
				propStrings.Add("TemplateAddRowCellAppearance");
				propStrings.Add("TemplateAddRowSpacingAfter");
				propStrings.Add("TemplateAddRowSpacingBefore");
				propStrings.Add("ActiveAppearancesEnabled");
				propStrings.Add("SelectedAppearancesEnabled");
			}
			// The Behavior block runs independently of the Appearance block. Results are appended,
			// not replaced.
			if ((presetType & PresetType.Behavior) == PresetType.Behavior)
			{
				propStrings.Add("ExpansionIndicator");
				propStrings.Add("FixedHeaderIndicator");
				propStrings.Add("HeaderClickAction");
				propStrings.Add("GroupByColumnsHidden");
				propStrings.Add("AllowAddNew");
				propStrings.Add("AllowColMoving");
				propStrings.Add("AllowColSizing");
				propStrings.Add("AllowDelete");
				propStrings.Add("AllowGroupBy");
				propStrings.Add("AllowGroupMoving");
				propStrings.Add("AllowGroupSwapping");
				propStrings.Add("AllowMultiCellOperations");
				propStrings.Add("AllowRowFiltering");
				propStrings.Add("AllowRowLayoutCellSizing");
				propStrings.Add("AllowRowLayoutLabelSizing");
				propStrings.Add("AllowRowLayoutColMoving");
				propStrings.Add("AllowRowLayoutCellSpanSizing");
				propStrings.Add("AllowRowLayoutLabelSpanSizing");
				propStrings.Add("AllowRowSummaries");
				propStrings.Add("AllowUpdate");
				propStrings.Add("CellClickAction");
				propStrings.Add("CellDisplayStyle");
				propStrings.Add("CellMultiLine");
				propStrings.Add("ColumnAutoSizeMode");
				propStrings.Add("ColumnSizingArea");
				propStrings.Add("FilterComparisonType");
				propStrings.Add("FilterEvaluationTrigger");
				propStrings.Add("FilterOperandStyle");
				propStrings.Add("FilterOperatorDefaultValue");
				propStrings.Add("FilterOperatorDropDownItems");
				propStrings.Add("FilterUIType");
				propStrings.Add("FixedRowIndicator");
				propStrings.Add("FixedRowsLimit");
				propStrings.Add("FixedRowSortOrder");
				propStrings.Add("FixedRowStyle");
				propStrings.Add("GroupByRowExpansionStyle");
				propStrings.Add("GroupByRowInitialExpansionState");
				propStrings.Add("MaxSelectedCells");
				propStrings.Add("MaxSelectedRows");
				propStrings.Add("MergedCellStyle");
				propStrings.Add("MinRowHeight");
				propStrings.Add("MultiCellSelectionMode");
				propStrings.Add("RowFilterAction");
				propStrings.Add("RowFilterMode");
				propStrings.Add("RowLayoutCellNavigationVertical");
				propStrings.Add("RowSizing");
				propStrings.Add("RowSizingArea");
				propStrings.Add("RowSizingAutoMaxLines");
				propStrings.Add("SelectTypeCell");
				propStrings.Add("SelectTypeCol");
				propStrings.Add("SelectTypeGroupByRow");
				propStrings.Add("SelectTypeRow");
				propStrings.Add("SequenceFilterRow");
				propStrings.Add("SequenceFixedAddRow");
				propStrings.Add("SequenceSummaryRow");
				propStrings.Add("ShowInkButton");
				propStrings.Add("SortComparisonType");
				propStrings.Add("SummaryDisplayArea");
				propStrings.Add("SupportDataErrorInfo");
				propStrings.Add("TipStyleCell");
				propStrings.Add("TipStyleHeader");
				propStrings.Add("TipStyleRowConnector");
				propStrings.Add("TipStyleScroll");
				propStrings.Add("NullText");
				// This duplicates the Appearance entry. Callers that merge both lists must
				// tolerate the repeat.
				propStrings.Add("RowSelectors");
				propStrings.Add("ShowCalculatingText");
                propStrings.Add("WrapHeaderText");
				propStrings.Add("AllowColSwapping");
				propStrings.Add("FilterOperandDropDownItems");
				propStrings.Add("SequenceEmptyMessageRow");
            }
			
			// A new array is built on every call, so callers may modify the result without
			// affecting later calls.
			return propStrings.ToArray();
		}

		string ISupportPresets.GetPresetTargetTypeName()
		{
			// This fixed type name ties saved presets to this class. Renaming the class without
			// updating this string would break that match.
			return "UltraGridOverride";
		}

		#endregion

		#region FormulaErrorAppearance
		/// <summary>
		/// Returns or sets the appearance for cells with formula errors.
		/// </summary>
		/// <seealso cref="UltraCalcManager"/>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LDR_UltraGridOverride_P_FormulaErrorAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase FormulaErrorAppearance
		{
			get { return this.GetAppearance(UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance); }
			set { this.SetAppearance(UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance, value); }
		}

		/// <summary>
		/// This lets callers check for an appearance without going through the getter, which may
		/// create one.
		/// </summary>
		internal bool HasFormulaErrorAppearance { get { return this.HasAppearance(UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance); } }

		/// <summary>
		/// Returns true if the FormulaErrorAppearance should be serialized.
		/// </summary>
		/// <returns>True if the FormulaErrorAppearance should be serialized.</returns>
		protected bool ShouldSerializeFormulaErrorAppearance()
		{
			return this.ShouldSerializeAppearance(UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance);
		}

		/// <summary>
		/// Resets the FormulaError appearance to its default state.
		/// </summary>
		public void ResetFormulaErrorAppearance()
		{
			this.ResetAppearance(UltraGridOverride.OverrideAppearanceIndex.FormulaErrorAppearance);
		}

		#endregion //FormulaErrorAppearance

		#region FormulaRowIndexSource
		/// <summary>
		/// Determines the source of row indexes used by formulas.
		/// </summary>
		[LocalizedDescription("LD_UltraGridOverride_P_FormulaRowIndexSource")]
		[LocalizedCategory("LC_Behavior")]
		public FormulaRowIndexSource FormulaRowIndexSource
		{
			get
			{
				return this.formulaRowIndexSource;
			}
			set
			{
				if (this.formulaRowIndexSource != value)
				{
					if ( false == Enum.IsDefined (typeof(FormulaRowIndexSource), value ) )
						throw new InvalidEnumArgumentException("FormulaRowIndexSource", (int)value, typeof(FormulaRowIndexSource));
					
					this.formulaRowIndexSource = value;
					
					this.NotifyPropChange(PropertyIds.FormulaRowIndexSource);
				}
			}
		}

		/// <summary>
		/// Determines whether the FormulaRowIndexSource should be serialized.
		/// </summary>
		/// <returns>True if FormulaRowIndexSource should be serialized, false otherwise</returns>
		protected internal bool ShouldSerializeFormulaRowIndexSource()
		{
			// The enum type is fully qualified because the property has the same name as its type.
			return Infragistics.Win.UltraWinGrid.FormulaRowIndexSource.Default != this.formulaRowIndexSource;
		}

		/// <summary>
		/// Resets the FormulaRowIndexSource to default.
		/// </summary>
		public void ResetFormulaRowIndexSource()
		{
			this.FormulaRowIndexSource = Infragistics.Win.UltraWinGrid.FormulaRowIndexSource.Default;
		}
		#endregion //FormulaRowIndexSource
	}
}
