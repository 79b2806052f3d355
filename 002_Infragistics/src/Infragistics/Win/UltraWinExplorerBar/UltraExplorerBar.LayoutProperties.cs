namespace Infragistics.Win.UltraWinExplorerBar
{
	using System;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Configuration;
	using System.ComponentModel.Design.Serialization;
	using ICodeDomSerializableEX = Infragistics.Shared.Serialization.ICodeDomSerializableEX;
	using IComponentExt = Infragistics.Shared.Serialization.IComponentExt;
	using System.Reflection;
	using System.ComponentModel.Design;
	using System.Drawing;
	using System.Windows.Forms;
	using Infragistics.Shared.Serialization;
	using Infragistics.Shared;
	using Infragistics.Shared.Design;
	using Infragistics.Win;
	using ElementDataContext = Infragistics.Win.ElementDataContext;

	/// <summary>
	/// This is the main UltraExplorerBar control that displays a collection of
	/// Groups.
	/// </summary>
	[CodeGenerationEquivalent("UltraExplorerBar")]
	public partial class UltraExplorerBar : UltraControlBase, IUltraLicensedComponent, IImageListProvider, ISupportInitialize, ICodeDomSerializableEX, ICodeDomSerializable, ISelectionManager, IItemContainer, IPersistComponentSettings, IValidatorClient
	{
		#region UltraExplorerBar Members

		#region ImageSizeLarge

		/// <summary>
		/// Specifies the size of the images displayed in the expanded Group Headers.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ImageSizeLarge")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeLarge
		{
			// Any change here moves group headers, so the positions, the cached header image size
			// and the child elements are all marked dirty before listeners are notified.
			get
			{
				return this.imageSizeLarge;
			}
			set
			{
				if (value != this.imageSizeLarge)
				{
					this.imageSizeLarge = value;

					// dirty visible groups
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					this.cachedGroupHeaderImageSizeDirty = true;

					this.DirtyChildElements();

					// notify
					this.NotifyPropChange(PropertyIds.ImageSizeLarge);
				}
			}
		}

		/// <summary>
		/// Returns true if ImageSizeLarge should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeLarge()
		{
			// Must match the size used by ResetImageSizeLarge, or a reset value would still be
			// written out by the designer.
			return this.imageSizeLarge != new Size(32, 32);
		}

		/// <summary>
		/// Resets ImageSizeLarge.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageSizeLarge()
		{
			this.ImageSizeLarge = new Size(32, 32);
		}

		#endregion //ImageSizeLarge

		#region ImageSizeSmall

		/// <summary>
		/// Specifies the size of the images displayed in the collapsed Group Headers and the items
		/// when rendered in small image layout.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ImageSizeSmall")]
		[LocalizedCategory("LC_Appearance")]
		public Size ImageSizeSmall
		{
			get
			{
				return this.imageSizeSmall;
			}
			set
			{
				// Follows the same sequence as ImageSizeLarge, because this size also affects
				// header layout and item rows.
				if (value != this.imageSizeSmall)
				{
					this.imageSizeSmall = value;

					// dirty visible groups
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					this.cachedGroupHeaderImageSizeDirty = true;

					this.DirtyChildElements();

					// notify
					this.NotifyPropChange(PropertyIds.ImageSizeSmall);
				}
			}
		}

		/// <summary>
		/// Returns true if ImageSizeSmall should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageSizeSmall()
		{
			// Must match the size used by ResetImageSizeSmall.
			return this.imageSizeSmall != new Size(16, 16);
		}

		/// <summary>
		/// Resets ImageSizeSmall.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageSizeSmall()
		{
			this.ImageSizeSmall = new Size(16, 16);
		}

		#endregion //ImageSizeSmall

		#region ImageTransparentColor

		/// <summary>
		/// Transparent color represents color which will be used to treat transparent 
		/// pixels in the images.
		/// Set Color.Transparent to remove it's effect.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Color ImageTransparentColor
		{
			get
			{
				return this.imageTransparentColor;
			}
			set
			{
				// Only the value is stored and a notification raised. No layout is dirtied,
				// because the image size and positions do not change.
				if (value != this.imageTransparentColor)
				{
					this.imageTransparentColor = value;
					this.NotifyPropChange(PropertyIds.ImageTransparentColor);
				}
			}
		}

		/// <summary>
		/// Returns true if ImageTransparentColor should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeImageTransparentColor()
		{
			// Color.Transparent is both the default and the value that turns the effect off, so
			// only other colors are persisted.
			return this.imageTransparentColor != Color.Transparent;
		}

		/// <summary>
		/// Resets ImageTransparentColor.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetImageTransparentColor()
		{
			this.ImageTransparentColor = Color.Transparent;
		}

		#endregion //ImageTransparentColor

		#region ItemSettings

		/// <summary>
		/// Returns an instance of ItemSettings.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraExplorerBar_P_ItemSettings")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public UltraExplorerBarItemSettings ItemSettings
		{
			get
			{
				// Created on first access, and hooked to SubObjectPropChangeHandler so that edits
				// inside the settings reach this control's change notifications.
				if (this.itemSettings == null)
				{
					this.itemSettings = new UltraExplorerBarItemSettings(this);
					this.itemSettings.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.itemSettings;
			}
		}

		/// <summary>
		/// Returns true if ItemSettings should be serialized.
		/// </summary>
		protected bool ShouldSerializeItemSettings()
		{
			// Reads the ItemSettings property first so the backing field is never null when
			// ForceSerialization is checked. ForceSerialization keeps the settings even when they
			// equal their defaults.
			return this.ItemSettings.ShouldSerialize() || this.itemSettings.ForceSerialization;
		}

		/// <summary>
		/// Resets ItemSettings.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetItemSettings()
		{
			if (this.itemSettings != null)
				this.itemSettings.Reset();
		}

		#endregion // ItemSettings

		#region KeyActionMappings

		/// <summary>
		/// Returns a UltraExplorerBarKeyActionMappingsCollection, which contains the mappings of key strokes to actions.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UltraExplorerBarKeyActionMappingsCollection KeyActionMappings
		{
			get
			{
				// Created on first access. No change handler is attached, so edits to the mappings
				// raise no property change here.
				if ( this.keyActionMappings == null )
					this.keyActionMappings = new UltraExplorerBarKeyActionMappingsCollection();

				return this.keyActionMappings;
			}
		}

		#endregion //KeyMappings

		#region Margins

		/// <summary>
		/// Gets or sets the Margins.
		/// </summary>
		[LocalizedCategory("LC_Data")]
		[LocalizedDescription("LD_UltraExplorerBar_P_Margins")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public Margins Margins
		{
			get
			{
				// A fresh Margins has all four sides at -1. This is what ShouldSerialize treats as
				// unset, and MarginsResolved then supplies style-based values.
				if (this.margins == null)
				{
					// -1 is the internal marker for a margin that is resolved from the style.
					//
					this.margins = new Margins(-1, -1, -1, -1, false);
					this.margins.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				return this.margins;
			}
		}

		/// <summary>
		/// Returns true if Margins should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected bool ShouldSerializeMargins()
		{
			return this.Margins.ShouldSerialize();
		}

		/// <summary>
		/// Resets Margins.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public virtual void ResetMargins()
		{
			if (this.margins != null)
			{
				// After Reset, the resolved margins must be rebuilt and the groups re-laid out,
				// because margins shift group positions.
				this.margins.Reset();

				this.marginsResolvedDirty = true;

				// mark visible groups dirty since margins effect group positions
				//
				this.VisibleGroupsManager.VisibleGroupsDirty = true;

				// The element tree may not exist yet, for example before the control is first
				// shown.
				if (this.UIElement != null)
					this.UIElement.DirtyChildElements(true);
			}
		}

		#endregion //Margins

		#region MarginsResolved

		/// <summary>
		/// Returns resolved margins which are resolved off the <b>Margins</b> and <b>Style</b>
		/// properties.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public Margins MarginsResolved
		{
			get
			{
				// Rebuilt only when something marked it dirty (Style, ResetMargins) or on first
				// use; otherwise the cached object is returned.
				if (this.marginsResolvedDirty || null == this.marginsResolved)
				{
					// Adjust the left, right, top and bottom individually.
					//
					this.marginsResolved = new Margins(0, 0, 0, 0, false);
					// Each side is resolved independently. In ExplorerBar style, Margins of (-1,
					// 5, -1, 0) resolve to (15, 5, 15, 0); in other styles the -1 sides become 0
					// instead.
					if (this.Margins.Left == -1)
						this.marginsResolved.Left = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Left = this.Margins.Left;

					if (this.Margins.Top == -1)
						this.marginsResolved.Top = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Top = this.Margins.Top;

					if (this.Margins.Right == -1)
						this.marginsResolved.Right = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Right = this.Margins.Right;

					if (this.Margins.Bottom == -1)
						this.marginsResolved.Bottom = this.IsExplorerBarStyle ? 15 : 0;
					else
						this.marginsResolved.Bottom = this.Margins.Bottom;

					// Cleared only after all four sides are set, so a later read reuses this
					// object until the next invalidation.
					this.marginsResolvedDirty = false;
				}

				return this.marginsResolved;
			}
		}

		#endregion //MarginsResolved

		#region NavigationAllowGroupReorder

		/// <summary>
		/// Gets or sets a value that determines whether groups can by reordered when displayed as a list
		/// in the navigation area, via drag and drop.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationAllowGroupReorder")]
		public bool NavigationAllowGroupReorder
		{
			get
			{
				return this.navigationAllowGroupReorder;
			}
			set
			{
				if (value != this.navigationAllowGroupReorder)
				{
					this.navigationAllowGroupReorder = value;

					// Reordering only affects the navigation pane layout, so other styles just
					// store the value and notify.
					if (this.IsOutlookNavigationPaneStyle)
					{
						this.VisibleGroupsManager.GroupPositionsDirty = true;

						this.DirtyChildElements( true );

						// Forces an immediate repaint so the changed reorder affordance shows
						// without waiting for the next paint cycle.
						this.Update();
					}

					this.NotifyPropChange(PropertyIds.NavigationAllowGroupReorder);
				}
			}
		}

		/// <summary>
		/// Returns true if NavigationAllowGroupReorder should be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationAllowGroupReorder()
		{
			// The default is true, so only false is persisted.
			return !this.navigationAllowGroupReorder;
		}

		/// <summary>
		/// Resets NavigationAllowGroupReorder.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetNavigationAllowGroupReorder()
		{
			this.NavigationAllowGroupReorder = true;
		}

		#endregion //NavigationAllowGroupReorder

		#region NavigationCurrentGroupAreaHeaderVisible

		/// <summary>
		/// Gets or sets a value that determines whether the group header is visible if it is the current
		/// group.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaHeaderVisible")]
		public bool NavigationCurrentGroupAreaHeaderVisible
		{
			get
			{
				return this.navigationCurrentGroupAreaHeaderVisible;
			}
			set
			{
				if (value != this.navigationCurrentGroupAreaHeaderVisible)
				{
					this.navigationCurrentGroupAreaHeaderVisible = value;

					this.DirtyChildElements();

					this.NotifyPropChange(PropertyIds.NavigationCurrentGroupAreaHeaderVisible);
				}
			}
		}

		/// <summary>
		/// Returns true if NavigationCurrentGroupAreaHeaderVisible should be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationCurrentGroupAreaHeaderVisible()
		{
			return !this.navigationCurrentGroupAreaHeaderVisible;
		}

		/// <summary>
		/// Resets NavigationCurrentGroupAreaHeaderVisible.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetNavigationCurrentGroupAreaHeaderVisible()
		{
			this.NavigationCurrentGroupAreaHeaderVisible = true;
		}

		#endregion //NavigationCurrentGroupAreaHeaderVisible

		#region NavigationCurrentGroupAreaMinHeight

		/// <summary>
		/// Gets or sets the property to set the minimum height to which the area containing the current group's header
		/// and the groups expanded area will shrink to when from so that the lower group headers can still be shown.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> This property specifies the minimum height to which the area containing the current group's header
		/// and the items in the current group's expanded area will shrink. If set to zero, the current group's header and the current group's
		/// expanded area can go up all the way up to the top of the UltraExplorerBar.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaMinHeight")]
		public int NavigationCurrentGroupAreaMinHeight
		{
			get
			{
				return this.navigationCurrentGroupAreaMinHeight;
			}
			set
			{
				// Public sets are always range-checked; only the reset path skips the check.
				this.SetNavigationCurrentGroupAreaMinHeight( value, true );
			}
		}

		private void SetNavigationCurrentGroupAreaMinHeight( int value, bool verify )
		{
			if ( value != this.navigationCurrentGroupAreaMinHeight )
			{
				if ( verify )
				{
					// The allowed range depends on the current Height. With Height 200, values
					// from 0 to 199 are accepted; 200 or -1 throws.
					if ( value < 0 || value >= this.Height )
					{
                        throw new ArgumentOutOfRangeException(SR.GetString("Invalid value for NavigationCurrentGroupAreaMinHeight!"));
					}
				}

				// The verify check runs only when the value actually changes, so setting the
				// current value again never throws even if Height has since shrunk.
				this.navigationCurrentGroupAreaMinHeight = value;

				if ( this.IsOutlookNavigationPaneStyle )
				{
					this.VisibleGroupsManager.GroupPositionsDirty = true;
					this.DirtyChildElements( );
				}

				this.NotifyPropChange( PropertyIds.NavigationCurrentGroupAreaMinHeight );
			}
		}

		/// <summary>
		/// Returns true if NavigationCurrentGroupAreaMinHeight should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeNavigationCurrentGroupAreaMinHeight()
		{
			return DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT != this.navigationCurrentGroupAreaMinHeight;
		}

		/// <summary>
		/// Resets NavigationCurrentGroupAreaMinHeight.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetNavigationCurrentGroupAreaMinHeight()
		{
			// Skips verification so a reset succeeds even when the control is currently shorter
			// than the default height.
			this.SetNavigationCurrentGroupAreaMinHeight( DEFAULT_NAVIGATION_CURRENT_GROUP_AREA_MIN_HEIGHT , false );
		}

		#endregion //NavigationCurrentGroupAreaMinHeight

		#region NavigationCurrentGroupAreaUIElement

		/// <summary>
		/// Returns UIElement for the group header area of the current group.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationCurrentGroupAreaUIElement")]
		public GroupUIElement NavigationCurrentGroupAreaUIElement
		{
			get
			{
				// Returns null when no group area element exists in the current tree, for example
				// in a style or state that does not build one.
				GroupAreaUIElement groupAreaElem = this.ControlUIElement.GetDescendant(typeof(GroupAreaUIElement)) as GroupAreaUIElement;
				return groupAreaElem != null
					? groupAreaElem.GetDescendant(typeof(GroupUIElement)) as GroupUIElement
					: null;
			}
		}

		#endregion //NavigationCurrentGroupAreaUIElement

		#region NavigationMaxGroupHeaders

		/// <summary>
		/// Gets or sets the value which determines how many group headers are displayed when Groups are displayed in a list in the navigation area.
		/// </summary>
		/// <remarks>
		/// <p class="body">Set the value of this property to 1 to display only the current group header and theremaining Groups in a drop-down menu. You can also specify -1 to display as many headers as possible.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationMaxGroupHeaders")]
		public int NavigationMaxGroupHeaders
		{
			get
			{
				return this.navigationMaxGroupHeaders;
			}
			set
			{
				if (value != this.navigationMaxGroupHeaders)
				{
					// -1 means show as many headers as fit, so it is the lowest legal value. Zero
					// and positive counts are accepted.
					if (value < -1)
					{
                        throw new ArgumentOutOfRangeException(SR.GetString("Invalid value for NavigationMaxGroupHeaders!"));
					}

					this.navigationMaxGroupHeaders = value;

					if (this.IsOutlookNavigationPaneStyle)
					{
						this.VisibleGroupsManager.GroupPositionsDirty = true;

						this.DirtyChildElements( true );

						this.Update();
					}

					this.NotifyPropChange(PropertyIds.NavigationMaxGroupHeaders);
				}
			}
		}

		/// <summary>
		/// Returns true if NavigationMaxGroupHeaders should be serialized.
		/// </summary>
		protected internal bool ShouldSerializeNavigationMaxGroupHeaders()
		{
			// -1 is the default, matching ResetNavigationMaxGroupHeaders.
			return this.navigationMaxGroupHeaders != -1;
		}

		/// <summary>
		/// Resets NavigationMaxGroupHeaders.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetNavigationMaxGroupHeaders()
		{
			this.NavigationMaxGroupHeaders = -1;
		}

		#endregion //NavigationMaxGroupHeaders

		#region NavigationOverflowButtonAreaAppearance

		/// <summary>
		/// Gets or sets the appearance for the navigation overflow button area which contains the overflow button. This
		/// area appears only when the form is resized and the entire group region can not be displayed at normal size.
		/// </summary>
		/// <remarks>
		/// <p class="body">This appearance can be set only when Style is UltraExplorerBarStyle.OutlookNavigationPane.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaAppearance")]
		public AppearanceBase NavigationOverflowButtonAreaAppearance
		{
			get
			{
				// The holder is created on demand and subscribed so changes made through the
				// appearance itself reach SubObjectPropChangeHandler.
				if( this.navigationOverflowButtonAreaAppearanceHolder == null )
				{
					this.navigationOverflowButtonAreaAppearanceHolder = new AppearanceHolder();
					this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				// The collection is reassigned on every access so the holder always resolves
				// against the control's current Appearances.
				this.navigationOverflowButtonAreaAppearanceHolder.Collection = this.Appearances;
				return this.navigationOverflowButtonAreaAppearanceHolder.Appearance;
			}
			set
			{
				// Assigns whenever there is no holder, the holder has no appearance yet, or a
				// different object is passed. Setting the same object again does nothing.
				if ( this.navigationOverflowButtonAreaAppearanceHolder == null 
					|| !this.navigationOverflowButtonAreaAppearanceHolder.HasAppearance 
					|| (object)value != (object)this.navigationOverflowButtonAreaAppearanceHolder.Appearance )
				{
					if ( this.navigationOverflowButtonAreaAppearanceHolder == null )
					{
						this.navigationOverflowButtonAreaAppearanceHolder = new AppearanceHolder();
						this.navigationOverflowButtonAreaAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
					}

					// Collection is set before Appearance so the new value is resolved against
					// this control's Appearances.
					this.navigationOverflowButtonAreaAppearanceHolder.Collection = this.Appearances;
					this.navigationOverflowButtonAreaAppearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAreaAppearance );
				}
			}
		}

		/// <summary>
		/// Returns true if appearance has been set.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		public bool HasNavigationOverflowButtonAreaAppearance
		{
			get
			{
				if ( this.navigationOverflowButtonAreaAppearanceHolder != null )
					return this.navigationOverflowButtonAreaAppearanceHolder.HasAppearance;
				
				return false;
			}
		}

		/// <summary>
		/// Returns true if NavigationOverflowButtonAreaAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationOverflowButtonAreaAppearance()
		{
			// Checks HasNavigationOverflowButtonAreaAppearance rather than the getter, which would
			// create an empty holder as a side effect.
			if ( this.HasNavigationOverflowButtonAreaAppearance )
				return this.navigationOverflowButtonAreaAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets NavigationOverflowButtonAreaAppearance.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetNavigationOverflowButtonAreaAppearance()
		{
			// Nothing is reset or reported when no appearance was ever assigned.
			if ( this.HasNavigationOverflowButtonAreaAppearance )
			{
				this.navigationOverflowButtonAreaAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.NavigationOverflowButtonAreaAppearance );
			}
		}

		#endregion //NavigationOverflowButtonAreaAppearance

		#region NavigationOverflowButtonAreaUIElement

		/// <summary>
		/// Returns the UIElement representing the navigation overflow button area.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowButtonAreaUIElement")]
		public NavigationOverflowButtonAreaUIElement NavigationOverflowButtonAreaUIElement
		{
			get
			{
				// Walks group area, then navigation area, then overflow area, and returns null as
				// soon as any level is missing.
				GroupAreaUIElement groupAreaElem = this.ControlUIElement.GetDescendant( typeof(GroupAreaUIElement) ) as GroupAreaUIElement;
				if ( null != groupAreaElem )
				{
					NavigationAreaUIElement navigationAreaElem = groupAreaElem.GetDescendant( typeof( NavigationAreaUIElement ) ) as NavigationAreaUIElement;
					if ( navigationAreaElem != null )
					{
						return navigationAreaElem.GetDescendant( typeof( NavigationOverflowButtonAreaUIElement ) ) as NavigationOverflowButtonAreaUIElement;
					}
				}

				return null;
			}
		}

		#endregion //NavigationOverflowButtonAreaUIElement

		#region NavigationOverflowQuickCustomizeButtonUIElement

		/// <summary>
		/// Returns a reference to the quick customize button.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationOverflowQuickCustomizeButtonUIElement")]
		public NavigationOverflowQuickCustomizeButtonUIElement NavigationOverflowQuickCustomizeButtonUIElement
		{
			get
			{
				NavigationOverflowButtonAreaUIElement overflowElem = this.NavigationOverflowButtonAreaUIElement;
				return overflowElem != null
					? overflowElem.GetDescendant(typeof(NavigationOverflowQuickCustomizeButtonUIElement)) as NavigationOverflowQuickCustomizeButtonUIElement
					: null;
			}
		}

		#endregion //NavigationOverflowQuickCustomizeButtonUIElement

		#region NavigationSplitterAppearance

		/// <summary>
		/// Gets or sets the appearance of the navigation splitter.
		/// </summary>
		/// <remarks>
		/// <p class="body">This appearance can be set only when Style is UltraExplorerBarStyle.OutlookNavigationPane.</p>
		/// </remarks>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_NavigationSplitterAppearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase NavigationSplitterAppearance
		{
			get
			{
				// Same lazy holder pattern as the overflow button area appearance.
				if (this.navigationSplitterAppearanceHolder == null)
				{
					this.navigationSplitterAppearanceHolder = new AppearanceHolder();
					this.navigationSplitterAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				this.navigationSplitterAppearanceHolder.Collection = this.Appearances;
				return this.navigationSplitterAppearanceHolder.Appearance;
			}
			set
			{
				// Same rule as the overflow appearance: identical references are ignored only once
				// an appearance exists.
				if (this.navigationSplitterAppearanceHolder == null ||
					!this.navigationSplitterAppearanceHolder.HasAppearance ||
					(object)value != (object)this.navigationSplitterAppearanceHolder.Appearance)
				{
					if (this.navigationSplitterAppearanceHolder == null)
					{
						this.navigationSplitterAppearanceHolder = new AppearanceHolder();
						this.navigationSplitterAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					this.navigationSplitterAppearanceHolder.Collection = this.Appearances;
					this.navigationSplitterAppearanceHolder.Appearance = value;
					this.NotifyPropChange(PropertyIds.NavigationSplitterAppearance);
				}
			}
		}

		/// <summary>
		/// Returns true if appearance has been set.
		/// </summary>
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasNavigationSplitterAppearance
		{
			get
			{
				if (this.navigationSplitterAppearanceHolder != null)
					return this.navigationSplitterAppearanceHolder.HasAppearance;

				return false;
			}
		}

		/// <summary>
		/// Returns true if NavigationSplitterAppearance should be serialized.
		/// </summary>
		protected bool ShouldSerializeNavigationSplitterAppearance()
		{
			// Avoids creating the holder just to answer a serialization query.
			if (this.HasNavigationSplitterAppearance)
				return this.navigationSplitterAppearanceHolder.ShouldSerialize();

			return false;
		}

		/// <summary>
		/// Resets NavigationSplitterAppearance.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetNavigationSplitterAppearance()
		{
			if (this.HasNavigationSplitterAppearance)
			{
				this.navigationSplitterAppearanceHolder.Reset();
				this.NotifyPropChange(PropertyIds.NavigationSplitterAppearance);
			}
		}

		#endregion //NavigationSplitterAppearance

		#region SaveSettingsFormat

		/// <summary>
		/// Gets or sets the value which determines the underlying save settings format to be used.
		/// </summary>
		[Infragistics.Shared.LocalizedDescription("LD_UltraExplorerBar_P_SaveSettingsFormat")]
		[DefaultValue(typeof(Infragistics.Win.SaveSettingsFormat),"Binary")]
		[LocalizedCategory("LC_Serialization")]
		public Infragistics.Win.SaveSettingsFormat SaveSettingsFormat
		{
			get
			{
				return this.saveSettingsFormat;
			}
			set
			{
				// No change check and no notification. Serialization relies only on the
				// DefaultValue attribute, with Binary as the default.
				this.saveSettingsFormat  = value;
			}
		}

		#endregion //SaveSettingsFormat

		#region Scrollbars

		/// <summary>
		/// Gets or sets a value which determines whether the UltraExplorerBar will display scroll bars to access hidden items.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraExplorerBar_P_Scrollbars")]
		public ScrollbarStyle Scrollbars
		{
			get
			{
				return this.scrollbars;
			}
			set
			{
				if( value != this.scrollbars )
				{
                    // Undefined enum values, such as a cast integer, are rejected before any state
                    // is touched.
                    if (!Enum.IsDefined(typeof(ScrollbarStyle), value))
                    {
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_34")); 
                    }

					this.scrollbars = value;

					// Mark visible groups dirty so we reflect any scroll bar changes.
					//
					this.VisibleGroupsManager.GroupPositionsDirty = true;

					// scroll bar visibility can change group header sizes in UWN style.
					//
					if( this.IsExplorerBarStyle )
						this.DirtyChildElements();

					this.NotifyPropChange( PropertyIds.Scrollbars );
				}
			}
		}

		/// <summary>
		/// Returns true if Scrollbars should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeScrollbars()
		{
			return this.scrollbars != ScrollbarStyle.Automatic;
		}

		/// <summary>
		/// Resets Scrollbars.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetScrollbars()
		{
			this.Scrollbars = ScrollbarStyle.Automatic;
		}

		#endregion //Scrollbars

		#region ScrollBarLook

		/// <summary>
		/// Gets/sets a ScrollBarLook object to use for scroll bars.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription( "LD_UltraExplorerBar_P_ScrollBarLook" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public Infragistics.Win.UltraWinScrollBar.ScrollBarLook ScrollBarLook
		{
			get
			{
				// A disposed look is replaced, so callers never receive a disposed instance.
				if ( null == this.scrollBarLook || this.scrollBarLook.Disposed )
				{
					this.scrollBarLook = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook( this.Appearances );

					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					// Binds the new look's appearances to this control's Appearances collection.
					this.scrollBarLook.InitializeAppearances( this.Appearances );

					// Pushes the new look into an existing scroll bar so it does not keep using
					// the old one.
					if ( null != this.scrollBar )
						this.scrollBar.ScrollBarLook = this.scrollBarLook;
				}

				return this.scrollBarLook;
			}
			set
			{
				if ((object)this.scrollBarLook == (object)value)
					return;

				// The old look is unhooked before being dropped, so its later edits no longer
				// raise changes on this control.
				if (null != this.scrollBarLook)
					this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

				this.scrollBarLook = value;

				if ( null != this.scrollBar )
					this.scrollBar.ScrollBarLook = this.scrollBarLook;

				// A null value is allowed. The next get then creates a fresh default look.
				if (null != this.scrollBarLook)
				{
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;

					this.scrollBarLook.InitializeAppearances( this.Appearances );
				}

				this.NotifyPropChange( PropertyIds.ScrollBarLook, null );
			}
		}

		/// <summary>
		/// Returns true if this ScrollBarLook object needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeScrollBarLook()
		{
			// Checks the field rather than the getter to avoid creating a look only to serialize
			// it.
			if (null != this.scrollBarLook)
				return this.scrollBarLook.ShouldSerialize();
			
			return false;
		}

		/// <summary>
		/// Resets the ScrollBarLook property to its default value.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetScrollBarLook()
		{
			if (null != this.scrollBarLook)
				this.scrollBarLook.Reset();
		}



		#endregion //ScrollBarLook

		#region SelectedGroup (Outlook Navigation Pane)

		/// <summary>
		/// Specifies the active group.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarGroup SelectedGroup
		{
			get
			{
				// Selection only exists in the non-ExplorerBar styles. In ExplorerBar style this
				// always returns null, and setting it throws.
				if ( this.IsExplorerBarStyle )
					return null;

				// With no explicit selection, the first group becomes selected and is stored. An
				// empty Groups collection yields null.
				if ( null == this.selectedGroup && this.Groups.Count > 0 )
					this.selectedGroup = this.Groups[0];

				return this.selectedGroup;
			}
			set
			{
				if ( this.IsExplorerBarStyle )
					throw new InvalidOperationException( SR.GetString( "LE_V2_Exception_35" ) );

				if ( null == value )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_36" ) );

				UltraExplorerBarGroup group = value as UltraExplorerBarGroup;
				if ( null == group )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_37" ) );

				// The group must both report this control as its owner and be present in Groups.
				if ( ! ( group.ExplorerBar == this && this.Groups.IndexOf( group ) >= 0 ) )
					throw new ArgumentException( SR.GetString( "LE_V2_Exception_38" ) );

				// Compares through the getter, which may first default the selection to Groups[0].
				// Selecting the first group is then a no-op with no events.
				if ( this.SelectedGroup == value )
					return;
				
				// stop any animations playing
				//
				this.StopAnimation();

				// Animations are stopped before SelectedGroupChanging fires, so handlers see a
				// settled state even if they cancel.
				CancelableGroupEventArgs args = new CancelableGroupEventArgs( group, false );

				this.FireEvent( UltraExplorerBarEventIds.SelectedGroupChanging, args );

				// if no one cancelled then select this item
				//
				if ( ! args.Cancel )
				{
					// Animation is skipped while the control is hidden; the selection still
					// changes.
					bool doAnimation = this.AnimationEnabledResolved && this.Visible;

					this.AnimateGroupSelection( group, doAnimation );

					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}
			}
		}

		#endregion //SelectedGroup (Outlook Navigation Pane)

		#region ShowDefaultContextMenu

		/// <summary>
		/// Gets or sets a value which determines whether the default context menu is displayed in the bottom right of the header and allows the user to 
		/// modify the behavior of the control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraExplorerBar_P_ShowDefaultContextMenu")]
		public bool ShowDefaultContextMenu
		{
			get
			{
				return this.showDefaultContextMenu;
			}
			set
			{
				if (value != this.showDefaultContextMenu)
				{
					this.showDefaultContextMenu = value;
					this.NotifyPropChange(PropertyIds.ShowDefaultContextMenu);
				}
			}
		}

		/// <summary>
		/// Returns true if ShowDefaultContextMenu should be serialized.
		/// </summary>
		protected bool ShouldSerializeShowDefaultContextMenu()
		{
			// True is the default, so only false is persisted.
			return !this.showDefaultContextMenu;
		}

		/// <summary>
		/// Resets ShowDefaultContextMenu.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetShowDefaultContextMenu()
		{
			this.ShowDefaultContextMenu = true;
		}

		#endregion //ShowDefaultContextMenu

		#region StateButtonCheckStyle

		/// <summary>
		/// Gets or sets a value which determines whether item <b>StateButtons</b> are presented as radio style checkboxes or standard checkboxes
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_StateButtonCheckStyle")]
		[LocalizedCategory("LC_Behavior")]
		public StateButtonCheckStyle StateButtonCheckStyle
		{
			get
			{
				return this.stateButtonCheckStyle;
			}
			set
			{
				if ( value != this.stateButtonCheckStyle )
				{
                    // Undefined enum values are rejected before the current style is replaced.
                    if (!Enum.IsDefined(typeof(StateButtonCheckStyle), value))
                    {
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_39"));
                    }

					this.stateButtonCheckStyle = value;

					// Listeners are notified before items are unchecked. The radio and standard
					// check styles are not compatible, so existing checks are cleared.
					this.NotifyPropChange( PropertyIds.StateButtonCheckStyle );

					// Uncheck all items because check styles are not compatible
					// 
					this.UncheckAllItems();

					this.DirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Returns true if StateButtonCheckStyle should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStateButtonCheckStyle()
		{
			// DefaultForControlStyle is the default and matches ResetStateButtonCheckStyle.
			return this.stateButtonCheckStyle != StateButtonCheckStyle.DefaultForControlStyle;
		}

		/// <summary>
		/// Resets StateButtonCheckStyle.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetStateButtonCheckStyle()
		{
			this.StateButtonCheckStyle = StateButtonCheckStyle.DefaultForControlStyle;
		}

		#endregion // StateButtonCheckStyle

		#region Style

		/// <summary>
		/// Specifies the appearance of the control.
		/// </summary>
		[LocalizedDescription("LD_UltraExplorerBar_P_Style")]
        [LocalizedCategory("LC_Behavior")]
		public UltraExplorerBarStyle Style
		{
			get
			{
				return this.style;
			}

			set
			{
				if( value != this.style )
				{
                    // Undefined values are rejected before any cached state is invalidated.
                    if (!Enum.IsDefined(typeof(UltraExplorerBarStyle), value))
                    {
                        throw new ArgumentOutOfRangeException(SR.GetString("LE_V2_Exception_40"));
                    }

					this.style = value;

					// The resolved margins depend on whether the style is ExplorerBar, so they
					// must be rebuilt.
					this.marginsResolvedDirty			= true;

					// UWN, MC Stripes and any other property that effects group rects changes
					//
					this.cachedGroupHeaderImageSizeDirty = true;
					
					// mark visible groups dirty since different styles display different set of collapsed
					// group headers and so the visible groups has to be dirtied
					//
					this.VisibleGroupsManager.VisibleGroupsDirty = true;

					// the CanIncreaseHeightBy returns false if the height isn't "native".
					// By incrementing the version number, it'll make cached heights to be native
					// so CanIncreaseHeightBy returns true.
					this.BumpItemHeightVersion( );
					// Bumping the visible items version invalidates item lists cached against the
					// previous style. The cached metrics are reset for the same reason.
					this.VisibleItemsVersion++;
					this.Metrics.ResetCachedMetrics();

					// MC Stripes might not be supported in combination with styles because of lack of images.
					//
					this.VerifySelectableControlStyleSetting();

					this.DirtyChildElements();

					// For this style the visible groups are rebuilt right away with
					// VerifyVisibleGroups, instead of waiting until they are next read. Positions
					// are then dirtied again because the set of groups changed.
					if ( value == UltraExplorerBarStyle.VisualStudio2005Toolbox )
					{
						// dirty visible groups
						//
						this.VisibleGroupsManager.VisibleGroupsDirty = true;

						this.VisibleGroupsManager.VerifyVisibleGroups( );

						this.VisibleGroupsManager.GroupPositionsDirty = true;

						this.VisibleItemsVersion = this.VisibleItemsVersion + 1;

						// The element may not exist yet, for example during initialization.
						if ( null != this.UIElement )
							this.UIElement.DirtyChildElements( );
					}

					this.NotifyPropChange( PropertyIds.Style );
				
					// Accessibility clients are told the structure was reordered, because the set
					// and order of visible elements can differ between styles.
					this.AccessibilityNotifyClientsInternal( AccessibleEvents.Reorder, -1 );
				}	
			}
		}

		/// <summary>
		/// Returns true if Style should be serialized.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeStyle()
		{
			// ExplorerBar is the default style, matching ResetStyle.
			return this.style != UltraExplorerBarStyle.ExplorerBar;
		}

		/// <summary>
		/// Resets Style.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
		public void ResetStyle()
		{
			this.Style = UltraExplorerBarStyle.ExplorerBar;
		}

		#endregion //Style

		#region Text

		/// <summary>
		/// Specifies the text of the UltraExplorerBar.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			get
			{
				return base.Text;
			}
			set
			{
				base.Text = value;
			}
		}

		#endregion //Text

		#region UIElement

		/// <summary>
		/// Returns UIElement of the UltraExplorerBar
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public UltraExplorerBarUIElement UIElement
		{
			get
			{
				// Until the backing field is set, this falls back to ControlUIElement. It returns
				// null if that element is not an UltraExplorerBarUIElement.
				if (this.controlUIElement == null)
					return this.ControlUIElement as UltraExplorerBarUIElement;

				return this.controlUIElement;
			}
		}

		#endregion //UIElement

		#endregion // UltraExplorerBar Members
	}
}
