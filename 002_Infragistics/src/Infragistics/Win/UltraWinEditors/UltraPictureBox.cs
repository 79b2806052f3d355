using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The UltraPictureBox class provides display-only image functionality with background painting.
	/// </summary> 
	[System.Drawing.ToolboxBitmap(typeof(UltraTextEditor), "ToolboxBitmaps.CLR2.UltraPictureBox.png")]
	[DefaultProperty("Image")]
	[DefaultBindingProperty("Image")]
	[Infragistics.Shared.ComponentName("UltraPictureBox")]
	[LicenseProvider(typeof(UltraLicenseProvider))]
	[Designer("Infragistics.Win.UltraWinEditors.UltraPictureBoxDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(IDesigner))]
	[Infragistics.Shared.LocalizedDescription("LD_UltraPictureBox")]
	public class UltraPictureBox : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{
		#region Private Members

		private static readonly System.Drawing.Size UninitializedSize = new System.Drawing.Size( -1, -1 );
		private static readonly object EVENT_IMAGECHANGED = new object( );

		private UltraLicense license;
		private EmbeddableImageRenderer imageRenderer;
		private EmbeddableImageRenderer imageRendererExternal;
		private UltraPictureBoxEmbeddableEditorOwner editorOwner;
		private object image;
		private UltraPictureBoxControlUIElement controlElement;
		private bool drawBorderShadow;
		private UIElementBorderStyle borderStyle;
		private AppearanceHolder appearanceHolder;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler;
		private bool autoSize;
		private System.Drawing.Image defaultImage;
		private Color borderShadowColor = Color.Empty;
		private byte borderShadowDepth = 5;
		private bool maintainAspectRatio = true;
		private Infragistics.Win.ScaleImage scaleImage = Infragistics.Win.ScaleImage.OnlyWhenNeeded;
		private System.Drawing.Size preferredSize = UninitializedSize;
		private System.Drawing.Size nonAutoSize = UninitializedSize;
		private Color imageTransparentColor = Color.Empty;
		private System.Drawing.Size padding = System.Drawing.Size.Empty;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraPictureBox"/> class.
		/// </summary>
		public UltraPictureBox( )
		{
			// When the license file cannot be found, license stays null instead of the constructor
			// failing. Other licensing exceptions still propagate.
			try
			{
				this.license = LicenseManager.Validate( typeof( UltraPictureBox ), this ) as UltraLicense;
			}
			catch ( System.IO.FileNotFoundException )
			{
			}

			this.TabStop = false;

			// The control is display-only. It cannot take focus, and it repaints completely on
			// every resize because the image may be scaled or centered.
			this.SetStyle( ControlStyles.Selectable, false );
			this.SetStyle( ControlStyles.ResizeRedraw, true );
			// Double buffering is turned off while the control still paints everything in WM_PAINT
			// itself.
			this.SetStyle( ControlStyles.OptimizedDoubleBuffer, false );
			this.SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			this.SetStyle( ControlStyles.UserPaint, true );
			this.SetStyle( ControlStyles.SupportsTransparentBackColor, true );
		}

		#endregion // Constructor

		#region Internal Properties

		/// <summary>
		/// Returns the image renderer used to draw the control.
		/// </summary>
		protected internal EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				// Created on first use with the current settings. From then on the property
				// setters keep it in step with the control.
				if ( null == this.imageRenderer )
				{
					this.imageRenderer = new EmbeddableImageRenderer( this.EditorOwner );
					this.InitializeEditor( this.imageRenderer );
				}

				return this.imageRenderer;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ImageRenderer"/> is already created.
		/// </summary>
		protected bool HasImageRenderer
		{
			get { return null != this.imageRenderer; }
		}

		/// <summary>
		/// Returns the image renderer exposed to other components.
		/// </summary>
		protected internal EmbeddableImageRenderer ImageRendererExternal
		{
			get
			{
				if (this.imageRendererExternal == null)
				{
					this.imageRendererExternal = new EmbeddableImageRenderer(this.EditorOwner);
					this.InitializeEditor(this.imageRendererExternal);
				}

				return this.imageRendererExternal;
			}
		}

		/// <summary>
		/// Returns true if the <see cref="ImageRendererExternal"/> is already created.
		/// </summary>
		protected bool HasImageRendererExternal
		{
			get { return null != this.imageRendererExternal; }
		}

		/// <summary>
		/// Returns the owner object used by the image renderers.
		/// </summary>
		protected internal virtual UltraPictureBoxEmbeddableEditorOwner EditorOwner
		{
			get
			{
				if ( null == this.editorOwner )
					this.editorOwner = new UltraPictureBoxEmbeddableEditorOwner( this );

				return this.editorOwner;
			}
		}

		/// <summary>
		/// Returns the main element of the control.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				if ( null == this.controlElement )
					this.controlElement = new UltraPictureBoxControlUIElement( this );

				return this.controlElement;
			}
		}

		/// <summary>
		/// Returns the default size of the control.
		/// </summary>
		protected override System.Drawing.Size DefaultSize
		{
			// Initial size when the control is dropped on a form. Auto-size replaces it once there
			// is an image.
			get { return new System.Drawing.Size( 100, 50 ); }
		}

		/// <summary>
		/// Returns the handler hooked into the sub objects' property change notifications.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				if ( null == this.subObjectPropChangeHandler )
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChange );

				return this.subObjectPropChangeHandler;
			}
		}

		#endregion // Internal Properties

		#region Image

		/// <summary>
		/// Gets or sets the image that is displayed in the control.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_Image")]
		[Editor("System.Drawing.Design.ImageEditor, System.Drawing.Design, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a", typeof(UITypeEditor))]
		[DefaultValue(null)]
		[Bindable(true)]
		public object Image
		{
			get { return this.image; }
			set
			{
				// Compared by reference: assigning an equal but distinct object still counts as a
				// change and raises ImageChanged.
				if ( value != this.image )
				{
					this.image = value;

					// The element tree exists only once a handle is created. Before that, the
					// first layout builds it from the current values anyway.
					if ( this.IsHandleCreated )
						this.ControlUIElement.DirtyChildElements( );

					// NotifyPropChange reaches OnPropertyChanged, which clears the preferred-size
					// cache and re-applies auto-size. It runs before ImageChanged, so handlers
					// already see the new size.
					this.NotifyPropChange(UltraPictureBoxPropertyIds.Image);

					this.OnImageChanged( EventArgs.Empty );
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="Image"/> if set, otherwise the <see cref="DefaultImage"/>.
		/// </summary>
		internal object ImageResolved
		{
			get
			{
				// Only null falls back to DefaultImage. DBNull is passed on as the value;
				// ApplyAutoSize treats it like null.
				if ( null == this.Image )
					return this.DefaultImage;

				return this.Image;
			}
		}

		#endregion // Image

		#region Appearance Settings

		/// <summary>
		/// Determines if a shadow is drawn around the image.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_DrawBorderShadow")]
		[DefaultValue(false)]
		public bool DrawBorderShadow
		{
			get { return this.drawBorderShadow; }
			set
			{
				if ( this.drawBorderShadow == value )
					return;

				this.drawBorderShadow = value;

				// Renderers are created on demand, and InitializeEditor copies the current fields
				// into them when they are made. So only renderers that already exist need the new
				// value here, and creating them just to set a value is avoided.
				if ( this.HasImageRenderer )
					this.ImageRenderer.DrawBorderShadow = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.DrawBorderShadow = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.DrawBorderShadow );
			}
		}

		/// <summary>
		/// Gets or sets the color of the shadow drawn around the image.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowColor")]
		[DefaultValue(typeof(Color), null)]
		public Color BorderShadowColor
		{
			get { return this.borderShadowColor; }
			set
			{
				if ( this.borderShadowColor == value )
					return;

				this.borderShadowColor = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.BorderShadowColor = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.BorderShadowColor = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowColor );
			}
		}

		/// <summary>
		/// Gets or sets the depth of the shadow drawn around the image.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_BorderShadowDepth")]
		[DefaultValue((byte)5)]
		public byte BorderShadowDepth
		{
			get { return this.borderShadowDepth; }
			set
			{
				if ( this.borderShadowDepth == value )
					return;

				this.borderShadowDepth = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.BorderShadowDepth = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.BorderShadowDepth = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderShadowDepth );
			}
		}

		/// <summary>
		/// Determines if the aspect ratio of the image is kept when it is scaled.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_MaintainAspectRatio")]
		[DefaultValue(true)]
		public bool MaintainAspectRatio
		{
			get { return this.maintainAspectRatio; }
			set
			{
				if ( this.maintainAspectRatio == value )
					return;

				this.maintainAspectRatio = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.MaintainAspectRatio = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.MaintainAspectRatio = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.MaintainAspectRatio );
			}
		}

		/// <summary>
		/// Determines when the image is scaled to fit the control.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_ScaleImage")]
		[DefaultValue(Infragistics.Win.ScaleImage.OnlyWhenNeeded)]
		public Infragistics.Win.ScaleImage ScaleImage
		{
			get { return this.scaleImage; }
			set
			{
				if ( this.scaleImage == value )
					return;

				// The equality check runs before validation, so assigning the current value never
				// throws, even if it somehow were undefined.
				if ( !Enum.IsDefined( typeof( Infragistics.Win.ScaleImage ), value ) )
					throw new InvalidEnumArgumentException( "ScaleImage", (int)value, typeof( Infragistics.Win.ScaleImage ) );

				this.scaleImage = value;

				if ( this.HasImageRenderer )
					this.ImageRenderer.ScaleImage = value;

				if ( this.HasImageRendererExternal )
					this.ImageRendererExternal.ScaleImage = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.ScaleImage );
			}
		}

		#endregion // Appearance Settings

		#region Border

		/// <summary>
		/// Gets or sets the border style of the control.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_BorderStyle")]
		[DefaultValue(UIElementBorderStyle.Default)]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set
			{
				if ( this.borderStyle == value )
					return;

				if ( !Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
					throw new InvalidEnumArgumentException( "BorderStyle", (int)value, typeof( UIElementBorderStyle ) );

				this.borderStyle = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.BorderStyle );
			}
		}

		#region BorderStyleResolved

		/// <summary>
		/// Returns resolved BorderStyle.		
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UIElementBorderStyle BorderStyleResolved
		{
			get
			{

				// A style setting can override the property. The last argument is the fallback
				// when neither the style nor the property gives a border, so a plain control shows
				// none.
				return StyleUtils.GetResolvedBorderStyle( this,
											StyleUtils.GetMainRole( this ),
											this.borderStyle,
											UIElementBorderStyle.None );

			}
		}

		#endregion // BorderStyleResolved

		#endregion // Border		

		#region Appearance Properties

		#region Appearance

		/// <summary>
		/// Gets or sets the Appearance associated with this control.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_Appearance")]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearanceHolder == null)
				{
					this.appearanceHolder = new AppearanceHolder();
					// The handler passes changes to the appearance's own properties on to this
					// control. Dispose unhooks it, so the holder does not keep calling back into a
					// disposed control.
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				return this.appearanceHolder.Appearance;
			}

			set 
			{
				// An assignment goes through when no holder exists, when the holder has no
				// appearance yet, or when the value differs. This way the first assignment always
				// allocates the holder and raises a notification.
				if ( ( null == this.appearanceHolder ) ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if (this.appearanceHolder == null)
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if an <see cref="Appearance"/> object has been allocated.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearance
		{
			get
			{
				if (null != this.appearanceHolder)
					return this.appearanceHolder.HasAppearance;

				return false;
			}
		} 

		/// <summary>
		/// Indicates if Appearance property should be serialized.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeAppearance( )
		{
			return this.HasAppearance ? this.appearanceHolder.ShouldSerialize( ) : false;
		}

		/// <summary>
		/// Resets Appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetAppearance( )
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset( );
				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance );
			}
		}

		#endregion // Appearance

		#endregion //Appearance Properties

		#region Behavior

		#region AutoSize

		/// <summary>
		/// Determines if the size is automatically adjusted to fit the contents.
		/// </summary>
		[DevCategory("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescription("LD_UltraPictureBox_P_AutoSize")]
		[DefaultValue(false)]
		[Browsable(true)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )] 
		public override bool AutoSize
		{
			get { return this.autoSize; }
			set
			{
				if ( this.autoSize != value )
				{
					this.autoSize = value;

					// Fixed width and height while auto-sizing make the layout and designer treat
					// the size as not user-resizable.
					this.SetStyle( ControlStyles.FixedHeight, value );
					this.SetStyle( ControlStyles.FixedWidth, value );

					// The manual size is saved when auto-size turns on and put back when it turns
					// off. nonAutoSize starts at (-1,-1), so turning auto-size off without ever
					// turning it on leaves the size unchanged.
					if ( value )
						this.nonAutoSize = this.Size;
					else if ( this.nonAutoSize.Width >= 0 && this.nonAutoSize.Height >= 0 )
						this.Size = this.nonAutoSize;

					this.NotifyPropChange(UltraPictureBoxPropertyIds.AutoSize);
				}
			}
		}

		#endregion // AutoSize

		#region ImageTransparentColor

		/// <summary>
		/// Gets or sets the color of the image that is drawn transparent.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[DefaultValue(typeof(Color), "")]
		public Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }
			set
			{
				if ( this.imageTransparentColor == value )
					return;

				// ImageTransparentColorResolved caches the value it reads through StyleUtils. The
				// cache is cleared before the field changes so the next read picks up the new
				// color.
				StyleUtils.DirtyCachedPropertyVals( this );

				this.imageTransparentColor = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.ImageTransparentColor );
			}
		}

		#endregion // ImageTransparentColor

		#region Padding

		/// <summary>
		/// Gets or sets the space between the border of the control and the image.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_Padding")]
		[DefaultValue(typeof(System.Drawing.Size), "0,0")]
		public System.Drawing.Size Padding
		{
			get { return this.padding; }
			set
			{
				if ( this.padding == value )
					return;

				// Padding's cache is cleared the same way as ImageTransparentColor, although
				// Padding's getter here reads the field directly.
				StyleUtils.DirtyCachedPropertyVals( this );

				this.padding = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Padding );
			}
		}

		#endregion // Padding

		#region DefaultImage

		/// <summary>
		/// Specifies the image displayed by the control if Image is set to null.
		/// </summary>
		[DevCategory("LC_Appearance")]
		[LocalizedDescription("LD_UltraPictureBox_P_DefaultImage")]
		[DefaultValue(null)]
		public System.Drawing.Image DefaultImage
		{
			get
			{
				return this.defaultImage;
			}
			set
			{
				if ( this.defaultImage == value )
					return;

				this.defaultImage = value;

				if ( null != this.imageRenderer )
					this.imageRenderer.DefaultImage = value;

				if ( null != this.imageRendererExternal )
					this.imageRendererExternal.DefaultImage = value;

				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.DefaultImage );
			}
		}

		#endregion // DefaultImage

		#region DataFilter

		/// <summary>
		/// Gets or sets the data filter used to convert the value displayed by the control.
		/// </summary>
		[LocalizedDescription("LD_UltraEditorControl_P_DataFilter")]
		[DefaultValue(null)]
		public IEditorDataFilter DataFilter
		{
			// Reading DataFilter creates the internal renderer if it does not exist yet.
			get
			{
				IEditorDataFilter dataFilter = this.ImageRenderer.DataFilter;
				return dataFilter;
			}
			set
			{
				// Both renderers get the filter so the value is converted the same way whether it
				// is painted here or through the external editor. This creates both renderers if
				// needed.
				this.ImageRenderer.DataFilter = value;
				this.ImageRendererExternal.DataFilter = value;
			}
		}

		#endregion // DataFilter

		#endregion // Behavior

		#region Unsupported Properties

		#region BackGroundImage

		/// <summary>
		/// Returns/sets the background image of the control.
		/// </summary>
		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public override Image BackgroundImage
		{
			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		#endregion //BackGroundImage

		#region Font

		/// <summary>
		/// Returns/Sets the Font of the UltraPictureBox.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override Font Font 
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}

		#endregion // Font

		#region ForeColor

		/// <summary>
		/// Returns/Sets the ForeColor of the UltraPictureBox.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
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

		#endregion // ForeColor

		/// <summary>
		/// TabStop is hidden with new and set to false in the constructor, so its default value
		/// matches.
		/// </summary>
		[DefaultValue(false)]
		public bool TabStop
		{
			get
			{
				return base.TabStop;
			}
			set
			{
				base.TabStop = value;
			}
		}

		#region DefaultImeMode

		/// <summary>
		/// Returns the default IME mode of the UltraPictureBox.
		/// </summary>
		protected override System.Windows.Forms.ImeMode DefaultImeMode
		{
			get
			{
				// IME input is disabled by default because the control accepts no text.
				return System.Windows.Forms.ImeMode.Disable;
			}
		}

		#endregion // DefaultImeMode

		#region ImeMode

		/// <summary>
		/// Returns/Sets the ImeMode of the UltraPictureBox.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public System.Windows.Forms.ImeMode ImeMode
		{
			get
			{
				return base.ImeMode;
			}
			set
			{
				base.ImeMode = value;
			}
		}

		#endregion // ImeMode

		#region Text

		/// <summary>
		/// Gets or sets the text associated with this control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable( EditorBrowsableState.Never )]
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

		#endregion	// Unsupported Properties

		#region Resolved

		#region ImageTransparentColorResolved

		/// <summary>
		/// Returns the <see cref="ImageTransparentColor"/> property resolved against the style settings.
		/// </summary>		
		internal Color ImageTransparentColorResolved
		{
			get
			{
				object resolvedValue;
				// On a cache miss the value is resolved against the style and stored. Color.Empty
				// is both the default and the fallback, which means "no transparent color".
				if ( !StyleUtils.GetCachedPropertyVal( this, StyleUtils.CachedProperty.ImageTransparentColor, out resolvedValue ) )
					resolvedValue = StyleUtils.CachePropertyValue( this, StyleUtils.CachedProperty.ImageTransparentColor, this.ImageTransparentColor, Color.Empty, Color.Empty );

				return (Color)resolvedValue;
			}
		}

		#endregion // ImageTransparentColorResolved

		#endregion // Resolved

		#region Methods

		#region OnSubObjectPropChange

		/// <summary>
		/// Called when a property of a sub object changes.
		/// </summary>
		/// <param name="propChangeInfo">Information about the property change.</param>
		protected virtual void OnSubObjectPropChange( PropChangeInfo propChangeInfo )
		{
			// Only changes coming from this control's root appearance are passed on. Notifications
			// from any other source arriving through the holder are ignored.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				if ( this.IsHandleCreated )
					this.ControlUIElement.DirtyChildElements( );

				this.NotifyPropChange( UltraPictureBoxPropertyIds.Appearance, propChangeInfo );
			}
		}

		#endregion // OnSubObjectPropChange

		#region Dispose

		/// <summary>
		/// Releases the resources used by the control.
		/// </summary>
		/// <param name="disposing">True to release managed resources too.</param>
		protected override void Dispose( bool disposing )
		{
			if ( disposing )
			{
				// The handler is unhooked before the holder reference is dropped. Renderers are
				// disposed only when disposing is true, because they are managed objects.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.appearanceHolder = null;
				}

				if ( null != this.imageRenderer )
				{
					this.imageRenderer.Dispose( );
					this.imageRenderer = null;
				}

				if ( null != this.imageRendererExternal )
				{
					this.imageRendererExternal.Dispose( );
					this.imageRendererExternal = null;
				}
			}

			base.Dispose( disposing );
		}

		#endregion // Dispose

		#region InitializeEditor

		private void InitializeEditor( EmbeddableImageRenderer editor )
		{
			editor.DrawBorderShadow = this.drawBorderShadow;
			editor.BorderShadowColor = this.borderShadowColor;
			editor.BorderShadowDepth = this.borderShadowDepth;
			editor.MaintainAspectRatio = this.maintainAspectRatio;
			editor.ScaleImage = this.scaleImage;
			editor.DefaultImage = this.defaultImage;
			// Disabled images are drawn as they are, without gray-scaling. This flag is set only
			// here, so it holds for both renderers.
			editor.RenderGrayScaleDisabledImages = false;
		}

		#endregion // InitializeEditor

		#region SetBoundsCore

		/// <summary>
		/// Performs the work of setting the bounds of the control.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected override void SetBoundsCore( int x, int y, int width, int height, BoundsSpecified specified )
		{
			base.SetBoundsCore( x, y, width, height, specified );
		}

		#endregion // SetBoundsCore

		#region Auto Size

		private System.Drawing.Size CalculatePreferredSize( )
		{
			return this.ImageRenderer.GetSize( this.EditorOwner, this, false, true, true );
		}

		private void DirtyPreferredSize( )
		{
			// Resetting to UninitializedSize makes the next GetPreferredSize call measure again.
			// (-1,-1) can never be a measured size, so it works as the "not computed" marker.
			this.preferredSize = UninitializedSize;

			// Before the control is created there is no reason to resize. OnCreateControl applies
			// auto-size once creation is done.
			if ( !this.Created )
				return;

			if ( this.AutoSize )
				this.ApplyAutoSize( );
		}

		private void ApplyAutoSize( )
		{
			// Auto-size is skipped when there is nothing to show: no Image (null or DBNull) and no
			// DefaultImage. Without this check the control would shrink to the renderer's empty
			// size and lose the size it had.
			if ( ( null == this.Image || this.Image is DBNull ) && null == this.DefaultImage )
				return;

			// Setting Size goes through PreferredSize, which reads the cached preferredSize. The
			// cache is refilled only while it still holds UninitializedSize.
			this.Size = this.PreferredSize;
		}

		/// <summary>
		/// Returns the size the control needs to display its contents.
		/// </summary>
		/// <param name="proposedSize">The proposed size.</param>
		/// <returns>The preferred size of the control.</returns>
		public override System.Drawing.Size GetPreferredSize( System.Drawing.Size proposedSize )
		{
			// The measured size is cached and proposedSize is ignored. The result depends only on
			// the image and the settings, and DirtyPreferredSize clears the cache whenever one of
			// those changes.
			if ( this.preferredSize == UninitializedSize )
				this.preferredSize = this.CalculatePreferredSize( );

			return this.preferredSize;
		}

		#endregion // Auto Size

		#region OnCreateControl

		/// <summary>
		/// Called when the control is created.
		/// </summary>
		protected override void OnCreateControl( )
		{
			base.OnCreateControl( );

			if ( this.AutoSize )
				this.ApplyAutoSize( );
		}

		#endregion // OnCreateControl

		#region OnPropertyChanged

		/// <summary>
		/// Called when a property of the control changes.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnPropertyChanged( PropertyChangedEventArgs e )
		{
			if ( e.ChangeInfo.PropId is UltraPictureBoxPropertyIds )
			{
				switch ( (UltraPictureBoxPropertyIds)e.ChangeInfo.PropId )
				{
					// These are the properties that can change the measured size: the image, the
					// shadow, the border, the padding and the fallback image. Changing a setting
					// that affects size without adding it here leaves a stale preferredSize.
					case UltraPictureBoxPropertyIds.Image:
					case UltraPictureBoxPropertyIds.DrawBorderShadow:
					case UltraPictureBoxPropertyIds.BorderStyle:
					case UltraPictureBoxPropertyIds.BorderShadowDepth:
					case UltraPictureBoxPropertyIds.AutoSize:
					case UltraPictureBoxPropertyIds.Padding:
					case UltraPictureBoxPropertyIds.DefaultImage:
						this.DirtyPreferredSize( );
						break;
				}
			}
			else if ( e.ChangeInfo.PropId is UltraControlPropIds )
			{
				// FlatMode can change how the border is drawn, and so the measured size.
				if ( UltraControlPropIds.FlatMode == (UltraControlPropIds)e.ChangeInfo.PropId )
					this.DirtyPreferredSize( );
			}

			// The base call runs after the cache is cleared, so anything reacting to the
			// notification sees a size that has been cleared.
			base.OnPropertyChanged( e );
		}

		#endregion // OnPropertyChanged

		#region Accessibility

		/// <summary>
		/// Creates the accessible object for the control.
		/// </summary>
		/// <returns>A new <see cref="UltraPictureBoxControlAccessibleObject"/>.</returns>
		protected override AccessibleObject CreateAccessibilityInstance( )
		{
			return new UltraPictureBoxControlAccessibleObject( this );
		}

		/// <summary>
		/// Called when the editor raises an accessibility event.
		/// </summary>
		/// <param name="eventId">The accessibility event.</param>
		protected internal virtual void OnEditorAccessibleEventOccurred( AccessibleEvents eventId )
		{
			// Without a window handle there is nothing for accessibility clients to be notified
			// about.
			if ( !this.IsHandleCreated )
				return;

			switch ( eventId )
			{
				// Only reorder and value-change events are passed to clients, with child id 0
				// meaning the control itself. All other editor events are dropped.
				case AccessibleEvents.Reorder:
				case AccessibleEvents.ValueChange:
					this.AccessibilityNotifyClients( eventId, 0 );
					break;
			}
		}

		#endregion // Accessibility

		#region CreateComponentRole

		/// <summary>
		/// Creates the component role used for application styling.
		/// </summary>
		/// <returns>The component role of the control.</returns>
		protected override ComponentRole CreateComponentRole( )
		{
			return new WinEditorsControlRole( this, StyleUtils.ComponentType.UltraPictureBox );
		}

		#endregion // CreateComponentRole

		#endregion // Methods

		#region Interfaces

		EmbeddableEditorBase IProvidesEmbeddableEditor.Editor
		{
			// Outside components get the external renderer, so they never change the one this
			// control paints with.
			get { return this.ImageRendererExternal; }
		}

		UltraLicense IUltraLicensedComponent.License
		{
			get { return this.license; }
		}

		#endregion // Interfaces

		#region DesignerAPI

		#region About

		/// <summary>
		/// Not intended to be used directly.
		/// </summary>
		[
		DesignOnly(true), 
		ParenthesizePropertyName(true), 
		DevCategory("LC_Design"),
		LocalizedDescription("LD_UltraProgressBar_P_About"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ),
		Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof( System.Drawing.Design.UITypeEditor )),
		EditorBrowsable( EditorBrowsableState.Never )
		]
		public object About
		{
			get
			{
				// Always null. This property is only a designer hook for the About dialog editor.
				return null;
			}
		}

		#endregion	//	About

		#endregion //DesignerAPI

		#region Events

		/// <summary>
		/// Occurs when the <see cref="Image"/> property changes.
		/// </summary>
		[DevCategory("LC_Property Changed")]
		[LocalizedDescription("LD_UltraPictureBoxControlAccessibleObject_P_ImageChanged")]
		public event EventHandler ImageChanged
		{
			add { this.Events.AddHandler( EVENT_IMAGECHANGED, value ); }
			remove { this.Events.RemoveHandler( EVENT_IMAGECHANGED, value ); }
		}

		/// <summary>
		/// Raises the <see cref="ImageChanged"/> event.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnImageChanged( EventArgs e )
		{
			// Handlers are stored in the shared Events list under a static key, so no field is
			// used when nothing subscribes.
			EventHandler handler = (EventHandler)this.Events[ EVENT_IMAGECHANGED ];

			if ( null != handler )
				handler( this, e );
		}

		#region Unsupported Events

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler Enter
		{
			// These keyboard and focus events are hidden from the designer and forwarded unchanged
			// to the base. The control is not selectable, so they normally do not fire.
			add { base.Enter += value; }
			remove { base.Enter -= value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event EventHandler Leave
		{
			add { base.Leave += value; }
			remove { base.Leave -= value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event KeyEventHandler KeyDown
		{
			add { base.KeyDown += value; }
			remove { base.KeyDown -= value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event KeyEventHandler KeyUp
		{
			add { base.KeyUp += value; }
			remove { base.KeyUp -= value; }
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public event KeyPressEventHandler KeyPress
		{
			add { base.KeyPress += value; }
			remove { base.KeyPress -= value; }
		}

		#endregion // Unsupported Events

		#endregion // Events

		#region UltraPictureBoxEmbeddableEditorOwner

		/// <summary>
		/// The owner object through which the image renderers get the values and settings of the control.
		/// </summary>
		protected internal class UltraPictureBoxEmbeddableEditorOwner : EmbeddableEditorOwnerBase
		{
			private UltraPictureBox control;

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraPictureBoxEmbeddableEditorOwner"/> class.
			/// </summary>
			/// <param name="pictureBox">The owning UltraPictureBox.</param>
			public UltraPictureBoxEmbeddableEditorOwner( UltraPictureBox pictureBox )
			{
				this.control = pictureBox;
			}

			/// <summary>
			/// Returns the owning control.
			/// </summary>
			public UltraPictureBox Control
			{
				get { return this.control; }
			}

			/// <summary>
			/// Returns true if the owning control is in design mode.
			/// </summary>
			public override bool DesignMode
			{
				get { return this.control.DesignMode; }
			}

			/// <summary>
			/// Returns the editor used to render the value.
			/// </summary>
			public override EmbeddableEditorBase GetEditor( object ownerContext )
			{
				return this.control.ImageRenderer;
			}

			/// <summary>
			/// Returns the value to render.
			/// </summary>
			public override object GetValue( object ownerContext )
			{
				return this.control.ImageResolved;
			}

			/// <summary>
			/// Resolves the appearance for the specified area.
			/// </summary>
			public override bool ResolveAppearance( object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea )
			{
				if ( EmbeddableEditorArea.Default == area )
				{
					ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.control );
					UIRole role = StyleUtils.GetMainRole( this.control );

					// Hot-tracked style state is applied first when the style takes part at all.
					// Appearance merging fills only properties that are not yet set, so earlier
					// steps win.
					if ( ( order.UseStyleBefore || order.UseStyleAfter ) && null != role && StyleUtils.IsHottracking( this.control ) )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.HotTracked );

					// UseStyleBefore lets the style's normal state win over the control's
					// Appearance. UseStyleAfter applies it only to whatever the Appearance left
					// unset.
					if ( order.UseStyleBefore && null != role )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					if ( this.Control.HasAppearance && order.UseControlInfo )
						this.Control.Appearance.MergeData( ref appearance, ref requestedProps );

					if ( order.UseStyleAfter && null != role )
						role.ResolveAppearance( ref appearance, ref requestedProps, RoleState.Normal );

					// If nothing resolved image alignment, the image is centered both ways. The
					// flags are cleared so that the base resolution does not overwrite the
					// default.
					if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps &= ~AppearancePropFlags.ImageHAlign;
					}

					if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.ImageVAlign;
					}
				}

				// Non-default areas, and whatever remains requested, go to the base owner.
				return base.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea );
			}

			/// <summary>
			/// Returns the element that renders the value.
			/// </summary>
			public override EmbeddableUIElementBase GetEditorElement( object ownerContext )
			{
				// The main element may not be built yet, for example before the first layout, and
				// in that case there is no editor element.
				UIElement mainElement = ( (IUltraControlElement)this.control ).MainUIElement;

				if ( null == mainElement )
					return null;

				return mainElement.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;
			}

			/// <summary>
			/// Returns the resolved border style of the control.
			/// </summary>
			public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle )
			{
				borderStyle = this.control.BorderStyleResolved;
				return true;
			}

			/// <summary>
			/// Returns the resolved image transparent color of the control.
			/// </summary>
			public override Color GetImageTransparentColor( object ownerContext )
			{
				return this.control.ImageTransparentColorResolved;
			}

			/// <summary>
			/// Returns the padding of the control.
			/// </summary>
			public override bool GetPadding( object ownerContext, out System.Drawing.Size size )
			{
				size = this.control.Padding;
				return true;
			}

			/// <summary>
			/// Returns the owning control.
			/// </summary>
			public override System.Windows.Forms.Control GetControl( object ownerContext )
			{
				return this.control;
			}

			/// <summary>
			/// Passes an accessibility event of the editor on to the control.
			/// </summary>
			public override void AccessibilityNotifyClients( object ownerContext, AccessibleEvents eventId )
			{
				this.control.OnEditorAccessibleEventOccurred( eventId );
			}
		}

		#endregion // UltraPictureBoxEmbeddableEditorOwner

		#region UltraPictureBoxControlAccessibleObject

		/// <summary>
		/// Provides custom accessibilty support for the control.
		/// </summary>
		protected class UltraPictureBoxControlAccessibleObject : ControlAccessibleObject
		{
			#region Instance Variables

			private AccessibleObject editor;

			#endregion Instance Variables

			#region Constructor

			/// <summary>
			/// Initializes a new instance of the <see cref="UltraPictureBoxControlAccessibleObject"/> class.
			/// </summary>
			/// <param name="ownerControl">A reference to the owning UltraPictureBox</param>
			public UltraPictureBoxControlAccessibleObject(UltraPictureBox ownerControl)
				: base(ownerControl)
			{
			}

			#endregion Constructor

			#region Properties

			/// <summary>
			/// Gets the accessible role. 
			/// </summary>
			public override AccessibleRole Role
			{
				get
				{
					// An explicit AccessibleRole on the control wins. Otherwise the editor child's
					// role is reported, and since GetChildCount is always 1, that is the path
					// taken.
					if (AccessibleRole.Default != this.Owner.AccessibleRole)
						return this.Owner.AccessibleRole;

					if (this.GetChildCount() > 0)
						return this.GetChild(0).Role;

					return base.Role;
				}
			}

			#endregion // Properties

			#region Methods

			#region GetChild

			/// <summary>
			/// Returns the specified child object.
			/// </summary>
			/// <param name="index">index of child to return</param>
			/// <returns>An AccessibleObject object that represents the accessible child corresponding to the specified index.</returns>
			public override AccessibleObject GetChild(int index)
			{
				if (0 == index)
				{
					// The editor's accessible object is created once, on first request, and
					// reused. This keeps the identity stable for clients.
					if (null == this.editor)
						this.editor = ((UltraPictureBox)Owner).ImageRenderer.CreateAccessibilityInstance(this, ((UltraPictureBox)Owner).EditorOwner, Owner);

					return this.editor;
				}
				else
				{
					return base.GetChild(index);
				}
			}
			#endregion //GetChild

			#region GetChildCount

			/// <summary>
			/// Returns the number of child objects.
			/// </summary>
			/// <returns>The number of child objects.</returns>
			public override int GetChildCount()
			{
				// Always exactly one child: the image editor.
				return 1;
			}
			#endregion // GetChildCount

			#endregion // Methods
		}

		#endregion // UltraPictureBoxControlAccessibleObject
	}
}
