using System;
using System.ComponentModel;
using System.Security.Permissions;
using Infragistics.Shared;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;

using System.Diagnostics.CodeAnalysis;
namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewDetailsSettings

	/// <summary>
	/// Object that encapsulates the details (grid style) settings which contains information about the head appreance, imagelist, etc.
	/// </summary>
	[Serializable()]
	public class UltraListViewDetailsSettings : UltraListViewListSettingsBase, ISerializable, IDeserializationCallback
	{
		#region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.UltraWinListView.UltraListViewDetailsSettings"/> class.
        /// </summary>
        public UltraListViewDetailsSettings() : base()
        {
        }

		/// <summary>
		/// This constructor ties the settings to their owning control, which supplies the
		/// Appearances collection for the two appearance holders and the role used when resolving
		/// header styles.
		/// </summary>
		internal UltraListViewDetailsSettings( UltraListView control ) : base( control )
		{
		}
		#endregion

        #region AllowColumnMoving

        /// <summary>
        /// Returns/sets a value indicating whether moving of the columns are allowed.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to specify whether the columns in the control can be moved.</p>
        /// </remarks>
        /// <seealso cref="UltraListViewDetailsSettings.AllowColumnSizing"/>
        /// <seealso cref="UltraListViewDetailsSettings.AllowColumnSorting"/>
        /// <seealso cref="UltraListViewSettings.AllowItemMoving"/>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_AllowColumnMoving")]
        public bool AllowColumnMoving
        {
            get { return this.allowColumnMoving; }
            set
            {
                if (value != this.allowColumnMoving)
                {
                    this.allowColumnMoving = value;
                    this.NotifyPropChange(PropertyIds.AllowColumnMoving);
                }
            }
        }

		/// <summary>
        /// Returns a value indicating whether the <see cref="AllowColumnMoving"/> property should be persisted.
		/// </summary>
		/// <returns></returns>
		/// <seealso cref="AllowColumnMoving"/>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAllowColumnMoving()
		{
            return this.allowColumnMoving != UltraListViewDetailsSettings.defaultAllowColumnMoving;
		}    

		/// <summary>
        /// Resets the <see cref="AllowColumnMoving"/> property to its default value (<b>true</b>).
		/// </summary>
		/// <seealso cref="AllowColumnMoving"/>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetAllowColumnMoving()
		{
            this.AllowColumnMoving = UltraListViewDetailsSettings.defaultAllowColumnMoving;
		}

		#endregion // AllowColumnMoving

        #region AllowColumnSizing

        /// <summary>
        /// Returns/sets a value indicating whether resizing of the columns are allowed.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this proeprty to specify whether the columns in the control can be resized.</p>
        /// </remarks>
        /// <seealso cref="UltraListViewDetailsSettings.AllowColumnMoving"/>
        /// <seealso cref="UltraListViewDetailsSettings.AllowColumnSorting"/>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_AllowColumnSizing")]
        public bool AllowColumnSizing
        {
            get { return this.allowColumnSizing; }
            set
            {
                if (value != this.allowColumnSizing)
                {
                    this.allowColumnSizing = value;
                    this.NotifyPropChange(PropertyIds.AllowColumnSizing);
                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="AllowColumnSizing"/> property should be persisted.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="AllowColumnSizing"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAllowColumnSizing()
        {
            return this.allowColumnSizing != UltraListViewDetailsSettings.defaultAllowColumnSizing;
        }

        /// <summary>
        /// Resets the <see cref="AllowColumnSizing"/> property to its default value (<b>true</b>).
        /// </summary>
        /// <seealso cref="AllowColumnSizing"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowColumnSizing()
        {
            this.AllowColumnSizing = UltraListViewDetailsSettings.defaultAllowColumnSizing;
        }

        #endregion // AllowColumnSizing

        #region AllowColumnSorting

        /// <summary>
        /// Returns/sets a value indicating whether columns of the control can be sorted by clicking on them.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use this property to specify whether the columns of a control can be sorted by clicking on them.</p>
        /// </remarks>
        /// <seealso cref="UltraListViewDetailsSettings.AllowColumnMoving"/>
        /// <seealso cref="UltraListViewDetailsSettings.AllowColumnSizing"/>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_AllowColumnSorting")]
        public bool AllowColumnSorting
        {
            get { return this.allowColumnSorting; }
            set
            {
                if (value != this.allowColumnSorting)
                {
                    this.allowColumnSorting = value;
                    this.NotifyPropChange(PropertyIds.AllowColumnSorting);
                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="AllowColumnSorting"/> property should be persisted.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="AllowColumnSorting"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeAllowColumnSorting()
        {
            return this.allowColumnSorting != UltraListViewDetailsSettings.defaultAllowColumnSorting;
        }

        /// <summary>
        /// Resets the <see cref="AllowColumnSorting"/> property to its default value (<b>true</b>).
        /// </summary>
        /// <seealso cref="AllowColumnSorting"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowColumnSorting()
        {
            this.AllowColumnSorting = UltraListViewDetailsSettings.defaultAllowColumnSorting;
        }

        #endregion // AllowColumnSorting

        #region ColumnHeaderAppearance

        /// <summary>
		/// Returns/Sets a value whether a special appearance should be
		/// applied to the item headers.
		/// </summary>
		[ LocalizedCategoryAttribute3("LC_Appearance"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnHeaderAppearance") ]
		public AppearanceBase ColumnHeaderAppearance
		{ 
			get 
			{
				// if we haven't set up our manager do it now
				// 
				if ( null == this.columnHeaderAppearanceHolder )
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder();
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The holder may be created before the settings are attached to a control. Linking
				// the control's Appearances collection is done on every access so that it happens
				// as soon as a control is available.
				if ( this.columnHeaderAppearanceHolder.Collection == null &&
					null != this.Control )
				{
					this.columnHeaderAppearanceHolder.Collection = this.Control.Appearances;
				}
            
				return this.columnHeaderAppearanceHolder.Appearance;
			}

			set
			{
				// if we haven't set up our manager do it now
				// 
				if ( null == this.columnHeaderAppearanceHolder )
				{
					this.columnHeaderAppearanceHolder = new AppearanceHolder();
					this.columnHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( this.columnHeaderAppearanceHolder.Collection == null &&
					null != this.Control )
				{
					this.columnHeaderAppearanceHolder.Collection = this.Control.Appearances;
				}

				// if the passed in appearance object if different then
				// set it and notify property change
				if ( !object.Equals( value, this.columnHeaderAppearanceHolder.Appearance ) )
				{
					this.columnHeaderAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.ColumnHeaderAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the collection has a ColumnHeaderAppearance attached to it.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasColumnHeaderAppearance
		{
			get
			{
				// simply return whether the holder has an appearance
				// 
				return this.columnHeaderAppearanceHolder != null &&
					this.columnHeaderAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// This function is called by the designer and returns true if an element appearance object should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderAppearance()
		{
			// defer to the manager.
			// 
			if ( this.HasColumnHeaderAppearance )
				return this.columnHeaderAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the element appearance manager's action property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderAppearance()
		{
			// When no appearance was ever attached, nothing is reset and no change is raised.
			if ( this.HasColumnHeaderAppearance )
			{
				// simply reset the manager's action property
				// 
				this.columnHeaderAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.ColumnHeaderAppearance );
			}
		}

		#endregion // ColumnHeaderAppearance

        #region ColumnHeaderBorderStyle

        /// <summary>
        /// Returns/sets the border style to use for the item headers.
        /// </summary>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnHeaderBorderStyle")]
        public UIElementBorderStyle ColumnHeaderBorderStyle
        {
            get { return this.columnHeaderBorderStyle; }
            set
            {
                if (value != this.columnHeaderBorderStyle)
                {
                    this.columnHeaderBorderStyle = value;
                    this.NotifyPropChange(PropertyIds.ColumnHeaderBorderStyle);
                }
            }
        }

        /// <summary>
        /// Returns a value indicating whether the <see cref="ColumnHeaderBorderStyle"/> property should be persisted.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="ColumnHeaderBorderStyle"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeColumnHeaderBorderStyle()
        {
            return UIElementBorderStyle.Default != this.columnHeaderBorderStyle;
        }

        /// <summary>
        /// Resets the <see cref="ColumnHeaderBorderStyle"/> property to its default value .
        /// </summary>
        /// <seealso cref="ColumnHeaderBorderStyle"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetColumnHeaderBorderStyle()
        {
            // reset back to the initial value
            // 
            this.ColumnHeaderBorderStyle = UIElementBorderStyle.Default;
        }

        internal UIElementBorderStyle ColumnHeaderBorderStyleResolved
        {
            get
            {
                UltraListView listView = this.Control;
                UltraListViewRole role = null != listView
                    ? listView.ComponentRole as UltraListViewRole : null;
                Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder = null != role
                    ? role.GetResolutionOrderInfo() : new Infragistics.Win.AppStyling.ResolutionOrderInfo(Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly);
                Infragistics.Win.AppStyling.UIRole columnHeaderRole = null != role
                    ? role.GetRole((int)UltraListViewApplicationStylingRole.ListViewColumnHeader) : null;
                UIElementBorderStyle resolvedValue = UIElementBorderStyle.Default;
                // The resolution order decides who wins. With UseStyleBefore the role value takes
                // priority; otherwise this object's value is used if it is not Default, then the
                // role value with UseStyleAfter, and finally the ultimate default. When there is
                // no control or role, the order is ControlOnly and the role value stays Default.
                UIElementBorderStyle columnHeaderValue = (null != columnHeaderRole)
                    ? (UIElementBorderStyle)columnHeaderRole.BorderStyle : UIElementBorderStyle.Default;
                // if we should use this value then set it
                // 
                if (resOrder.UseStyleBefore)
                    resolvedValue = columnHeaderValue;

                // if we should use this object's value then check what it is
                // and set the return value to it if it makes sense
                // 
                if (resolvedValue == UIElementBorderStyle.Default && resOrder.UseControlInfo)
                {
                    UIElementBorderStyle controlValue = this.ColumnHeaderBorderStyle;
                    if (controlValue != UIElementBorderStyle.Default)
                        resolvedValue = controlValue;
                }

                // if we should use this value then set it
                // 
                if (resolvedValue == UIElementBorderStyle.Default && resOrder.UseStyleAfter)
                    resolvedValue = columnHeaderValue;

                // Default is never returned from this property; once both the role and this object
                // leave it at Default, the ultimate default is used instead.
                if (resolvedValue == UIElementBorderStyle.Default)
                    resolvedValue = ColumnUltimateDefaults.ColumnHeaderBorderStyle;

                return resolvedValue;
            }
        }

        #endregion //ColumnHeaderBorderStyle

        #region ColumnHeaderImageList

        /// <summary>
        /// Returns/sets the imagelist for displaying the icons on the columns of the control
        /// </summary>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnHeaderImageList")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public System.Windows.Forms.ImageList ColumnHeaderImageList
        {
            get { return this.columnHeaderImageList; }
            set
            {
                if (value != this.columnHeaderImageList)
                {
                    this.columnHeaderImageList = value;
                    this.NotifyPropChange(PropertyIds.ColumnHeaderImageList);
                }
            }
        }

		/// <summary>
		/// Returns true whenever the ColumnHeaderImageList property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderImageList()
		{
			return null != this.columnHeaderImageList;
		}

		/// <summary>
		/// Resets the ColumnHeaderImageList property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderImageList()
		{
			this.ColumnHeaderImageList = null;            
		}
		#endregion // ColumnHeaderImageList

        #region ColumnHeaderImageSize

        /// <summary>
        /// Returns/sets the size fo the images on the column headers.
        /// </summary>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnHeaderImageSize")]
        public Size ColumnHeaderImageSize
        {
            get { return this.columnHeaderImageSize; }
            set
            {
                if (value != this.columnHeaderImageSize)
                {
                    this.columnHeaderImageSize = value;
                    this.NotifyPropChange(PropertyIds.ColumnHeaderImageSize);
                }
            }
        }

        /// <summary>
		/// Returns true whenever the ColumnHeaderImageSize property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderImageSize()
		{
            return this.columnHeaderImageSize != UltraListViewDetailsSettings.defaultColumnHeaderImageSize;
		}

		/// <summary>
		/// Resets the ColumnHeaderImageSize property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderImageSize()
		{
            this.ColumnHeaderImageSize = UltraListViewDetailsSettings.defaultColumnHeaderImageSize;
		}
		#endregion //ColumnHeaderImageSize

        #region ColumnHeaderStyle

        /// <summary>
        /// Returns/sets the style of the column headers.
        /// </summary>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnHeaderStyle")]
        public HeaderStyle ColumnHeaderStyle
        {
            get { return this.columnHeaderStyle; }
            set
            {
                if (value != this.columnHeaderStyle)
                {
                    this.columnHeaderStyle = value;
                    this.NotifyPropChange(PropertyIds.ColumnHeaderStyle);
                }
            }
        }
		/// <summary>
		/// Returns true whenever the ColumnHeaderStyle property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnHeaderStyle()
		{
			return HeaderStyle.Default != this.columnHeaderStyle ;
		}

		/// <summary>
		/// Resets the ColumnHeaderStyle property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetColumnHeaderStyle()
		{
			this.ColumnHeaderStyle = HeaderStyle.Default;
		}

        internal HeaderStyle ColumnHeaderStyleResolved
        {
            get
            {
                UltraListView listView = this.Control;
                UltraListViewRole role = null != listView ? listView.ComponentRole as UltraListViewRole : null;
                Infragistics.Win.AppStyling.ResolutionOrderInfo resOrder = null != role ? role.GetResolutionOrderInfo() : new Infragistics.Win.AppStyling.ResolutionOrderInfo(Infragistics.Win.AppStyling.ResolutionOrder.ControlOnly);
                HeaderStyle resolvedValue = HeaderStyle.Default;
                HeaderStyle roleValue = null != role ? role.HeaderStyle : HeaderStyle.Default;

                // if we should use this value then set it
                // 
                if (resOrder.UseStyleBefore)
                    resolvedValue = roleValue;

                // if we should use this object's value then check what it is
                // and set the return value to it if it makes sense
                // 
                if (resolvedValue == HeaderStyle.Default && resOrder.UseControlInfo)
                {
                    HeaderStyle controlValue = this.ColumnHeaderStyle;
                    if (controlValue != HeaderStyle.Default)
                        resolvedValue = controlValue;
                }

                // if we should use this value then set it
                // 
                if (resolvedValue == HeaderStyle.Default && resOrder.UseStyleAfter)
                    resolvedValue = roleValue;

                if (resolvedValue == HeaderStyle.Default)
                    resolvedValue = this.ShouldSerializeColumnHeaderBorderStyle() ? HeaderStyle.Standard : ColumnUltimateDefaults.ColumnHeaderStyle;

                return resolvedValue;
            }
        } 
        #endregion //ColumnHeaderStyle

        #region ColumnsShowSortIndicators

        /// <summary>
        /// Returns/sets whether the column headers show sort indicators. The arrows on the columns.
        /// </summary>
        /// <remarks>
        /// <p class="body">Use the UIElementRole.DetailHeaderColumnAppearance property to control when and how sort indicators(if this property is set to true) are shown for this control</p>
        /// </remarks>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnsShowSortIndicators")]
        public bool ColumnsShowSortIndicators
        {
            get { return this.columnsShowSortIndicators; }
            set
            {
                if (value != this.columnsShowSortIndicators)
                {
                    this.columnsShowSortIndicators = value;
                    this.NotifyPropChange(PropertyIds.ColumnsShowSortIndicators);
                }
            }
        }

        /// <summary>
		/// Returns true whenever the ColumnsShowSortIndicators property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnsShowSortIndicators()
		{
            return this.columnsShowSortIndicators != UltraListViewDetailsSettings.defaultColumnsShowSortIndicators;
		}

		/// <summary>
		/// Resets the ColumnsShowSortIndicators property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetColumnsShowSortIndicators()
		{
            this.ColumnsShowSortIndicators = UltraListViewDetailsSettings.defaultColumnsShowSortIndicators;
		}
		#endregion //ColumnsShowSortIndicators

        #region SubItemColumnsVisibleByDefault

        /// <summary>
        /// Returns/sets the Columns setup to display the subitems at the time of initialization.
        /// </summary>
        /// <remarks>
        /// <p class="body">By setting this property to true all the columns are setup and visible at the time of the control loading.
        /// When this property is false then all the columns are created but are not visible, they become visible when the values are
        /// explicitly set for a subitem for that column.
        /// </p>
        /// <seealso cref="UltraListView.SubItemColumns"/>
        /// </remarks>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_SubItemColumnsVisibleByDefault")]
        public bool SubItemColumnsVisibleByDefault
        {
            get { return this.columnsVisibleByDefault; }
            set
            {
                if (value != this.columnsVisibleByDefault)
                {
                    this.columnsVisibleByDefault = value;
                    this.NotifyPropChange(PropertyIds.SubItemColumnsVisibleByDefault);
                }
            }
        }

        /// <summary>
		/// Returns true whenever the SubItemColumnsVisibleByDefault property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemColumnsVisibleByDefault()
		{
            return this.columnsVisibleByDefault != UltraListViewDetailsSettings.defaultSubItemColumnsVisibleByDefault;
		}

		/// <summary>
		/// Resets the SubItemColumnsVisibleByDefault property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetSubItemColumnsVisibleByDefault()
		{
            this.SubItemColumnsVisibleByDefault = UltraListViewDetailsSettings.defaultSubItemColumnsVisibleByDefault;
		}
		#endregion //SubItemColumnsVisibleByDefault

        #region FullRowSelect

        /// <summary>
        /// This property when set to true for a control. It works only when HotTrackStyle is Cell, otherwise it has no effect. Selecting a 
        /// cell (or hoevering over a cell i.e. HotTrackStyle == Cell ) will cause the whole row to be selected. It also effects the dragging of 
        /// selection by drawing the whole row.
        /// By default it is set to False for a control.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property when set to true for a control. It works only when HotTrackStyle is Cell, otherwise it has no effect. Selecting a 
        /// cell (or hoevering over a cell i.e. HotTrackStyle == Cell ) will cause the whole row to be selected. It also effects the dragging of 
        /// selection by drawing the whole row.
        /// By default it is set to False for a control.</p>      
        /// </remarks>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_FullRowSelect")]
        public bool FullRowSelect
        {
            get { return this.fullRowSelect; }
            set
            {
                if (value != this.fullRowSelect)
                {
                    this.fullRowSelect = value;
                    this.NotifyPropChange(PropertyIds.FullRowSelect);
                }
            }
        }

        /// <summary>
		/// Returns true whenever the FullRowSelect property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeFullRowSelect()
		{
            return this.fullRowSelect != UltraListViewDetailsSettings.defaultFullRowSelect;
		}

		/// <summary>
		/// Resets the FullRowSelect property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetFullRowSelect()
		{
            this.FullRowSelect = UltraListViewDetailsSettings.defaultFullRowSelect;
		}
		#endregion //FullRowSelect

        #region NullText

        /// <summary>
        /// Returns/sets the text displayed in a cell when the subitem is null.
        /// </summary>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewItemSettings_P_NullText")]
        [Localizable(true)]
        public string NullText
        {
            get
            {
                // A null set through the setter is stored as null but read back as an empty
                // string, so callers never see null from this getter.
                if (this.nullText == null)
                    this.nullText = string.Empty;

                return this.nullText;
            }
            set
            {
                if (value != this.nullText)
                {
                    this.nullText = value;
                    this.NotifyPropChange(PropertyIds.NullText);
                }
            }
        }
        /// <summary>
        /// Returns true whenever the NullText property has been changed from its default.
        /// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeNullText()
        {
            // Both null and empty text count as the default, so neither is persisted.
            return this.nullText != null && this.nullText.Length > 0;
		}

		/// <summary>
		/// Resets the NullText property to its default value.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetNullText()
		{
            this.NullText = string.Empty;
		}
		#endregion // NullText

        #region SubItemAppearance

        /// <summary>
		/// Returns/Sets a value whether a special appearance should be
		/// applied to the subitems.
		/// </summary>
		[ LocalizedCategoryAttribute3("LC_Appearance"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_SubItemAppearance") ]
		public AppearanceBase SubItemAppearance
		{ 
			get 
			{
				// if we haven't set up our manager do it now
				// 
				if ( null == this.subItemAppearanceHolder )
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( this.subItemAppearanceHolder.Collection == null &&
					null != this.Control )
				{
					this.subItemAppearanceHolder.Collection = this.Control.Appearances;
				}
            
				return this.subItemAppearanceHolder.Appearance;
			}

			set
			{
				// if we haven't set up our manager do it now
				// 
				if ( null == this.subItemAppearanceHolder )
				{
					this.subItemAppearanceHolder = new AppearanceHolder();
					this.subItemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( this.subItemAppearanceHolder.Collection == null &&
					null != this.Control )
				{
					this.subItemAppearanceHolder.Collection = this.Control.Appearances;
				}

				// if the passed in appearance object if different then
				// set it and notify property change
				if ( !object.Equals( value, this.subItemAppearanceHolder.Appearance ) )
				{
					this.subItemAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.SubItemAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if the collection has a subitem Appearance attached to it.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool HasSubItemAppearance
		{
			get
			{
				// simply return whether the holder has an appearance
				// 
				return this.subItemAppearanceHolder != null &&
					this.subItemAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// This function is called by the designer and returns true if an element appearance object should be persisted.
		/// </summary>
		/// <returns></returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemAppearance()
		{
			// defer to the manager.
			// 
			if ( this.HasSubItemAppearance )
				return this.subItemAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets the element appearance manager's action property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSubItemAppearance()
		{
			if ( this.HasSubItemAppearance )
			{
				// simply reset the manager's action property
				// 
				this.subItemAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.SubItemAppearance );
			}
		}

		#endregion // SubItemAppearance

        #region SubItemTipStyle

        /// <summary>
        /// Specifies if or how tip or tooltip should be shown when hovering over a subitem (not the item itself). This will cause the item to be
        /// tracked (Style.ItemTracking == UltraListViewStyle.OnHover) and the item to show the UIRole.SubItemTrackingAppearance. See the remarks
        /// for more imformation.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property specifies if or how tip or tooltip should be shown when hovering over a subitem (not the item itself).
        /// This will cause the item to be tracked (Style.ItemTracking == UltraListViewStyle.OnHover) and the item to show the
        /// UIRole.SubItemTrackingAppearance.</p>
        /// <seealso cref="SubItemTipStyle"/>
        /// <seealso cref="UIRole.SubItemTrackingAppearance"/>
        /// <seealso cref="UIRole.HotTrackItemAppearance"/>
        /// <seealso cref="UIRole.ItemAppearance"/> 
        /// <seealso cref="UIRole.ItemTrackingSubItemClickAction"/>
        /// </remarks>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_SubItemTipStyle")]
        public SubItemTipStyle SubItemTipStyle
        {
            get { return this.subItemTipStyle; }
            set
            {
                if (value != this.subItemTipStyle)
                {
                    this.subItemTipStyle = value;
                    this.NotifyPropChange(PropertyIds.SubItemTipStyle);
                }
            }
        }

        /// <summary>
		/// Returns true whenever the SubItemTipStyle property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSubItemTipStyle()
		{
			return SubItemTipStyle.Default != this.SubItemTipStyle;
		}

		/// <summary>
		/// Resets the SubItemTipStyle property to its default value .
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetSubItemTipStyle()
		{
			this.SubItemTipStyle = SubItemTipStyle.Default;
		}
		#endregion //SubItemTipStyle

        #region AutoFitColumns

        /// <summary>
        /// Returns/sets a value that indicates whether the control automatically resizes all the columns so they fit in the client area of the control.
        /// </summary>
        /// <remarks>Setting this property to <b>true</b> avoids showing a horizontal scrollbar on the list by increasing or decreasing the width of the columns to fit the entire control. Note that if there is a only one column, or if AllowColumnSizing is set to <b>false</b> for all columns, then this property has no effect.</remarks>
        /// <seealso cref="ColumnAutoSizeMode"/>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_AutoFitColumns")]
        public AutoFitColumns AutoFitColumns
        {
            get { return this.autoFitColumns; }
            set
            {
                if (value != this.autoFitColumns)
                {
                    this.autoFitColumns = value;
                    this.NotifyPropChange(PropertyIds.AutoFitColumns);
                }
            }
        }

		/// <summary>
		/// Returns true whenever the AutoFitColumns property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAutoFitColumns()
		{
			return this.AutoFitColumns != Win.UltraWinListView.AutoFitColumns.Default;
		}

		/// <summary>
		/// Resets the AutoFitColumns property to its default value .
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetAutoFitColumns()
		{
			this.AutoFitColumns = Win.UltraWinListView.AutoFitColumns.Default;
		}

        internal bool AutoFitColumnsResolved
        {
            get
            {
                AutoFitColumns autoFitColumns = this.AutoFitColumns;

                // Only ResizeAllColumns turns auto-fitting on; Default and every other value
                // resolve to false.
                if (autoFitColumns != Infragistics.Win.UltraWinListView.AutoFitColumns.ResizeAllColumns)
                    return false;
                else
                    return true;
            }
        }



        #endregion //AutoFitColumns

        #region ColumnAutoSizeMode

        /// <summary>
        /// Returns/sets a value that specifies how the Columns are auto sized.
        /// </summary>
        /// <remarks>
        /// <para class="body">The ColumnAutoSizeMode property affects how the selected columns are automatically sized in response to certain events.</para>
        /// </remarks>
        /// <exception cref="System.ArgumentOutOfRangeException">The value being assigned to the property is invalid.</exception>
        [LocalizedCategoryAttribute3("LC_Behavior"), LocalizedDescriptionAttribute3("UltraListViewDetailsSettings_P_ColumnAutoSizeMode")]
        public ColumnAutoSizeMode ColumnAutoSizeMode
		{
			get { return this.columnAutoSizeMode; }
			set
			{
				if ( value != this.columnAutoSizeMode )
				{
					// The value is checked only after it is known to differ from the current one,
					// so assigning the value already stored never throws. Any value that is not a
					// defined member, such as a numeric cast, throws ArgumentOutOfRangeException
					// and leaves the field unchanged.
					if ( ! Enum.IsDefined( typeof( ColumnAutoSizeMode ), value ) )
						throw new ArgumentOutOfRangeException( );
				
					this.columnAutoSizeMode = value;
					this.NotifyPropChange( PropertyIds.ColumnAutoSizeMode);
				}
			}
		}

		/// <summary>
		/// Returns true whenever the ColumnAutoSizeMode property has been changed from its default.
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeColumnAutoSizeMode()
		{
			return Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.Default != this.ColumnAutoSizeMode;
		}

		/// <summary>
		/// Resets the ColumnAutoSizeMode property to its default value .
		/// </summary>
		[EditorBrowsable (EditorBrowsableState.Advanced)]
		public void ResetColumnAutoSizeMode()
		{
			this.ColumnAutoSizeMode = Infragistics.Win.UltraWinListView.ColumnAutoSizeMode.Default;
		}

        #endregion //ColumnAutoSizeMode

        #region Reset Methods

        /// <summary>
        /// Resets all of the properties on this object to their default values
        /// </summary>
        protected internal override void Reset(bool includeBaseClassProperties)
        {
            // Passing false resets only the properties declared in this class. The deserialization
            // constructor relies on this to keep the base state it has restored.
            if (includeBaseClassProperties)
                base.Reset();

            // reset our properties
            // 
            this.ResetAllowColumnMoving();
            this.ResetAllowColumnSizing();
            this.ResetAllowColumnSorting();

            this.ResetColumnHeaderAppearance();
            this.ResetColumnHeaderImageList();
            this.ResetColumnHeaderImageSize();
            this.ResetColumnHeaderStyle();
            this.ResetColumnsShowSortIndicators();

            this.ResetSubItemColumnsVisibleByDefault();
            this.ResetFullRowSelect();
            this.ResetNullText();

            this.ResetSubItemAppearance();
            this.ResetSubItemTipStyle();
            this.ResetAutoFitColumns();
            this.ResetColumnAutoSizeMode();
        }

        /// <summary>
        /// Resets all of the properties on this object to their default values
        /// </summary>
        public override void Reset()
        {
            this.Reset(true); 
        }

        #endregion  Reset Methods

        #region ShouldSerialize Methods

        /// <summary>
        /// Override - returns true if any of the properties
        /// of this object are not default.
        /// </summary>
        /// <returns></returns>
        public override bool ShouldSerialize()
		{
			// The result is true if the base class or any single property here differs from its
			// default, which is what makes the designer persist the whole settings object.
			return base.ShouldSerialize()
                 || this.ShouldSerializeAllowColumnMoving()
                 || this.ShouldSerializeAllowColumnSizing()
                 || this.ShouldSerializeAllowColumnSorting()

                 || this.ShouldSerializeColumnHeaderAppearance()
				 || this.ShouldSerializeColumnHeaderImageList()
                 || this.ShouldSerializeColumnHeaderImageSize()
				 || this.ShouldSerializeColumnHeaderStyle() 
                 || this.ShouldSerializeColumnsShowSortIndicators()
             
                 || this.ShouldSerializeSubItemColumnsVisibleByDefault()
                 || this.ShouldSerializeFullRowSelect()
                 || this.ShouldSerializeNullText()

                 || this.ShouldSerializeSubItemAppearance()
				 || this.ShouldSerializeSubItemTipStyle() 
                 || this.ShouldSerializeAutoFitColumns()
                 || this.ShouldSerializeColumnAutoSizeMode()
                 ;
		}

		#endregion // ShouldSerialize Methods

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a sub object of this object's has been changed.
        /// </summary>
        /// <param name="propChange">Object containing information about the change.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {			
            PropertyIds propId = PropertyIds.Unused;

            // A change coming from one of the two root appearances is reported under that
            // appearance's property id. Any other change passes on its own id when that id is a
            // PropertyIds value, and anything else is only forwarded to the base class.
            if ( propChange.Source is AppearanceBase && this.HasColumnHeaderAppearance &&
                propChange.Source == this.columnHeaderAppearanceHolder.RootAppearance )
            {
                propId = PropertyIds.ColumnHeaderAppearance;
            }
            else if ( propChange.Source is AppearanceBase && this.HasSubItemAppearance &&
                propChange.Source == this.subItemAppearanceHolder.RootAppearance )
            {
                propId = PropertyIds.SubItemAppearance;
            }
            else if ( propChange.PropId is PropertyIds )
                propId = (PropertyIds)propChange.PropId;

            // Unused means the change could not be mapped to one of this object's properties, so
            // no notification is raised here; the base class still receives the change.
            if ( propId != PropertyIds.Unused )
                this.NotifyPropChange( propId, propChange );
            
            base.OnSubObjectPropChanged (propChange);
        }

        #endregion // OnSubObjectPropChanged 

        #region ISerializable interface support
        
		/// <summary>
		/// GetObjectData
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter=true)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData( info, context );

			// Only values that differ from their defaults are written. On reading, any missing
			// entry keeps the default set by the deserialization constructor, so the two sides
			// must use the same default values.
			if ( this.ShouldSerializeAllowColumnMoving() )
				Utils.SerializeProperty( info, "AllowColumnMoving", this.allowColumnMoving );

            if (this.ShouldSerializeAllowColumnSizing())
                Utils.SerializeProperty(info, "AllowColumnSizing", this.allowColumnSizing);

            if (this.ShouldSerializeAllowColumnSorting())
                Utils.SerializeProperty(info, "AllowColumnSorting", this.allowColumnSorting);

            // ColumnHeaderImageList is never written here, so an image list does not survive this
            // form of serialization and comes back as null.
            if ( this.ShouldSerializeColumnHeaderAppearance() )
				Utils.SerializeProperty( info, "ColumnHeaderAppearance", this.columnHeaderAppearanceHolder );

			if ( this.ShouldSerializeColumnHeaderImageSize() )
				Utils.SerializeProperty( info, "ColumnHeaderImageSize", this.columnHeaderImageSize );

			if ( this.ShouldSerializeColumnHeaderStyle() )
				Utils.SerializeProperty( info, "ColumnHeaderStyle", this.columnHeaderStyle );

			if ( this.ShouldSerializeColumnsShowSortIndicators() )
				Utils.SerializeProperty( info, "ColumnsShowSortIndicators", this.columnsShowSortIndicators );

			if ( this.ShouldSerializeSubItemColumnsVisibleByDefault() )
				Utils.SerializeProperty( info, "SubItemColumnsVisibleByDefault", this.columnsVisibleByDefault );

			if ( this.ShouldSerializeFullRowSelect() )
				Utils.SerializeProperty( info, "FullRowSelect", this.fullRowSelect );

			if ( this.ShouldSerializeNullText() )
				Utils.SerializeProperty( info, "NullText", this.nullText );

			if ( this.ShouldSerializeSubItemAppearance() )
				Utils.SerializeProperty( info, "SubItemAppearance", this.subItemAppearanceHolder );

			if ( this.ShouldSerializeSubItemTipStyle() )
				Utils.SerializeProperty( info, "SubItemTipStyle", this.subItemTipStyle );

            if ( this.ShouldSerializeAutoFitColumns() )
                Utils.SerializeProperty( info, "AutoFitColumns", this.autoFitColumns );

            if ( this.ShouldSerializeColumnAutoSizeMode() )
				Utils.SerializeProperty( info, "ColumnAutoSizeMode", this.columnAutoSizeMode );

		}
        
        /// <summary>
        /// Constructor used for deserialization
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected UltraListViewDetailsSettings( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
			// Reset all the fields to their default values
			// 
            this.allowColumnMoving = UltraListViewDetailsSettings.defaultAllowColumnMoving;
            this.allowColumnSizing = UltraListViewDetailsSettings.defaultAllowColumnSizing;
            this.allowColumnSorting = UltraListViewDetailsSettings.defaultAllowColumnSorting;

            this.columnHeaderImageSize = UltraListViewDetailsSettings.defaultColumnHeaderImageSize;
            this.columnsShowSortIndicators = UltraListViewDetailsSettings.defaultColumnsShowSortIndicators;

			this.columnsVisibleByDefault = UltraListViewDetailsSettings.defaultSubItemColumnsVisibleByDefault;
            this.fullRowSelect = UltraListViewDetailsSettings.defaultFullRowSelect;
			this.nullText = string.Empty;

			// This will reset the appearances and subitem stuff
			//
			this.Reset( false );

			// Process our serialized data
			//
			foreach ( SerializationEntry entry in info )
			{
				// Names that do not match a case are ignored, so data written by the base class or
				// holding unknown entries does not break loading. Each entry falls back to the
				// current field value when it cannot be read.
				switch ( entry.Name ) 
				{
                    case "AllowColumnMoving":
                        this.allowColumnMoving = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnMoving);
                        break;
                    case "AllowColumnSizing":
                        this.allowColumnSizing = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnSizing);
                        break;
                    case "AllowColumnSorting":
                        this.allowColumnSorting = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowColumnSorting);
                        break;
                    case "ColumnHeaderAppearance":
						// The restored holder replaces the one Reset may have created, and it
						// carries no change handler until OnDeserialization runs.
						this.columnHeaderAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.columnHeaderAppearanceHolder );
						break;
					case "ColumnHeaderImageSize":
						this.columnHeaderImageSize = (Size)Utils.DeserializeProperty( entry, typeof( Size ), this.columnHeaderImageSize );
						break;
					case "ColumnHeaderStyle":
						this.columnHeaderStyle = (HeaderStyle)Utils.DeserializeProperty( entry, typeof( HeaderStyle ), this.columnHeaderStyle );
						break;
					case "ColumnsShowSortIndicators":
						this.columnsShowSortIndicators = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.columnsShowSortIndicators );
						break;
					case "SubItemColumnsVisibleByDefault":
						this.columnsVisibleByDefault = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.columnsVisibleByDefault );
						break;
					case "FullRowSelect":
						this.fullRowSelect = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.fullRowSelect );
						break;
                    case "NullText":
                        this.nullText = (string)Utils.DeserializeProperty(entry, typeof(string), nullText);
                        break;
					case "SubItemAppearance":
						this.subItemAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), this.subItemAppearanceHolder );
						break;
					case "SubItemTipStyle":
						this.subItemTipStyle = (SubItemTipStyle)Utils.DeserializeProperty( entry, typeof( SubItemTipStyle ), this.subItemTipStyle );
						break;
                    case "AutoFitColumns":
                        this.autoFitColumns = (AutoFitColumns)Utils.DeserializeProperty(entry, typeof(AutoFitColumns), this.autoFitColumns);
                        break;
                    case "ColumnAutoSizeMode":
						this.columnAutoSizeMode = (ColumnAutoSizeMode)Utils.DeserializeProperty( entry, typeof( ColumnAutoSizeMode ), this.columnAutoSizeMode );
						break;
				}
			}
        }

		/// <summary>
		/// IDeserializationCallback.OnDeserialization implementation
		/// </summary>
		/// <param name="sender"></param>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			// The holders restored by the deserialization constructor have no change handler
			// attached, so the handler is hooked up here once the object graph is complete;
			// without it, edits to a restored column header or subitem appearance would never
			// raise a property change on these settings.
			if ( null != this.columnHeaderAppearanceHolder )
				this.columnHeaderAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
            
			if ( null != this.subItemAppearanceHolder )
				this.subItemAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

			this.OnDeserialization( sender );
		}
		#endregion // ISerializable interface support

        #region OnDispose

        /// <summary>
        /// Called when this settings object is disposed.
        /// </summary>
        protected override void OnDispose()
        {
			// The handler is detached before the reference is dropped so that the holder no longer
			// calls back into a disposed settings object.
			if ( null != this.columnHeaderAppearanceHolder )
			{
				this.columnHeaderAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.columnHeaderAppearanceHolder = null;
			}
            
			if ( null != this.subItemAppearanceHolder )
			{
				this.subItemAppearanceHolder.SubObjectPropChanged -= new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				this.subItemAppearanceHolder = null;
			}

            base.OnDispose();
        }
        #endregion //OnDispose

        #region Private Variables
		
		internal static readonly bool defaultAllowColumnMoving = true;
        internal static readonly bool defaultAllowColumnSizing = true;
        internal static readonly bool defaultAllowColumnSorting = true;

        /// <summary>
        /// The default header image size is 16 by 16. ShouldSerializeColumnHeaderImageSize compares
        /// against this exact size, so only a different size is persisted.
        /// </summary>
        internal static readonly System.Drawing.Size defaultColumnHeaderImageSize = new Size(16, 16);
        internal static readonly bool defaultColumnsShowSortIndicators = true;

        internal static readonly bool defaultSubItemColumnsVisibleByDefault = true;
        internal static readonly bool defaultFullRowSelect = false;

        private AppearanceHolder columnHeaderAppearanceHolder;
        private bool allowColumnMoving = UltraListViewDetailsSettings.defaultAllowColumnMoving;
        private bool allowColumnSizing = UltraListViewDetailsSettings.defaultAllowColumnSizing;
        private bool allowColumnSorting = UltraListViewDetailsSettings.defaultAllowColumnSorting;
        /// <summary>
        /// This field has no initializer, so it starts at the enum's zero value.
        /// ShouldSerializeColumnHeaderBorderStyle and ResetColumnHeaderBorderStyle treat
        /// UIElementBorderStyle.Default as the default.
        /// </summary>
        private Infragistics.Win.UIElementBorderStyle columnHeaderBorderStyle;
        private ImageList columnHeaderImageList;
        private Size columnHeaderImageSize = UltraListViewDetailsSettings.defaultColumnHeaderImageSize;
        private HeaderStyle columnHeaderStyle;
        private bool columnsShowSortIndicators = UltraListViewDetailsSettings.defaultColumnsShowSortIndicators;
        private bool columnsVisibleByDefault = UltraListViewDetailsSettings.defaultSubItemColumnsVisibleByDefault;
        private bool fullRowSelect = UltraListViewDetailsSettings.defaultFullRowSelect;
        private string nullText = string.Empty;
        private AppearanceHolder subItemAppearanceHolder;
        private SubItemTipStyle subItemTipStyle;
        private AutoFitColumns autoFitColumns;
        private ColumnAutoSizeMode columnAutoSizeMode;

        #endregion // Private Variables	
	}

	#endregion UltraListViewDetailsSettings
}
