using System.Drawing;
using System.Drawing.Design;
using Infragistics.Shared.Serialization;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinProgressBar;
using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool that provides display and interaction with a progress bar.
	/// </summary>
	[Serializable]
	public class ProgressBarTool : EditorToolBase
	{
		#region Constants

		private const int DEFAULT_PROGRESS_WIDTH = 90;			

		#endregion // Constants

		#region Member Variables

		/// <summary>
		/// This holds the values read by the deserialization constructor until Initialize copies
		/// them into the shared props. It stays null for tools that were not deserialized.
		/// </summary>
		private ProgressBarToolExtraSharedProps serializedProps;

		#endregion // Member Variables

        #region Nested Types

		private class ProgressBarToolExtraSharedProps: Infragistics.Shared.SubObjectBase
		{
			internal const int DefaultMinimum = 0;
			internal const int DefaultMaximum = 100;
			internal const int DefaultValue = 0;
			internal const ProgressBarToolStyle DefaultStyle = ProgressBarToolStyle.Default;
			internal const string DefaultProgressFormat = "P0";
			internal const string DefaultProgressText = "[Formatted]";
			internal const UIElementBorderStyle DefaultProgressBorderStyle = UIElementBorderStyle.Default;

			private ProgressBarTool owningTool;
			private ProgressBarEditor editor;

			internal int minimum;
			internal int toolValue;
			internal UIElementBorderStyle progressBorderStyle;
			internal AppearanceHolder progressFillAppearanceHolder;
			internal AppearanceHolder progressAppearanceHolder;
			internal int maximum = DefaultMaximum;
			internal ProgressBarToolStyle style = DefaultStyle;
			internal string progressFormat = DefaultProgressFormat;
			internal string progressText = DefaultProgressText;

			internal ProgressBarToolExtraSharedProps( ProgressBarTool owningTool )
			{
				this.owningTool = owningTool;
			}

			#region Private/Internal Properties	
		
			#region Editor
		
			/// <summary>
			/// Returns the appropriate Editor instance
			/// </summary>
			internal ProgressBarEditor Editor
			{
				// The editor is created on first use and takes the current style and label then.
				// Later changes are pushed to it by the ProgressText and Style setters.
				get
				{
					if ( null == this.editor )
					{
						this.editor = new ProgressBarEditor( new ProgressBarOwner( this ) );
						this.editor.Style = ToolStyleToProgressStyle( this.style );
						this.editor.Label = this.progressText;
					}
					
					return this.editor;
				}
			}	
	
			#endregion //Editor

			#region ProgressFillAppearance

			internal Infragistics.Win.AppearanceBase ProgressFillAppearance
			{
				get
				{
					if ( null == this.progressFillAppearanceHolder )
						this.ProgressFillAppearanceHolder = new AppearanceHolder();

					// The holder is tied to the current ToolbarsManager on every read, because the
					// manager can be set after the holder was created.
					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressFillAppearanceHolder, this.owningTool.ToolbarsManager);

					return this.progressFillAppearanceHolder.Appearance;
				}

				set
				{
					// The setter replaces the appearance when there is no holder, the holder has
					// no appearance yet, or the value is a different instance. Assigning the same
					// instance does nothing and sends no notice.
					if ( null == this.progressFillAppearanceHolder ||
						 false == this.progressFillAppearanceHolder.HasAppearance ||
						 value != this.progressFillAppearanceHolder.Appearance )
					{
						if ( null == this.progressFillAppearanceHolder )
							this.ProgressFillAppearanceHolder = new AppearanceHolder();

						ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressFillAppearanceHolder, this.owningTool.ToolbarsManager);

						this.progressFillAppearanceHolder.Appearance = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.ProgressFillAppearance );
					}
				}
			}

			internal bool HasProgressFillAppearance
			{
				get
				{
					if ( null != this.progressFillAppearanceHolder )
						return this.progressFillAppearanceHolder.HasAppearance;

					return false;
				}
			}

			/// <summary>
			/// This returns false when no appearance has been created, so an untouched tool writes
			/// nothing.
			/// </summary>
			internal bool ShouldSerializeProgressFillAppearance()
			{
				if ( this.HasProgressFillAppearance )
					return this.progressFillAppearanceHolder.ShouldSerialize();

				return false;
			}

			/// <summary>
			/// A change notice is sent only when an appearance existed to reset.
			/// </summary>
			internal void ResetProgressFillAppearance()
			{
				if ( this.HasProgressFillAppearance )
				{
					this.progressFillAppearanceHolder.Reset();

					this.owningTool.CallNotifyPropChange( PropertyIds.ProgressFillAppearance );
				}
			}

			internal AppearanceHolder ProgressFillAppearanceHolder
			{
				get 
				{
					return this.progressFillAppearanceHolder; 
				}
				set 
				{ 
					this.SetAppearanceHolder( ref this.progressFillAppearanceHolder, value );
				}
			}

			#endregion // ProgressFillAppearance

			#region ProgressAppearance

			internal Infragistics.Win.AppearanceBase ProgressAppearance
			{
				get
				{
					if ( null == this.progressAppearanceHolder )
						this.ProgressAppearanceHolder = new AppearanceHolder();

					ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressAppearanceHolder, this.owningTool.ToolbarsManager);

					return this.progressAppearanceHolder.Appearance;
				}

				set
				{
					if (null == this.progressAppearanceHolder ||
						false == this.progressAppearanceHolder.HasAppearance ||
						value != this.progressAppearanceHolder.Appearance)
					{
						if (null == this.progressAppearanceHolder)
							this.ProgressAppearanceHolder = new AppearanceHolder();

						ToolbarsManagerUtilities.SetAppearanceHolderCollection(this.progressAppearanceHolder, this.owningTool.ToolbarsManager);

						this.progressAppearanceHolder.Appearance = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.ProgressAppearance);
					}
				}
			}

			internal bool HasProgressAppearance
			{
				get
				{
					if (null != this.progressAppearanceHolder)
						return this.progressAppearanceHolder.HasAppearance;

					return false;
				}
			}

			internal bool ShouldSerializeProgressAppearance()
			{
				if (this.HasProgressAppearance)
					return this.progressAppearanceHolder.ShouldSerialize();

				return false;
			}

			internal void ResetProgressAppearance()
			{
				if (this.HasProgressAppearance)
				{
					this.progressAppearanceHolder.Reset();

					this.owningTool.CallNotifyPropChange(PropertyIds.ProgressAppearance);
				}
			}

			internal AppearanceHolder ProgressAppearanceHolder
			{
				get 
				{
					return this.progressAppearanceHolder; 
				}
				set 
				{ 
					this.SetAppearanceHolder( ref this.progressAppearanceHolder, value );
				}
			}

			#endregion // ProgressAppearance

			#region Maximum

			internal int Maximum
			{
                get
				{
					return this.maximum;
				}
				set
				{
					// Minimum and Maximum are not checked against each other or against Value.
					// Each is stored as given.
					if ( this.maximum != value )
					{
						this.owningTool.VerifyCanBeModified( );

						this.maximum = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.Maximum );
					}
				}
			}

			#endregion // Maximum

			#region Minimum

			internal int Minimum
			{
                get
				{
					return this.minimum;
				}
				set
				{
					if ( this.minimum != value )
					{
						this.owningTool.VerifyCanBeModified( );

						this.minimum = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.Minimum );
					}
				}
			}

			#endregion // Minimum

			#region ProgressBorderStyle

			internal UIElementBorderStyle ProgressBorderStyle
			{
                get
				{
					return this.progressBorderStyle;
				}
				set
				{
					if ( this.progressBorderStyle != value )
					{
						// The enum is checked before VerifyCanBeModified, so an undefined value
						// throws InvalidEnumArgumentException even on a tool that cannot be
						// modified.
						if ( false == Enum.IsDefined( typeof( UIElementBorderStyle ), value ) )
							throw new InvalidEnumArgumentException( "value", (int)value, typeof( UIElementBorderStyle ) );

						this.owningTool.VerifyCanBeModified( );

						this.progressBorderStyle = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.ProgressBorderStyle );
					}
				}
			}

			#endregion // ProgressBorderStyle

			#region ProgressFormat
			
			internal string ProgressFormat
			{
                get
				{
					return this.progressFormat;
				}
				set
				{
					if ( this.progressFormat != value )
					{
						this.owningTool.VerifyCanBeModified( );

						this.progressFormat = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.ProgressFormat );
					}
				}
			}

			#endregion // ProgressFormat

			#region ProgressText

			internal string ProgressText
			{
                get
				{
					return this.progressText;
				}
				set
				{
					if ( this.progressText != value )
					{
						this.owningTool.VerifyCanBeModified( );

						this.progressText = value;

						if ( null != this.editor )
							this.editor.Label = value;

						this.owningTool.CallNotifyPropChange( PropertyIds.ProgressText );
					}	
				}
			}


			#endregion // ProgressText

			#region Style

			// Doc comments are in the tool properties on the root progress bar tool.
			// 
            internal ProgressBarToolStyle Style
			{
				get
				{
					return this.style;
				}
				set
				{
					if ( this.style != value )
					{
						// This uses the same order as ProgressBorderStyle: validate first, then
						// check that the tool can be modified.
						if ( false == Enum.IsDefined( typeof( ProgressBarToolStyle ), value ) )
							throw new InvalidEnumArgumentException( "value", (int)value, typeof( ProgressBarToolStyle ) );

						this.owningTool.VerifyCanBeModified( );

						this.style = value;

						if ( null != this.editor )
							this.editor.Style = ToolStyleToProgressStyle( value );

						this.owningTool.CallNotifyPropChange( PropertyIds.Style );
					}				
				}
			}

			#endregion // Style

			#region Value

			
			internal int Value
			{
				get 
				{ 
					return this.toolValue; 
				}
			}

			internal void SetValue( int value, ProgressBarTool tool )
			{
				// The ToolValueChanged event fires only when the value actually changes. It is
				// skipped when the tool has no ToolbarsManager, but the value is still stored.
				if( !object.Equals( value, this.toolValue ) )
				{
					this.owningTool.VerifyCanBeModified( );
					
					this.toolValue = value;
					
					if ( null != this.owningTool.ToolbarsManager )
						this.owningTool.ToolbarsManager.FireEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( tool ) );
				}
			}

			internal bool ShouldSerializeValue()
			{
				// Zero counts as the default here even when Minimum is not zero.
				return (int)0 != this.Value;
			}

			#endregion //Value
			
			#endregion //Private/Internal Properties

			#region Private/Internal Methods

			#region SetAppearanceHolder

			/// <summary>
			/// The handler is unhooked from the old holder before the new one is hooked, so a
			/// replaced holder sends no further notices.
			/// </summary>
			private void SetAppearanceHolder( ref AppearanceHolder appearanceHolder, AppearanceHolder newHolder )
			{
				if ( appearanceHolder != newHolder )
				{
					if ( null != appearanceHolder )
						appearanceHolder.SubObjectPropChanged -= new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					appearanceHolder = newHolder;

					if ( null != appearanceHolder )
						appearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}

			#endregion //SetAppearanceHolder

			#region ToolStyleToProgressStyle

			/// <summary>
			/// ContinuousCentered has no separate progress-bar style, so it maps to Continuous. Any
			/// unlisted value, including Default, maps to Default.
			/// </summary>
			private static Infragistics.Win.UltraWinProgressBar.ProgressBarStyle ToolStyleToProgressStyle( ProgressBarToolStyle toolStyle )
			{
				switch ( toolStyle )
				{
					case ProgressBarToolStyle.Continuous:
					case ProgressBarToolStyle.ContinuousCentered:
						return Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;

					case ProgressBarToolStyle.Segmented :
						return Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Segmented;

					case ProgressBarToolStyle.SegmentedPartial :
						return Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.SegmentedPartial;

					default :
						return Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Default;
				}
			}

			#endregion //ToolStyleToProgressStyle
            
			#endregion //Private/Internal Methods

			#region Base class overrides

			#region OnSubObjectPropChanged
		
			/// <summary>
			/// Called when the property of a sub object derived from 
			/// SubObjectBase has changed.
			/// </summary>
			/// <param name="propChange">Information related to the property change</param>		
			protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
			{
				if ( null != this.owningTool )
					this.owningTool.OnSubObjectPropChanged( propChange );
			}

			#endregion //OnSubObjectPropChanged
			
			#endregion //Base class overrides

            #region ProgressBarOwner Class

            private class ProgressBarOwner : Infragistics.Win.UltraWinEditors.DefaultEditorOwner
            {
                ProgressBarToolExtraSharedProps extraSharedProps = null;

                public ProgressBarOwner( ProgressBarToolExtraSharedProps extraSharedProps)
                    : base()
                {
                    this.extraSharedProps = extraSharedProps;
                }

                public override object GetMaxValue(object ownerContext)
                {
                    return (object)this.extraSharedProps.Maximum;
                }

                public override object GetMinValue(object ownerContext)
                {
                    return (object)this.extraSharedProps.Minimum;
                }

                public override void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
                {
                    format = this.extraSharedProps .ProgressFormat;
                    // A null provider leaves formatting to the current culture. With the default
                    // "P0" format, a value of 0.5 would show as "50 %" (exact spacing depends on
                    // the culture).
                    provider = null;
                }

                public override bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
                {
                    // A border style of Default is shown as InsetSoft. Any explicit style passes
                    // through. Returning true marks the border style as provided by this owner.
                    borderStyle = (UIElementBorderStyle.Default != this.extraSharedProps.progressBorderStyle)
                                    ? this.extraSharedProps.progressBorderStyle
                                    : UIElementBorderStyle.InsetSoft;

                    return true;
                }

                
            }

            #endregion  // ProgressBarOwner Class
        }

        #endregion // Nested Types

        #region Constructor

		/// <summary>
		/// Constructs a new ProgressBarTool instance
		/// </summary>
		/// <param name="key"></param>
		public ProgressBarTool( string key ) : base( key )
		{
		}			

		#endregion // Constructor	    

		#region Private/Internal Methods

		#region Ctor for deserialization

		/// <summary>
		/// ProgressBarTool deserialization constructor
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ProgressBarTool ( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Iterate the entries so that each serialized setting is applied
			// regardless of the order in which it was stored.
			//
			SerializationInfoEnumerator enumerator = info.GetEnumerator() ;
			while ( enumerator.MoveNext() )
			{
				SerializationEntry sEntry = enumerator.Current ;

				string key = sEntry.Name ;

				// Keys are matched by name, so stored order does not matter. Unknown keys are
				// ignored, and a missing key leaves the field at its default.
				switch ( key )
				{
					case "Minimum":
						this.SerializedProps.minimum = (int)Utils.DeserializeProperty( sEntry, typeof(int), this.SerializedProps.minimum );
						break ;

					case "Maximum":
						this.SerializedProps.maximum = (int)Utils.DeserializeProperty( sEntry, typeof(int), this.SerializedProps.maximum );
						break ;

					case "Style":
						this.SerializedProps.style = (ProgressBarToolStyle)Utils.DeserializeProperty( sEntry, typeof(ProgressBarToolStyle), this.SerializedProps.style );
						break ;

					case "Value":
						this.SerializedProps.toolValue = (int)Utils.DeserializeProperty( sEntry, typeof(int), this.SerializedProps.toolValue );
						break ;

					case "ProgressFillAppearance":
						// The fallback is null, not the current holder. An appearance entry that
						// cannot be read therefore leaves no holder.
						this.SerializedProps.progressFillAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( sEntry, typeof(AppearanceHolder), null );
						break;

					case "ProgressAppearance":
						this.SerializedProps.progressAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( sEntry, typeof(AppearanceHolder), null  );
						break;

					case "ProgressText":
						this.SerializedProps.progressText = (string)Utils.DeserializeProperty( sEntry, typeof(string), this.SerializedProps.progressText );
						break;

					case "ProgressFormat":
						this.SerializedProps.progressFormat = (string)Utils.DeserializeProperty( sEntry, typeof(string), this.SerializedProps.progressFormat );
						break;

					case "ProgressBorderStyle":
						this.SerializedProps.progressBorderStyle = (UIElementBorderStyle)Utils.DeserializeProperty( sEntry, typeof(UIElementBorderStyle), this.SerializedProps.progressBorderStyle );
						break;
				}
			}
		}
		#endregion

		#region SerializedProps

		/// <summary>
		/// This is created lazily. The deserialization constructor runs before the tool has a
		/// parent collection, so the values are parked here instead of in ExtraSharedProps.
		/// </summary>
		private ProgressBarToolExtraSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new ProgressBarToolExtraSharedProps( this );

				return this.serializedProps;
			}
		}

		#endregion // SerializedProps
	
		#endregion // Private/Internal Methods

		#region Public Properties

        #region ProgressAppearance

		/// <summary>
        /// The <see cref="UltraWinToolbars.ProgressBarTool.ProgressAppearance"/> property holds an Appearance object that is applied to the entire progress bar's background.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <see cref="Infragistics.Win.AppearanceBase.ThemedElementAlpha"/> property of the backgound is determined by the value of the <b>Style</b> property. If the 
		/// <b>Style</b> property is set to <i>Continuous</i>, the graphic is opaque; otherwise <b>ThemedElementAlpha</b> is Transparent.
		/// </p>
		/// </remarks>
		/// <seealso cref="UltraWinToolbars.ProgressBarTool.ProgressFillAppearance"/>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_ProgressAppearance")]
        public Infragistics.Win.AppearanceBase ProgressAppearance 
		{
			get
			{
				return this.ExtraSharedProps.ProgressAppearance;
			}
			set
			{
				this.ExtraSharedProps.ProgressAppearance = value;
			}
		}
		#region HasProgressAppearance

		/// <summary>
		/// Indicates if there is an Appearance instance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false )]
		public bool HasProgressAppearance
		{
			get
			{
				return this.ExtraSharedProps.HasProgressAppearance;
			}
		}

		#endregion  // End of HasProgressAppearance

		#region ShouldSerializeProgressAppearance

		/// <summary>
		/// Returns whether to serialize this instance's Appearance property
		/// </summary>
		protected bool ShouldSerializeProgressAppearance()
		{
			// Only the root tool writes shared settings, because the other instances share the
			// same props.
			if ( IsRootTool )
				return this.ExtraSharedProps.ShouldSerializeProgressAppearance();

			return false;
		}

		#endregion // ShouldSerializeProgressAppearance

		#region ResetProgressAppearance

		/// <summary>
		/// Resets the ProgressAppearance property.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetProgressAppearance()
		{
			this.ExtraSharedProps.ResetProgressAppearance();
		}

		#endregion // ResetProgressAppearance
        #endregion // ProgressAppearance

		#region ProgressFillAppearance

		/// <summary>
        /// The <see cref="UltraWinToolbars.ProgressBarTool.ProgressFillAppearance"/> property holds an Appearance object that is applied to the area of the progress bar<br/>
		/// filled by the <b>Value</b> property.
		/// </summary>
		/// <seealso cref="UltraWinToolbars.ProgressBarTool.ProgressAppearance"/>
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Appearance")]
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_ProgressFillAppearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Infragistics.Win.AppearanceBase ProgressFillAppearance 
		{
			get
			{
				return this.ExtraSharedProps.ProgressFillAppearance;
			}
			set
			{
				this.ExtraSharedProps.ProgressFillAppearance = value;
			}
		}

		#region HasProgressFillAppearance

		/// <summary>
		/// Indicates if there is an Appearance instance.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[ Browsable( false )]
		public bool HasProgressFillAppearance
		{
			get
			{
				return this.ExtraSharedProps.HasProgressFillAppearance;
			}
		}

		#endregion // HasProgressFillAppearance

		#region ShouldSerializeProgressFillAppearance

		/// <summary>
		/// Returns whether to serialize this instance's Appearance property
		/// </summary>
		protected bool ShouldSerializeProgressFillAppearance()
		{
			if ( IsRootTool )
				return this.ExtraSharedProps.ShouldSerializeProgressFillAppearance();

			return false;
		}

		#endregion // ShouldSerializeProgressFillAppearance

		#region ResetProgressFillAppearance

		/// <summary>
		/// Resets the ProgressFillAppearance property.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetProgressFillAppearance()
		{
			this.ExtraSharedProps.ResetProgressFillAppearance();
		}

		#endregion // ResetProgressFillAppearance
        #endregion // ProgressFillAppearance

		#region Maximum

		/// <summary>
		/// Returns/sets maximum value of the progress bar.		
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>Maximum</b> and <see cref="Minimum"/> properties define the range of 
		/// values within which the <see cref="Value"/> property can vary.
		/// </p>
		/// <p class="body">
		/// This property has a default value of <b>100</b>.
		/// </p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_Maximum")]
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Behavior")]
        public int Maximum
		{
			get
			{
				return this.ExtraSharedProps.Maximum;
			}
			set
			{
				this.ExtraSharedProps.Maximum = value;
			}
		}
		
		#region ShouldSerializeMaximum
		/// <summary>
		/// Returns whether to serialize this instance's Maximum property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMaximum( ) 
		{
			// 100 is the default Maximum, matching DefaultMaximum.
			return this.IsRootTool && 100 != this.ExtraSharedProps.Maximum;
		}
		#endregion ShouldSerializeMaximum

		#region ResetMaximum
		/// <summary>
		/// Resets the property to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMaximum()
		{ 
			this.Maximum = 100; 
		}
		#endregion ResetMaximum

		#endregion // Maximum

		#region Minimum

		/// <summary>
		/// Returns/sets the minimum value of the progress bar
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>Minimum</b> and <see cref="Maximum"/> properties define the range of 
		/// values within which the <see cref="Value"/> property can vary.
		/// </p>
		/// <p class="body">
		/// This property has a default value of <b>0</b>.
		/// </p>
		/// </remarks>
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_Minimum")]
        public int Minimum
		{
			get
			{
				return this.ExtraSharedProps.Minimum;
			}
			set
			{
				this.ExtraSharedProps.Minimum = value;
			}
		}

        #region ShouldSerializeMinimum

		/// <summary>
        /// Returns whether to serialize this instance's Minimum property.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeMinimum()
		{ 
			return this.IsRootTool && 0 != this.ExtraSharedProps.Minimum;
		}

		#endregion // ShouldSerializeMinimum

		#region Reset
		
		/// <summary>
		/// Reset the property to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetMinimum()
		{ 
			this.Minimum = 0; 
		}

		#endregion // Reset
		#endregion // Minimum

		#region ProgressFormat 
		
		/// <summary>
		/// Returns/sets the format used to fill the caption.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// See Format Specifiers in the	Visual Studio .NET Help Documentation for more information.
		/// </p>
		/// </remarks>
		[Localizable(true)]
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_ProgressFormat")]
        public string ProgressFormat
		{
			get
			{
				return this.ExtraSharedProps.ProgressFormat;
			}
			set
			{
				this.ExtraSharedProps.ProgressFormat = value;	
			}
		}

		#region ShouldSerializeProgressFormat

		/// <summary>
		/// Returns whether to serialize this instance's ProgressFormat property.
		/// </summary>		
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeProgressFormat()
		{
			// This is an ordinary string comparison against the default format, so an equal string
			// built at run time still counts as the default.
			return this.IsRootTool && "P0" != this.ExtraSharedProps.ProgressFormat;
		}

		#endregion // ShouldSerializeProgressFormat

		#region Reset
		
		/// <summary>
		/// Reset the property to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetProgressFormat()
		{ 
			this.ProgressFormat = "P0"; 
		}

		#endregion // Reset
		#endregion // ProgressFormat

		#region ProgressText

		/// <summary>
		/// Returns/sets the text placed in the center of the progress bar. 
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// If the <b>ProgressText</b> property is set to the empty string, "", then only the progress indicator is displayed. If the 
		/// value of the <b>ProgressText</b> property is assigned the value <i>[Formatted]</i>, then the current <b>Value</b> property value is displayed 
		/// using the current <b>ProgressFormat</b> property setting.
		/// </p>
		/// </remarks>		
		/// <seealso cref="UltraWinToolbars.ProgressBarTool.ProgressFillAppearance"/>
		/// <seealso cref="UltraWinToolbars.ProgressBarTool.ProgressAppearance"/>
        /// <seealso cref="ProgressFormat"/>
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_ProgressText")]
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Behavior")]
		[Localizable(true)]
        [TypeConverter(typeof(Infragistics.Win.UltraWinProgressBar.ProgressBarLabelTypeConverter))]
        public string ProgressText 
		{
			get
			{
				return this.ExtraSharedProps.ProgressText;
			}
			set
			{
				this.ExtraSharedProps.ProgressText = value;
			}
		}
		
		#region ShouldSerializeProgressText
		/// <summary>
		/// Returns whether to serialize this instance's ProgressText property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeProgressText() 
		{
			// "[Formatted]" is the default label, matching DefaultProgressText.
			return this.IsRootTool && "[Formatted]" != this.ExtraSharedProps.ProgressText;
		}
		#endregion ShouldSerializeProgressText

		#region ResetProgressText
		/// <summary>
		/// Resets the property to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetProgressText()
		{ 
			this.ProgressText = "[Formatted]"; 
		}
		#endregion ResetProgressText

		#endregion // ProgressText

		#region ProgressBorderStyle

		/// <summary>
		/// Gets or sets the type of border to draw around the tool's fill graphic.
		/// </summary>
		[ Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_ProgressBorderStyle") ]
		[ Infragistics.Shared.LocalizedCategoryAttribute2( "LC_Appearance" ) ]
		public UIElementBorderStyle ProgressBorderStyle
		{
			get
			{
				return this.ExtraSharedProps.ProgressBorderStyle;
			}
			set
			{
				this.ExtraSharedProps.ProgressBorderStyle = value;
			}
		}

		/// <summary>
		/// Returns whether to serialize this instance's ProgressBorderStyle property
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected bool ShouldSerializeProgressBorderStyle()
		{	
			return this.IsRootTool &&  UIElementBorderStyle.Default != this.ExtraSharedProps.ProgressBorderStyle;
		}

		/// <summary>
		/// Resets the property to its default value
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetProgressBorderStyle()
		{	
			this.ProgressBorderStyle = UIElementBorderStyle.Default; 
		}

		#endregion // ProgressBorderStyle

        #region Style

		/// <summary>
        /// Returns/sets the style of the progress bar tool.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Specifies the type of user interface for the <see cref="ProgressBarTool"/>. 
		/// With <see cref="ProgressBarToolStyle.Continuous"/> the progress indicator is
		/// displayed in a uniformly filled bar. With <see cref="ProgressBarToolStyle.Segmented"/>
		/// the progress is displayed in a series of segments.
		/// </p>
		/// </remarks>
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_Style")]
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Appearance")]
        public ProgressBarToolStyle Style 
		{
			get
			{
				return this.ExtraSharedProps.Style;
			}
			set
			{
				this.ExtraSharedProps.Style = value;
			}
		}
		
		#region ShouldSerializeStyle
		/// <summary>
		/// Returns whether to serialize this instance's Style property
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        protected bool ShouldSerializeStyle() 
		{
			return this.IsRootTool && ProgressBarToolStyle.Default != this.ExtraSharedProps.Style;
		}
		#endregion ShouldSerializeStyle
		
		#region ResetStyle
		/// <summary>
		/// Resets the property to its default value
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetStyle()
		{ 
			this.Style = ProgressBarToolStyle.Default; 
		}
		#endregion ResetStyle

		#endregion // Style

		#region Value

		/// <summary>
		/// The Value is the method of providing feedback during a prolonged operation.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The length of the filled portion of the tool is determined by the value of the Value property in relation to the <see cref="UltraWinToolbars.ProgressBarTool.Minimum"/> and
		/// <see cref="UltraWinToolbars.ProgressBarTool.Maximum"/> properties. 
		/// </p>
		/// </remarks>
        [Infragistics.Shared.LocalizedCategoryAttribute2("LC_Behavior")]
		[Infragistics.Shared.LocalizedDescriptionAttribute2("LD_ProgressBarTool_P_Value")]
		public int Value
		{
			// While editing, the editor holds the live value. If the editor's value is not valid,
			// Minimum is returned instead of the stored value. During entry into edit mode the
			// editor is not yet settled, so the stored value is used.
			get
			{
				// When in edit mode, defer to the editor's value if it is valid.
				if ( this.IsInEditMode && 
					 false == this.Editor.IsEnteringEditMode )
				{
					if ( this.Editor.IsValid )
						return (int)this.Editor.Value;

					return (int)this.Minimum;
				}

				return this.ExtraSharedProps.Value;
			}
			set
			{
				if(this.ExtraSharedProps.Value != value)
				{
					// The editor is updated before the stored value changes, so a read during the
					// ToolValueChanged event sees the same number either way.
					if ( this.IsInEditMode )
						this.Editor.Value = value;
					
					this.ExtraSharedProps.SetValue( value, this );

					// Call DirtyChildElements on all instances of this tool.
					// 
					if ( null != this.SharedProps )
					{
						// Each instance on each toolbar has its own element, so all of them are
						// dirtied to redraw the fill.
						foreach ( ToolBase tool in this.SharedProps.ToolInstances )
						{
							UIElement element = tool.UIElement;

							if ( null != element )
								element.DirtyChildElements( );
						}
					}
				}
			}
		}
		
		#region ShouldSerializeValue
		/// <summary>
		/// Returns whether to serialize this instance's Value property.
		/// </summary>
		protected bool ShouldSerializeValue( ) 		
		{
			if ( this.IsRootTool )
				return this.ExtraSharedProps.ShouldSerializeValue( );

			return false;
		}
		#endregion //ShouldSerializeValue

		#region ResetValue
		/// <summary>
		/// Resets the property to its default value.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetValue()
		{ 
			this.Value = 0; 
		}
		#endregion //ResetValue

		#endregion // Value

        #endregion //Public Properties

        #region Base Class Overrides

		#region CanActivate

		/// <summary>
		/// Returns false since the ProgressBarTool tool cannot be activated.
		/// </summary>			
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override bool CanActivate
		{
			get
			{
				// The tool only displays progress and never takes focus.
				return false;
			}
		}
		#endregion // Can Activate

        #region CanEditorDisplayVertical

		protected override bool CanEditorDisplayVertical
		{
			get { return true; }
		}

		#endregion //CanEditorDisplayVertical		

		#region DefaultAccessibleRole (in abstract base class ToolBase)

        protected override System.Windows.Forms.AccessibleRole DefaultAccessibleRole
        {
            get
            {
                return System.Windows.Forms.AccessibleRole.ProgressBar;
            }
        }

		#endregion // DefaultAccessibleRole

		#region DefaultAction

		// There is no default action for the progress bar.
		//		
		/// <summary>
		/// Returns a string that describes the default action for the tool. This is typically used by
		/// accessibility clients to indicate the default action.
		/// </summary>
        protected override string DefaultAction
		{
			get
			{
				return null;
			}
		}
		#endregion // DefaultAction

		#region DefaultSize

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size DefaultSize
		{
			get
			{
                // The default size is 90 pixels wide by 16 high.
                return new System.Drawing.Size(DEFAULT_PROGRESS_WIDTH, 16);
			}
		}

		#endregion // DefaultSize

		#region Editor

		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				return this.ExtraSharedProps.Editor;
			}
		}
		#endregion // Editor

		#region EditType

		protected internal override Type EditType
		{
			get
			{
				return typeof(int);
			}
		}
		#endregion // EditType

		#region EditValue

		protected internal override object EditValue
		{
			get
			{
				return this.Value;
			}
			set
			{
				// The cast throws if value is not an int, as EditType declares.
				this.Value = (int)value;
			}
		}

		#endregion // EditValue

        #region GetKeyTipProviders

        /// <summary>
        /// An empty array is returned, so the tool offers no key tips.
        /// </summary>
        internal override IKeyTipProvider[] GetKeyTipProviders( )
        {
            return new IKeyTipProvider[] { };
        }

        #endregion // GetKeyTipProviders

        #region GetObjectData
        
		/// <summary>
        /// Called by remoting when serialization occurs.
		/// </summary>
        /// <remarks>
        /// <p class="body">
        /// If you are implementing a class derived from the <b>ProgressBarTool</b> and have declared class level 
        /// variables in that derived class, you should override this method in your derived class and call the base
        /// class's method from within your implementation. Then in your derived classes deserialization constructor,
        /// you should call the base classes deserialization constructor (i.e. <see cref="ProgressBarTool(SerializationInfo, StreamingContext)" />)
        /// and then deserialize your derived class's member variables.
        /// </p>
        /// </remarks>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data is written first to match the base deserialization constructor. Each
			// setting is stored only when its ShouldSerialize method says so, which means only for
			// the root tool and only when it differs from the default.
			base.GetObjectData(info, context);

			if (this.ShouldSerializeMinimum())
				Utils.SerializeProperty(info, "Minimum", this.Minimum );

			if (this.ShouldSerializeMaximum())
				Utils.SerializeProperty(info, "Maximum", this.Maximum );

			if (this.ShouldSerializeValue())
				Utils.SerializeProperty(info, "Value", this.Value );

			if (this.ShouldSerializeStyle())
				Utils.SerializeProperty(info, "Style", this.Style );

			if (this.ShouldSerializeProgressFillAppearance())
				Utils.SerializeProperty(info, "ProgressFillAppearance", this.ExtraSharedProps.progressFillAppearanceHolder );

			if (this.ShouldSerializeProgressAppearance())
				Utils.SerializeProperty(info, "ProgressAppearance", this.ExtraSharedProps.progressAppearanceHolder );

			if (this.ShouldSerializeProgressText())
				Utils.SerializeProperty(info, "ProgressText", this.ProgressText );

			if (this.ShouldSerializeProgressFormat())
				Utils.SerializeProperty(info, "ProgressFormat", this.ProgressFormat );

			if (this.ShouldSerializeProgressBorderStyle() )
				Utils.SerializeProperty( info, "ProgressBorderStyle", this.ProgressBorderStyle );
		}

		#endregion // GetObjectData

		#region Initialize

		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize (parentCollection);

            // Apply the serialized props that were stored during deserialization.
            //
            if ( null != this.serializedProps )
            {
                // The fields are copied directly so no change notices fire while loading. The two
                // appearance holders go through their properties instead, so the change handler is
                // hooked onto them.
                this.ExtraSharedProps.minimum = this.serializedProps.minimum;
                this.ExtraSharedProps.maximum = this.serializedProps.maximum;
                this.ExtraSharedProps.style = this.serializedProps.style;
                this.ExtraSharedProps.toolValue = this.serializedProps.toolValue;
                this.ExtraSharedProps.ProgressFillAppearanceHolder = this.serializedProps.progressFillAppearanceHolder;
                this.ExtraSharedProps.ProgressAppearanceHolder = this.serializedProps.progressAppearanceHolder;
                this.ExtraSharedProps.progressFormat = this.serializedProps.progressFormat;
                this.ExtraSharedProps.progressText = this.serializedProps.progressText;
                this.ExtraSharedProps.progressBorderStyle = this.serializedProps.progressBorderStyle;

                // This is cleared so a later Initialize call does not overwrite settings changed
                // since loading.
                this.serializedProps = null;
            }
        }

		#endregion // Initialize        

		#region InitializeEditAreaAppearance

		internal override void InitializeEditAreaAppearance( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			Infragistics.Win.AppStyling.ResolutionOrderInfo order = phaseInfo.ResolutionOrder;

			// Takes care of loading the progessAppearance
			if ( order.UseControlInfo &&
				null != this.ExtraSharedProps.progressAppearanceHolder  && 
				this.ExtraSharedProps.progressAppearanceHolder.HasAppearance )
			{
				this.ExtraSharedProps.progressAppearanceHolder.Appearance.MergeData ( ref appearance, ref requestedProps );
			}

			base.InitializeEditAreaAppearance( ref phaseInfo, ref appearance, ref requestedProps );

		}

		#endregion // InitializeEditAreaAppearance

		#region InitializeFrom

		/// <summary>
		/// Initializes this instance from the specified tool.
		/// </summary>
		/// <param name="sourceTool">The tool to copy from.</param>
		/// <param name="cloneNewInstance">True if this is a new instance being initialized for the first time; false if the tool is being cloned.</param>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);

			ProgressBarTool sourcePBTool = sourceTool as ProgressBarTool;

			// Settings are copied only when cloneNewInstance is false and the source is a
			// ProgressBarTool. Otherwise only the base class state is copied.
			if ( cloneNewInstance == false && null != sourcePBTool )
			{
                this.ExtraSharedProps.minimum = sourcePBTool.ExtraSharedProps.minimum;
                this.ExtraSharedProps.maximum = sourcePBTool.ExtraSharedProps.maximum;
                this.ExtraSharedProps.style = sourcePBTool.ExtraSharedProps.style;
                this.ExtraSharedProps.toolValue = sourcePBTool.ExtraSharedProps.toolValue;
                this.ExtraSharedProps.progressFormat = sourcePBTool.ExtraSharedProps.progressFormat;
                this.ExtraSharedProps.progressText = sourcePBTool.ExtraSharedProps.progressText;
                this.ExtraSharedProps.progressBorderStyle = sourcePBTool.ExtraSharedProps.progressBorderStyle;

                // The holders are cloned rather than shared, so editing the copy's appearance
                // never changes the source tool's appearance.
                if ( null != sourcePBTool.ExtraSharedProps.progressFillAppearanceHolder )
                    this.ExtraSharedProps.ProgressFillAppearanceHolder = sourcePBTool.ExtraSharedProps.progressFillAppearanceHolder.Clone();

                if ( null != sourcePBTool.ExtraSharedProps.progressAppearanceHolder )
                    this.ExtraSharedProps.ProgressAppearanceHolder = sourcePBTool.ExtraSharedProps.progressAppearanceHolder.Clone();
			}
		}		
		#endregion //InitializeFrom	

		#region MinimumEditorExtent

		/// <summary>
		/// Overridden. Specifies the minimum extent in which to display the editor.
		/// </summary>
		protected override int MinimumEditorExtent
		{
			get 
			{
				// The editor is never laid out in less than 30 pixels.
				return 30;
			}
		}

		#endregion // MinimumEditorExtent

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when the property of a sub object derived from 
		/// SubObjectBase has changed.
		/// </summary>
		/// <param name="propChange">Information related to the property change</param>		
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Changes from the appearance holders are reported under their own property ids. Any
			// other source goes to the base class.
			if ( this.HasProgressFillAppearance && propChange.Source == this.ExtraSharedProps.progressFillAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.ProgressFillAppearance, propChange );
				return;
			}

			if ( this.HasProgressAppearance && propChange.Source == this.ExtraSharedProps.progressAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( PropertyIds.ProgressAppearance, propChange );
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		#endregion // OnSubObjectPropChanged

		#region Reset
		
		/// <summary>
		/// Resets tool properties to their default values.
		/// </summary>
		public override void Reset()
		{
			if ( this.IsRootTool )
			{
				this.ResetMinimum();
				this.ResetMaximum();
				// This runs after ResetMinimum, so Value becomes the default minimum of 0.
				this.Value = this.Minimum;
				this.ResetStyle();
				this.ResetProgressFillAppearance();
				this.ResetProgressAppearance();
				this.ResetProgressFormat();
				this.ResetProgressText();
				this.ResetProgressBorderStyle();
			}

			base.Reset();
		}

		#endregion // Reset

		#region ResolveAppearancePhaseDefaults

		internal override void ResolveAppearancePhaseDefaults( ref ToolBase.ResolveAppearancePhaseInfo phaseInfo,
			ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( phaseInfo.Phase == ToolBase.AppearanceResolutionPhase.Final )
			{
				const AppearancePropFlags requestedTEAlpha = AppearancePropFlags.ThemedElementAlpha;
				if ( requestedTEAlpha == ( requestedTEAlpha & requestedProps ) )
				{
					// Default is treated like Continuous: opaque. Segmented, SegmentedPartial and
					// ContinuousCentered get a transparent themed background.
					if ( ProgressBarToolStyle.Continuous == this.Style || ProgressBarToolStyle.Default == this.Style )
						appearance.ThemedElementAlpha = Alpha.Opaque;
					else
						appearance.ThemedElementAlpha = Alpha.Transparent;
				}
			}
			else if ( ToolBase.AppearanceResolutionPhase.TransitionToSystemDefaults == phaseInfo.Phase )
			{
				if ( phaseInfo.EditArea )
				{
					const AppearancePropFlags textHAlignFlag = AppearancePropFlags.TextHAlign;
					// The flag is checked so the centre default applies only when TextHAlign was
					// requested and no earlier appearance has set it.
					if ( textHAlignFlag == ( textHAlignFlag & requestedProps )
						&& false == appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
					{
						// Default to center align
						appearance.TextHAlign = HAlign.Center;
						// The flag is cleared so later resolution steps do not replace the centred
						// text alignment.
						requestedProps = requestedProps & ~AppearancePropFlags.TextHAlign;
					}
				}
			}

			base.ResolveAppearancePhaseDefaults ( ref phaseInfo, ref appearance, ref requestedProps );
		}

		#endregion // ResolveAppearancePhaseDefaults

		#region ResolveEditorAppearance

		protected internal override bool ResolveEditorAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, EmbeddableEditorArea area,
			bool hotTracking, string customArea )
		{
			switch (area)
			{
				case EmbeddableEditorArea.Default:
					this.ResolveAppearance( true, ref appearance, ref requestedProps,
						this.IsActiveTool, false );
					return true;

				case EmbeddableEditorArea.Fill:
					{
						// Obtain our value back from the appearance
						if ( null != this.ExtraSharedProps.progressFillAppearanceHolder && this.ExtraSharedProps.progressFillAppearanceHolder.HasAppearance )
						{
							Infragistics.Win.AppStyling.ResolutionOrderInfo order = StyleUtils.GetResolutionOrder( this.ToolbarsManagerInControl );

							// Takes care of loading the progessAppearance
							if ( order.UseControlInfo )
							{
								this.ExtraSharedProps.progressFillAppearanceHolder.Appearance.MergeData ( ref appearance, ref requestedProps );
							}
						}
					}
					return true;

				default:
					return base.ResolveEditorAppearance( 
						ref appearance, ref requestedProps, area, hotTracking, customArea );
			}
		}

		#endregion // ResolveEditorAppearance

		#region UIRoleForEditArea

        public override Infragistics.Win.AppStyling.UIRole UIRoleForEditArea
        {
            get
            {
                return StyleUtils.GetRole( 
                    this.ToolbarsManagerInControl, StyleUtils.Role.ToolbarEditAreaProgressBar );
            }
        }

		#endregion // UIRoleForEditArea

        #region UIRoleOnMenus

        public override Infragistics.Win.AppStyling.UIRole UIRoleOnMenus
        {
            get
            {
                return StyleUtils.GetRole(
                    this.ToolbarsManagerInControl, StyleUtils.Role.MenuItemProgressBar );
            }
        }

		#endregion // UIRoleOnMenus

		#region UIRoleOnRibbonGroups
		public override Infragistics.Win.AppStyling.UIRole UIRoleOnRibbonGroups
		{
			get
			{
				UltraToolbarsManager manager = this.ToolbarsManagerInControl;

				// With no manager in the control there is no role on ribbon groups, so null is
				// returned.
				return manager != null 
						? StyleUtils.GetRole( manager,
						StyleUtils.Role.RibbonGroupItemProgressBar )
						: null;
			}
		}
		#endregion UIRoleOnRibbonGroups

        #region UIRoleOnToolbars

        public override Infragistics.Win.AppStyling.UIRole UIRoleOnToolbars
        {
            get
            {
                UltraToolbarsManager manager = this.ToolbarsManagerInControl;

                return StyleUtils.GetRole( manager, this.IsVertical
                    ? StyleUtils.Role.ToolProgressVertical
                    : StyleUtils.Role.ToolProgressHorizontal );
            }
        }

		#endregion // UIRoleOnToolbars

		#region ExtraSharedPropsCount 

		/// <summary>
		/// Returns the number of extra shared property slots used by this tool.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		protected override int ExtraSharedPropsCount
		{
			get
			{
				return base.ExtraSharedPropsCount + 1;
			}
		}

		#endregion // ExtraSharedPropsCount

		#region ExtraSharedProps

		private ProgressBarToolExtraSharedProps ExtraSharedProps
		{
			get
			{
				// The slot index is the base class's count, which is why ExtraSharedPropsCount
				// adds one. This tool's props always sit in the first slot after those the base
				// class uses.
				ProgressBarToolExtraSharedProps esp = this.GetExtraSharedProps( base.ExtraSharedPropsCount )
					as ProgressBarToolExtraSharedProps;

				if ( null == esp )
				{
					// The props are built for the root tool when there is one, so property-change
					// notices and VerifyCanBeModified always go through the root. Every instance
					// then shares one set of settings.
					if ( null != this.SharedProps.RootTool )
						esp = new ProgressBarToolExtraSharedProps( this.SharedProps.RootTool as ProgressBarTool );
					else
						esp = new ProgressBarToolExtraSharedProps( this );

					// This hooks the props' own change notices to this tool, so appearance changes
					// inside them reach OnSubObjectPropChanged.
					esp.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );

					this.SetExtraSharedProps( esp, base.ExtraSharedPropsCount );
				}

				return esp;
			}
		}

		#endregion // ExtraSharedProps

		#endregion // Base Class Overrides
	}
}
