#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>
	/// Provides an editing UI for Infragistics Application Styling
	/// </summary>
	[System.ComponentModel.Designer("Infragistics.Shared.UltraComponentDesigner, Infragistics2.Win.v12.1.Design, Version=12.1.20121.2082, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.ComponentModel.Design.IDesigner))]
	[System.Drawing.ToolboxBitmap(typeof(AppStylistSupport), "ToolboxBitmaps.CLR2.AppStylistRuntime.png")]
    [System.ComponentModel.LicenseProvider(typeof(UltraLicenseProvider))]
    [UltraLicense("AppStylistRuntime")]
	[System.ComponentModel.ToolboxItemFilter("System.Windows.Forms", System.ComponentModel.ToolboxItemFilterType.Allow)]
	[LocalizedDescription("LD_AppStylistRuntime")]
	public class AppStylistRuntime : UltraComponentBase, IUltraLicensedComponent
	{
		#region Constants
		/// <summary>
		/// The prefix for the name of the style library in the Infragistics_Settings_DataSerializer.xml resource file
		/// </summary>
		public const string DesignerStyleLibraryName = "AppStylistDesignerStyleLibrary";
		#endregion //Constants

        #region Constructor
        /// <summary>
		/// Provides an editing UI for Infragistics Application Styling
		/// </summary>
		public AppStylistRuntime(IContainer container) : this()
		{
			// A null container is allowed; the component then has to be disposed by its creator.
			if (container != null )
			{
				container.Add(this);
			}
		}
		#endregion //Constructor

        private string styleLibraryName = string.Empty;

		#region Constructor
		/// <summary>
		/// Provides an editing UI for Infragistics Application Styling
		/// </summary>
		public AppStylistRuntime()
		{
			// Only a missing file during validation is swallowed; any other exception from
			// LicenseManager.Validate leaves the constructor and no instance is created.
			try
			{
                // This is how the action run from within the designer runs and verifies the user's license...
                this._license = LicenseManager.Validate(typeof(AppStylistRuntime), this) as UltraLicense;
            }
            catch (System.IO.FileNotFoundException)
            {
            }

            // Runs even when licence validation threw FileNotFoundException, so _license may be
            // null from here on; the licence getter and Dispose both allow for that.
            this.InitializeComponent();
		}
		#endregion //Constructor 

		#region About
		/// <summary>
		/// This method displays the Infragistics About information.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[LocalizedCategory("LC_Design")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[ParenthesizePropertyName(true)]
		[Editor(typeof(AboutDialogEditor), typeof(UITypeEditor))]
		[DesignOnly(true)]
		[LocalizedDescription("LD_AppStylistRuntime_P_About")]
		public object About
		{
			get
			{
				return null;
			}
		}
		#endregion //About

		#region IUltraLicensedComponent Members

        Infragistics.Shared.UltraLicense IUltraLicensedComponent.License 
        {
            get 
            {
                return this._license;
            }
        }
        #endregion //IUltraLicensedComponent Members

        #region InitializeComponent
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();            
        }
        #endregion //InitializeComponent

		#region Overrides

		#region Dispose
		/// <summary>
		/// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                // The editor window is owned by this component and is disposed with it, even if
                // the window is still shown.
                if (this._mainForm !=null)
                {
                    this._mainForm.Dispose();
                }

				if( this.components != null )
				{
					this.components.Dispose();
				}

                // _license can be null when validation failed to find its file, so it is checked
                // first.
                if (null != this._license)
                {
                    this._license.Dispose();
                }
			}

			base.Dispose( disposing );
		}
		#endregion // Dispose

		#endregion // Overrides

		#region StyleLibraryName
		/// <summary>
		/// Gets or sets the name of the style library to be edited
		/// </summary>
		[LocalizedDescription("LD_AppStylistRuntime_P_StyleLibraryName")]
        [DefaultValue("")]
        public string StyleLibraryName
        {
			get { return this.styleLibraryName;}
			set
			{
                // A null name is stored as an empty string, so the getter never returns null and
                // matches the DefaultValue of "".
                if (value == null)
                     value = string.Empty;

                if (value != this.styleLibraryName)
                {
                    this.styleLibraryName = value;

                    // Only an existing window is updated; without one, the name waits for
                    // ShowRuntimeApplicationStylingEditor.
                    if (this._mainForm != null)
                        this._mainForm.UpdateStyleLibraryName(value);
                }
			}
		}
		#endregion //StyleLibraryName

        #region Private Instance Variables
        private System.ComponentModel.Container components;

        private Infragistics.Shared.UltraLicense _license;
        private MainForm _mainForm;
        #endregion // Private Instance Variables

        #region MainForm
        /// <summary>
        /// Creates the editor window lazily on first access and places it at the top-right screen
        /// edge once; later accesses reuse the same window, so its position is not reset.
        /// </summary>
        private MainForm MainForm
        {
            get
            {
                if (this._mainForm == null)
                {
                    this._mainForm = new MainForm();
                    Utilities.PositionFormAtTopRightScreenEdge(this._mainForm);
                }

                return this._mainForm;
            }
        }
        #endregion // MainForm

        #region CurrentFileName
        /// <summary>
        /// Returns the file name of the settings file currently being edited.
        /// </summary>
        [Browsable(false)]
        public string CurrentFileName
        {
            get
            {
                // Null means the editor has never been opened, which is different from an open
                // editor with no file.
                return (this._mainForm == null) ? null : this._mainForm.CurrentFileName;
            }
        }
        #endregion //CurrentFileName

        #region LoadFromStyleManager
            
        /// <summary>
        /// Explicitly replaces the current style library with the values in the UltraWinManager on the form.
        /// </summary>
        public void LoadFromStyleManager()
        {
            // Uses the field check first so that this call never creates the editor window; before
            // the editor has been shown, reloading does nothing.
            if (this._mainForm != null)
                this.MainForm.LoadFromStyleManager();
        }
        #endregion //LoadFromStyleManager

        #region ShowRuntimeApplicationStylingEditor
        /// <summary>
		/// Displays an instance of the Application Styling stand-alone editor.
		/// </summary>
		/// <param name="owningForm">Optional parameter that specifies the owner of the Application Styling editor form.</param>
		/// <param name="mainWindowCaption"></param>
		public void ShowRuntimeApplicationStylingEditor(System.Windows.Forms.Form owningForm, string mainWindowCaption)
		{
            if (owningForm != null)
                this.MainForm.Owner = owningForm;

            if ( !string.IsNullOrEmpty( mainWindowCaption ) )
                this.MainForm.SetFormInfo( mainWindowCaption );

            // Pushes the stored name every time, because a name set before the window existed was
            // only stored in the field.
            this.MainForm.UpdateStyleLibraryName(styleLibraryName);

            // Reloads from the running application only when the window is hidden, so a second
            // call while it is open keeps unsaved edits instead of overwriting them.
            if (this.MainForm.Visible == false)
                this.MainForm.LoadFromStyleManager();

            this.MainForm.Show();
        }
        #endregion //ShowRuntimeApplicationStylingEditor
	}
}
