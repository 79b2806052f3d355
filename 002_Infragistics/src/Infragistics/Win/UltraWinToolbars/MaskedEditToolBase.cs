namespace Infragistics.Win.UltraWinToolbars
{
    using System;
    using Infragistics.Win;
    using Infragistics.Shared;    
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinMaskedEdit;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Utils = Infragistics.Shared.Serialization.Utils;


    /// <summary>
    /// An abstract tool class that serves as the base class for (<see cref="T:MaskedEditTool"/>). 
    /// It provides the common design-time and runtime properties for its derived classes.
    /// </summary>
    [Serializable]
    public abstract class MaskedEditToolBase : TextEditorToolBase, IEditType
    {
        #region Private Vars

        // Local container that holds the deserialized properties until the tool is initialized.
        private MaskedEditToolBaseExtraSharedProps serializedProps;

        /// <summary>
        /// Guards the Value getter against re-entry; while it is set, the getter skips the editor
        /// and returns the stored shared value instead.
        /// </summary>
        private bool inGetValue;

        #endregion Private Vars


        #region Default Mask - Abstract

        /// <summary>
        /// A ReadOnly convenience property that returns the default mask for the suite of Editors (e.g. Date versus Numeric)
        /// </summary>
        protected internal abstract string DefaultMask
        {
            get;
        }

        #endregion  // Default Mask - Abstract

        #region Constructors and Deserialization

        /// <summary>
        /// Initializes a new <see cref="MaskedEditToolBase"/> instance
        /// </summary>
        /// 
        public MaskedEditToolBase(string key)
            : base(key) { }

        /// <summary>
        /// Construct a BaseTool object (used in de-serialization). 
        /// <para><b>Note:</b> The <see cref="ISerializable"/> interface requires that the derived class as well as its models all have a constructor with this signature for creating and deserializing an object from the serialized data.
        /// For this class designating the constructor as <see langword="protected"/> since the class is <see langword="abstract"/>.</para>
        /// </summary>
        protected MaskedEditToolBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Entries are matched by name, so unknown names are ignored and a missing name leaves
            // the container's default in place, since each read passes the current field as the
            // fallback.
            SerializationInfoEnumerator en = info.GetEnumerator();

            while (en.MoveNext())
            {
                SerializationEntry entry = en.Current;

                switch (entry.Name)
                {
                    case "MaskClipMode":
                        {
                            // Deserialized values go into a holding container rather than the
                            // shared props, because the shared props cannot be resolved until
                            // Initialize runs with a parent collection.
                            this.SerializedProps.maskClipMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode)

                                Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), this.SerializedProps.maskClipMode);
                        }
                        break;

                    case "MaskDisplayMode":
                        {
                            this.SerializedProps.maskDisplayMode = (Infragistics.Win.UltraWinMaskedEdit.MaskMode)

                                Utils.DeserializeProperty(entry, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), this.SerializedProps.maskDisplayMode);
                        }
                        break;

                    case "MaskInput":
                        {
                            this.SerializedProps.maskInput = (string)Utils.DeserializeProperty(entry, typeof(string), this.SerializedProps.maskInput);
                        }
                        break;

                    case "PromptChar":
                        {
                            this.SerializedProps.promptChar = (char)Utils.DeserializeProperty(entry, typeof(char), this.SerializedProps.promptChar);
                        }
                        break;
                    case "SpinButtonDisplayStyle":
                        {
                            this.SerializedProps.spinButtonDisplayStyle = (SpinButtonDisplayStyle)
                                Utils.DeserializeProperty(entry, typeof(SpinButtonDisplayStyle), this.SerializedProps.spinButtonDisplayStyle);
                        }
                        break;

                    case "Value":
                        {
                            // Value is read as a plain object, so its runtime type is whatever was
                            // written; GetObjectData only writes it when that type is
                            // serializable.
                            this.SerializedProps.toolValue = Utils.DeserializeObjectProperty(entry);
                        }
                        break;
                }
            }
        }
        #endregion Constructors and Deserialization




        #region Public and Static Properties

        #region CurrentEditText

        /// <summary>
        /// Returns the value of the text that the editor cell displays.
        /// </summary>
        /// <remarks>
        /// <p class="body">The editor displays the cell's text or value. The text and value are the same if a mask has not been applied <b>MaskInput</b> property.</p>
        /// <p class="body">When the cell is in edit mode, this property returns the current text in the edit control, which is the formatted cell text or value. For instance, the text in the edit control could be a string representation of a floating point value, such as "123.456". The formatted cell text could be a formatted currency value, such as "$123.46," defined by formatting options that include the number of decimal places, currency symbols, and other characteristics.</p>
        /// <p class="body">When the cell is not in edit mode, this property returns the formatted cell text. </p>
        /// </remarks>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string CurrentEditText
        {
            get
            {
                return this.Editor.CurrentEditText;
            }
        }

        #endregion //CurrentEditText


		#region MaskInput

		/// <summary>
        /// Returns or sets the mask literal used to edit values.
        /// </summary>
        /// <remarks>
        /// <para class="body">You use mask literals to determine the content and literal characters for an object's editing mask. The mask restricts the characters that a user can enter into an object to create acceptable values.</para>
        /// </remarks>
        [LocalizedCategoryAttribute2("LC_Behavior")]
        [LocalizedDescriptionAttribute2("LD_MaskedEditToolBase_P_MaskInput")]
        [Localizable(true)]
        
        #region Editor
        
        [Editor(typeof(MaskUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
        
        #endregion // Editor


        #region TypeConverter

        [TypeConverter(typeof(MaskTypeConverter))]

        #endregion // TypeConverter

		
		public string MaskInput
        {
            get
            {
                return ExtraSharedProps.MaskInput;
            }

            set
            {
                ExtraSharedProps.MaskInput = value;
            }
        }

		/// <summary>
		/// Indicates whether the <see cref="MaskInput"/> property should be persisted.
		/// </summary>
		/// <returns>True if the MaskInput property has been changed from its default value and should be persisted; otherwise, false.</returns>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="ResetMaskInput"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskInput()
		{
			// Only the root tool persists shared settings; other instances share the same props,
			// so writing them again would duplicate data. A null or empty mask counts as unset.
			return 
				this.IsRootTool &&
				this.ExtraSharedProps.MaskInput != null &&
				this.ExtraSharedProps.MaskInput.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="MaskInput"/> property to its default value.
		/// </summary>
		/// <seealso cref="MaskInput"/>
		/// <seealso cref="ShouldSerializeMaskInput"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskInput()
		{
			// Null means "no mask of its own", so MaskInputResolved falls back to DefaultMask.
			this.MaskInput = null;
		}
		
		#endregion  // MaskInput

        #region MaskInputResolved

        /// <summary>
        /// Returns the resolved value of the MaskInput property (i.e. the DefaultMask if MaskInput is null)
        /// </summary>
        /// <seealso cref="MaskInput"/>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string MaskInputResolved
		{		
			get
			{
				// An empty string is treated like null here, so an empty MaskInput still resolves
				// to DefaultMask.
				if (this.MaskInput != null && this.MaskInput.Length > 0)
					return this.MaskInput;

				return this.DefaultMask;
			}
		}

		#endregion  // MaskInputResolved

        #region MaskDisplayMode

        /// <summary>
        /// Returns or sets a value determines whether a cell's text includes the <b>MaskInput</b> literals.
        /// </summary>
        /// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/>
        [LocalizedDescriptionAttribute2("LD_MaskedEditToolBase_P_MaskDisplayMode")]
        [LocalizedCategoryAttribute2("LC_Behavior")]
		[Localizable(true)]
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode
        {
            get
            {
				return ExtraSharedProps.MaskDisplayMode;
            }

            set
            {
                ExtraSharedProps.MaskDisplayMode = value;
            }
        }

		/// <summary>
		/// Indicates whether the <see cref="MaskDisplayMode"/> property should be persisted.
		/// </summary>
		/// <returns>True if the MaskDisplayMode property has been changed from its default value and should be persisted; otherwise, false.</returns>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="ResetMaskDisplayMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskDisplayMode()
		{
			// IncludeBoth is the default here and must match MaskDisplayModeDefault and
			// ResetMaskDisplayMode, or a reset value would still be persisted.
			return 
				this.IsRootTool &&
				this.ExtraSharedProps.MaskDisplayMode != Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
		}

		/// <summary>
		/// Resets the <see cref="MaskDisplayMode"/> property to its default value.
		/// </summary>
		/// <seealso cref="MaskDisplayMode"/>
		/// <seealso cref="ShouldSerializeMaskDisplayMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskDisplayMode()
		{
			this.MaskDisplayMode = MaskMode.IncludeBoth;
		}

		#endregion  // MaskDisplayMode

		#region MaskClipMode

		/// <summary>
		/// Returns or sets a value the determines how text copied to the clipboard is formatted.
		/// </summary>
		/// <seealso cref="Infragistics.Win.UltraWinMaskedEdit.MaskMode"/>
		[LocalizedDescriptionAttribute2("LD_MaskedEditToolBase_P_MaskClipMode")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[Localizable(true)]
		public Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipMode
		{
			get
			{
				return ExtraSharedProps.MaskClipMode;
			}

			set
			{
				ExtraSharedProps.MaskClipMode = value;
			}
		}

		
		/// <summary>
		/// Indicates whether the <see cref="MaskClipMode"/> property should be persisted.
		/// </summary>
		/// <returns>True if the MaskClipMode property has been changed from its default value and should be persisted; otherwise, false.</returns>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="ResetMaskClipMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaskClipMode()
		{
			// IncludeLiterals is the default and must match MaskClipModeDefault and
			// ResetMaskClipMode.
			return 
				this.IsRootTool &&
				this.ExtraSharedProps.MaskClipMode != MaskMode.IncludeLiterals;
		}

		/// <summary>
		/// Resets the <see cref="MaskClipMode"/> property to its default value.
		/// </summary>
		/// <seealso cref="MaskClipMode"/>
		/// <seealso cref="ShouldSerializeMaskClipMode"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaskClipMode()
		{
			this.MaskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
		}

		#endregion  // MaskClipMode

		#region SpinButtonDisplayStyle

		/// <summary>
		/// Determines whether a spin button and which buttons are displayed within the edit area.
		/// </summary>
		[LocalizedDescriptionAttribute2("LD_MaskedEditToolBase_P_SpinButtonDisplayStyle")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[Localizable(true)]
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get
			{
				return ExtraSharedProps.SpinButtonDisplayStyle;
			}

			set
			{
				ExtraSharedProps.SpinButtonDisplayStyle = value;
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="SpinButtonDisplayStyle"/> property should be persisted.
		/// </summary>
		/// <returns>True if the SpinButtonDisplayStyle property has been changed from its default value and should be persisted; otherwise, false.</returns>
		/// <seealso cref="SpinButtonDisplayStyle"/>
		/// <seealso cref="ResetSpinButtonDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeSpinButtonDisplayStyle()
		{
			// None is the default and must match SpinButtonDisplayStyleDefault and
			// ResetSpinButtonDisplayStyle.
			return
				this.IsRootTool &&
				this.ExtraSharedProps.SpinButtonDisplayStyle != SpinButtonDisplayStyle.None; 
		}

		/// <summary>
		/// Resets the <see cref="SpinButtonDisplayStyle"/> property to its default value.
		/// </summary>
		/// <seealso cref="SpinButtonDisplayStyle"/>
		/// <seealso cref="ShouldSerializeSpinButtonDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSpinButtonDisplayStyle()
		{
			this.SpinButtonDisplayStyle = Infragistics.Win.SpinButtonDisplayStyle.None; 
		}

		#endregion  // SpinButtonDisplayStyle

		#region PromptChar

		/// <summary>
		/// Returns set a value the determines the character displayed by a prompt character in the MaskInput.
		/// </summary>
		/// <remarks>
		/// <para class="body">When you set this property, the character you set is used to replace the prompt character (the underscore character) used when displaying input literals in the mask. You should only use a character which is not used as a mask character.</para>
		/// </remarks>
		[LocalizedDescriptionAttribute2("LD_MaskedEditToolBase_P_PromptChar")]
		[LocalizedCategoryAttribute2("LC_Behavior")]
		[Localizable(true)]
		public char PromptChar
		{
			get
			{
				return ExtraSharedProps.PromptChar;
			}

			set
			{
				ExtraSharedProps.PromptChar = value;
			}
		}

		
		/// <summary>
		/// Indicates whether the <see cref="PromptChar"/> property should be persisted.
		/// </summary>
		/// <returns>True if the PromptChar property has been changed from its default value and should be persisted; otherwise, false.</returns>
		/// <seealso cref="PromptChar"/>
		/// <seealso cref="ResetPromptChar"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializePromptChar()
		{
			// The underscore is the default and must match PromptCharDefault and ResetPromptChar.
			return 
				this.IsRootTool &&
				this.ExtraSharedProps.PromptChar != '_';
		}

		/// <summary>
		/// Resets the <see cref="PromptChar"/> property to its default value.
		/// </summary>
		/// <seealso cref="PromptChar"/>
		/// <seealso cref="ShouldSerializePromptChar"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPromptChar()
		{
			this.PromptChar = '_';
		}

		#endregion  // PromptChar

		#region Value


		/// <summary>
		/// Returns or sets the value to be displayed by the control.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
				// While in edit mode the live editor value wins over the stored one; the flag
				// stops a nested read from reading the editor again.
				if (!this.inGetValue)
				{
					try
					{
						this.inGetValue = true;

						// The editor is skipped while it is still entering edit mode or holds
						// invalid text; in those cases the last committed shared value is
						// returned.
						if (this.IsInEditMode && !this.Editor.IsEnteringEditMode && this.Editor.IsValid)
							return this.Editor.IsValid ? this.Editor.Value : null;
					}
					finally
					{
						// Cleared in finally so an exception from the editor cannot leave the
						// getter stuck on the stored value.
						this.inGetValue = false;
					}
				}

				return this.ExtraSharedProps.Value;
			}

            set
            {
                // We need to update the editor if it's in edit mode because
                // we may have just set the value from the inplace editor in
                // edit mode (in which case we don't just want to change the 
                // editor).
                if (this.IsInEditMode &&

                    (!this.Editor.IsValid || !object.Equals(value, this.Editor.Value)))
                {
                    // The editor is pushed only when it differs or is invalid, so a value that
                    // came from the editor itself does not get written back and disturb editing.
                    this.Editor.Value = value;
                }

                // Equal values are a no-op, so no change event fires and no elements are redrawn.
                if (!object.Equals(this.ExtraSharedProps.Value, value))
                {
                    this.ExtraSharedProps.SetValue(value, this);

                    if (this.SharedProps != null)
                    {
                        // The value is shared, so every instance of this tool is redrawn, not only
                        // the one that was set.
                        foreach (ToolBase instance in this.SharedProps.ToolInstances)
                        {
                            UIElement element = instance.UIElement;

                            if (element != null)
                            {
                                element.DirtyChildElements();
                            }
                        }
                    }
                }
            }
        }


		/// <summary>
		/// Indicates whether the <see cref="Value"/> property should be persisted.
		/// </summary>
		/// <returns>True if the Value property has been changed from its default value and should be persisted; otherwise, false.</returns>
		/// <seealso cref="Value"/>
		protected bool ShouldSerializeValue()
		{
			// Non-root instances never persist Value, the same rule as the other shared settings.
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeValue();
		}

		/// <summary>
		/// Returns the default value for the <see cref="Value"/> property.
		/// </summary>
        protected virtual object DefaultValue { get { return null; } }
        
        #endregion // Value
		
		#endregion Properties





		#region Private/Internal Properties

        #region SerializedProps

        // Lazily created container for the deserialized tool properties
        private MaskedEditToolBaseExtraSharedProps SerializedProps
        {
            get
            {
                // Created on first use, only while deserializing; Initialize later copies it out
                // and sets it back to null.
                if (this.serializedProps == null)
                    this.serializedProps = new MaskedEditToolBaseExtraSharedProps(this);

                return this.serializedProps;
            }
        }
        #endregion // SerializedProps

        #endregion Private/Internal Properties

        #region CreateEditor

        /// <summary>
        /// Creates the masked editor used by the tool.
        /// </summary>
        protected virtual EditorWithMask CreateEditor()
        {
            return new EditorWithMask();
        }

        /// <summary>
        /// Method called after the editor has been created. Allows you to perform
        /// any additional initialization on the editor.
        /// </summary>
        /// <param name="editor">Editor object</param>
        protected virtual void OnEditorCreated(EditorWithMask editor)
        {
            // The editor is created lazily, so it takes the current spin style here; later changes
            // are pushed by the shared SpinButtonDisplayStyle setter.
            editor.SpinButtonDisplayStyle = this.SpinButtonDisplayStyle;
        }

        #endregion // CreateEditor
         
        #region Base Class Overrides

				
        #region Editor

        /// <summary>
        /// Returns the embeddable editor that is in effect when then tool is being edited.
        /// </summary>
        protected internal override EmbeddableEditorBase Editor
        {
            // One editor lives in the shared props, so all instances of a tool use the same editor
            // object.
            get { return this.ExtraSharedProps.Editor; }
        }

        #endregion // Editor


        #region EditValue
		
		/// <summary>
		/// Returns or sets the value to be edited.
		/// </summary>
		/// <value>The value to be edited.</value>
        protected internal override object EditValue
		{
		    get { return this.Value; }
		    set { this.Value = value; }
		}
		
		#endregion // EditValue


        #region GetObjectData

        /// <summary>
        /// Populates a SerializationInfo with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        protected override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            // Each property is written only when its ShouldSerialize method allows it, so the key
            // names here must match the names read by the deserializing constructor.
            if (this.ShouldSerializeMaskClipMode())
                Utils.SerializeProperty(info, "MaskClipMode", this.MaskClipMode);

            if (this.ShouldSerializeMaskDisplayMode())
                Utils.SerializeProperty(info, "MaskDisplayMode", this.MaskDisplayMode);

            if (this.ShouldSerializeMaskInput())
                Utils.SerializeProperty(info, "MaskInput", this.MaskInput);

            if (this.ShouldSerializePromptChar())
                Utils.SerializeProperty(info, "PromptChar", this.PromptChar);

            if (this.ShouldSerializeSpinButtonDisplayStyle())
                Utils.SerializeProperty(info, "SpinButtonDisplayStyle", this.SpinButtonDisplayStyle);

            if (ShouldSerializeValue())
                Utils.SerializeProperty(info, "Value", Value);
        }
         
        #endregion // GetObjectData

        #region Initialize

        /// <summary>
        /// Initializes a newly deserialized tool
        /// </summary>
        /// <param name="parentCollection">The owning Tools collection</param>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
            // The base must run first so that the shared props exist before the deserialized
            // values are copied into them.
            base.Initialize(parentCollection);

			// Copy the deserialized properties over to the shared props and then clear our reference.
			if (this.serializedProps != null)
			{
				// Fields are written directly, skipping the property setters, so no modify check,
				// validation or change notification happens during load.
				this.ExtraSharedProps.maskClipMode = this.serializedProps.maskClipMode;
				this.ExtraSharedProps.maskDisplayMode = this.serializedProps.maskDisplayMode;
				this.ExtraSharedProps.maskInput = this.serializedProps.maskInput;
				this.ExtraSharedProps.promptChar = this.serializedProps.promptChar;
				this.ExtraSharedProps.spinButtonDisplayStyle = this.serializedProps.spinButtonDisplayStyle;
				this.ExtraSharedProps.toolValue = this.serializedProps.toolValue;

				// Dropping the container means a second Initialize does not copy stale values
				// again.
				this.serializedProps = null;
			}
        }

        
        /// <summary>
        /// Initializes a newly cloned tool with properties from another tool
        /// </summary>
        /// <param name="sourceTool">The source tool to copy properties from</param>
        /// <param name="cloneNewInstance"></param>
        protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
        {
            base.InitializeFrom(sourceTool, cloneNewInstance);

            MaskedEditToolBase textTool = sourceTool as MaskedEditToolBase;

			// Settings are copied only when the new tool is not a fresh clone instance; a fresh
			// clone instance keeps the shared props it already has. The copy writes fields
			// directly and skips validation and notification.
			if (!cloneNewInstance && textTool != null)
			{
				if (!cloneNewInstance)
				{
					this.ExtraSharedProps.maskClipMode = textTool.ExtraSharedProps.maskClipMode;
					this.ExtraSharedProps.maskDisplayMode = textTool.ExtraSharedProps.maskDisplayMode;
					this.ExtraSharedProps.maskInput = textTool.ExtraSharedProps.maskInput;
					this.ExtraSharedProps.promptChar = textTool.ExtraSharedProps.promptChar;
					this.ExtraSharedProps.spinButtonDisplayStyle = textTool.ExtraSharedProps.spinButtonDisplayStyle;
					this.ExtraSharedProps.toolValue = textTool.ExtraSharedProps.toolValue;
				}
			}
		}

        #endregion // Initialize

		#region Reset

		/// <summary>
		/// Reset
		/// </summary>
		public override void Reset() 
		{
			// Only the root tool resets the shared settings, because a reset from any instance
			// would change every copy of the tool.
			if (this.IsRootTool)
			{
				this.ResetMaskClipMode();
				this.ResetMaskDisplayMode();
				this.ResetMaskInput();
				this.ResetPromptChar();
				this.ResetSpinButtonDisplayStyle();
				// Value goes through its setter, so a reset raises ToolValueChanged and redraws
				// instances when the value actually changes.
				this.Value = this.DefaultValue;
			}
			
			base.Reset();

		}
		#endregion  // Reset

		#region ResolveEditorAppearance

		/// <summary>
		/// Resolves an embedded editors appearance based on the context in which the embeddable editor is used. Overridden to return our own Appearance.
		/// </summary>
		/// <param name="appearance">A reference to an AppearanceData that contains the resolved appearance's property values. The resolved appearance is initialized with the current value of the control's Appearance property or with the default appearance if in an inactive state. If a specific property has not been set, because the control's implementation automatically resolves the appearance depending on context, the value for that property is not required to be set.</param>
		/// <param name="requestedProps">A combination of AppearancePropFlags that identify the specific properties being requested to be resolved.</param>
		/// <param name="area">The area within the editor being requested</param>
		/// <param name="hotTracking">A flag used to indicate the the requested appearance is for an object that has the mouse over it (i.e. hot tracking)</param>
		/// <param name="customArea">A string representing the custom area if the area param is set to EmbeddableEditorArea.Custom.</param>
		/// <returns>True if the appearance was resolved successfully.</returns>
		protected internal override bool ResolveEditorAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea) 
		{
			switch (area)
			{
				case EmbeddableEditorArea.Default:
				case EmbeddableEditorArea.Text:
					// Default and Text areas use the tool's own appearance for its active state;
					// other areas are left to the base class.
					this.ResolveAppearance(true, ref appearance, ref requestedProps, IsActiveTool, false);
					return true;

				default:
					return base.ResolveEditorAppearance(ref appearance, ref requestedProps, area, hotTracking, customArea);
			}
		}
		#endregion  // ResolveEditorAppearance

		#region IEditType
		Type IEditType.EditType { get { return this.EditType; } }
		#endregion  // IEditType

		#endregion Base Class Overrides

		#region ExtraSharedProps

		/// <summary>
		/// Returns the total number of extra shared properties
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected override int ExtraSharedPropsCount
		{
			// This class takes one slot after the base's slots; a subclass that adds more must
			// build on this count the same way.
			get  { return base.ExtraSharedPropsCount + 1; }
		}
		
		private MaskedEditToolBaseExtraSharedProps ExtraSharedProps
		{
			get 
			{
				// The slot index is the base count, which is the one slot this class reserved in
				// ExtraSharedPropsCount.
				MaskedEditToolBaseExtraSharedProps props = this.GetExtraSharedProps( base.ExtraSharedPropsCount ) as MaskedEditToolBaseExtraSharedProps;

				if ( props == null )
				{
					// Shared props are owned by the root tool when there is one, so validation,
					// notifications and DefaultValue come from the root, not from whichever
					// instance asked first.
					if (this.SharedProps.RootTool != null)
						props = new MaskedEditToolBaseExtraSharedProps( this.SharedProps.RootTool as MaskedEditToolBase );
					else
						props = new MaskedEditToolBaseExtraSharedProps( this );
						
					this.SetExtraSharedProps( props, base.ExtraSharedPropsCount );
				}

				return props; 
			}
		}
		
		/// <summary>
		/// Holds the settings shared by every instance of one tool; setters check for a real
		/// change, validate, check whether the tool may be modified, store the value, then notify.
		/// </summary>
		private class MaskedEditToolBaseExtraSharedProps : SubObjectBase
		{
			#region Vars

			internal const Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayModeDefault = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth; 
			internal const Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipModeDefault = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			internal const SpinButtonDisplayStyle SpinButtonDisplayStyleDefault = SpinButtonDisplayStyle.None;
			internal const char PromptCharDefault = '_';

			/// <summary>
			/// The tool that owns these properties.
			/// </summary>
			MaskedEditToolBase			owningTool;

			internal Infragistics.Win.UltraWinMaskedEdit.MaskMode maskDisplayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeBoth;
			internal Infragistics.Win.UltraWinMaskedEdit.MaskMode maskClipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
			internal string	maskInput = null;
			internal char promptChar = '_';
			internal SpinButtonDisplayStyle spinButtonDisplayStyle = SpinButtonDisplayStyle.None;

			internal object toolValue;
			private EditorWithMask editor = null;

			#endregion // Vars


			#region CTor

			internal MaskedEditToolBaseExtraSharedProps(MaskedEditToolBase owningTool)
			{
				this.owningTool = owningTool;
				// The starting value comes from the owner's virtual DefaultValue, so a subclass
				// default applies before anything is set.
				this.toolValue = owningTool.DefaultValue;
			}

			#endregion // CTor


			#region Editor

			public EditorWithMask Editor
			{
				get
				{
					if (this.editor == null)
					{
						// Created on first access through the owner's virtual factory, then passed
						// to OnEditorCreated once.
						this.editor = this.owningTool.CreateEditor();

						this.owningTool.OnEditorCreated(this.editor);
					}

					return this.editor;
				}
			}

			#endregion // Editor


			#region MaskInput

			internal string MaskInput 
			{
				get { return this.maskInput; }
				set
				{
					if (this.maskInput != value)
					{
						// The modify check runs only on a real change, so setting the same mask
						// again works even when the tool cannot be modified.
						this.owningTool.VerifyCanBeModified();

						this.maskInput = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.MaskInput);
					}
				}
			}

			#endregion // MaskInput


			#region MaskDisplayMode

			internal Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskDisplayMode 
			{
				get { return this.maskDisplayMode; }
				set
				{
					if (this.maskDisplayMode != value)
					{
						// Undefined enum numbers are rejected before the modify check, so a bad
						// value throws InvalidEnumArgumentException even on a tool that cannot be
						// modified.
						if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), value))
							throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode));

						this.owningTool.VerifyCanBeModified();

						this.maskDisplayMode = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.MaskDisplayMode);
					}
				}
			}

			#endregion // MaskDisplayMode


			#region MaskClipMode
			
			internal Infragistics.Win.UltraWinMaskedEdit.MaskMode MaskClipMode 
			{
				get { return this.maskClipMode; }
				set
				{
					if (this.maskClipMode != value)
					{
						if (!Enum.IsDefined(typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode), value))
							throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(Infragistics.Win.UltraWinMaskedEdit.MaskMode));

						this.owningTool.VerifyCanBeModified();

						this.maskClipMode = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.MaskClipMode);
					}
				}
			}

			#endregion // MaskClipMode

			#region PromptChar

			internal char PromptChar 
			{
				get { return this.promptChar; }
				set
				{
					if (this.promptChar != value)
					{
						this.owningTool.VerifyCanBeModified();

						// A null char is stored as a space before validation, so setting '\0' acts
						// like setting ' '.
						if (value == Char.MinValue)
							value = ' ';

						// The change check is done before the '\0' mapping, so setting '\0' while
						// the prompt is already a space still runs this check and notifies.
						if ( ! EditorWithMask.IsValidPromptChar( value ) )
							throw new ArgumentException( "LE_Exception_1" );

						this.promptChar = value;
						this.owningTool.CallNotifyPropChange(PropertyIds.PromptChar);
					}
				}
			}

			#endregion // PromptChar

			#region SpinButtonDisplayStyle

			internal SpinButtonDisplayStyle SpinButtonDisplayStyle 
			{
				get { return this.spinButtonDisplayStyle; }
				set
				{
					if (this.spinButtonDisplayStyle != value)
					{
						if (!Enum.IsDefined(typeof(SpinButtonDisplayStyle), value))
							throw new System.ComponentModel.InvalidEnumArgumentException("value", (int)value, typeof(SpinButtonDisplayStyle));

						this.owningTool.VerifyCanBeModified();

						this.spinButtonDisplayStyle = value;

						// Updates an editor that already exists; one not yet created picks the
						// style up in OnEditorCreated.
						if (editor != null)
							editor.SpinButtonDisplayStyle = value;

						this.owningTool.CallNotifyPropChange(PropertyIds.SpinButtonDisplayStyle);
					}
				}
			}

			#endregion // SpinButtonDisplayStyle

			#region Value

			internal object Value { get { return this.toolValue; } }

			internal void SetValue( object value, MaskedEditToolBase tool )
			{
				// The value is checked and stored on the owner, but the event is raised for the
				// tool that set it, so handlers see the tool the user changed.
				if ( false == Object.Equals( value, this.toolValue ) )
				{
					this.owningTool.VerifyCanBeModified();

					this.toolValue = value;

					if (this.owningTool.ToolbarsManager != null)
					{
						this.owningTool.ToolbarsManager.FireEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(tool));
					}
				}
			}

			internal bool ShouldSerializeValue()
			{
				// Null and non-serializable values are never persisted; otherwise the value is
				// persisted only when it differs from DefaultValue.
				if (this.toolValue != null && this.toolValue.GetType().IsSerializable)
					return !Object.Equals(this.toolValue, this.owningTool.DefaultValue);

				return false;
			}
			#endregion // Value
		}

		#endregion // ExtraSharedProps
	}
}
