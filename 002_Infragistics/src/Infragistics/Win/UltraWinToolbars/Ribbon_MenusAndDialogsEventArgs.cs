namespace Infragistics.Win.UltraWinToolbars
{
	using System;

	#region Ribbon Menu and Dialog Box Events

	#region BeforeApplicationMenu2010DisplayedEventArgs

	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.BeforeApplicationMenu2010Displayed"/> event.
	/// </summary>
	/// <remarks>
	/// <p class="body"><b>Note:</b> 
	/// Cancelling this event will cause the tab control on the Ribbon to revert to its original state 
	/// before the Application Menu was activated.
	/// </p>
	/// </remarks>
	/// <seealso cref="UltraToolbarsManager.BeforeApplicationMenu2010Displayed"/>
	/// <seealso cref="UltraToolbarsManager.BeforeApplicationMenu2010Closed"/>
	public class BeforeApplicationMenu2010DisplayedEventArgs : System.ComponentModel.CancelEventArgs
	{
		/// <summary>
		/// Writable so a handler can pick a different popup to show in the Application Menu.
		/// </summary>
		private PopupToolBase activeContentTool;

		/// <summary>
		/// Initializes a new <see cref="BeforeApplicationMenu2010DisplayedEventArgs"/> instance.
		/// </summary>
		/// <param name="activeContentTool"></param>
		public BeforeApplicationMenu2010DisplayedEventArgs(PopupToolBase activeContentTool)
		{
			// Initial content tool from the raiser; the value left after handlers run is the one
			// displayed.
			this.activeContentTool = activeContentTool;
		}

		/// <summary>
		/// Gets/sets the <see cref="PopupToolBase"/> whose popup will be displayed in the Office 2010 ribbon Application Menu
		/// </summary>
		public PopupToolBase ActiveContentTool
		{
			get { return this.activeContentTool; }
			set { this.activeContentTool = value; }
		}
	}
	#endregion BeforeApplicationMenu2010DisplayedEventArgs

    #region BeforeApplicationMenu2010ClosedEventArgs

       /// <summary>
       /// Contains information for the <see cref="UltraToolbarsManager.BeforeApplicationMenu2010Closed"/> event.
       /// </summary>
       /// <remarks>
       /// <p class="body"><b>Note:</b> 
       /// Cancelling this event will cause the Ribbon to remain open.
       /// </p>
       /// </remarks>
       /// <seealso cref="UltraToolbarsManager.BeforeApplicationMenu2010Displayed"/>
       /// <seealso cref="UltraToolbarsManager.BeforeApplicationMenu2010Closed"/>
       public class BeforeApplicationMenu2010ClosedEventArgs : System.ComponentModel.CancelEventArgs
       {
           /// <summary>
           /// Initializes a new <see cref="BeforeApplicationMenu2010ClosedEventArgs"/> instance.
           /// </summary>
           public BeforeApplicationMenu2010ClosedEventArgs()
           {
           }
       }
    #endregion BeforeApplicationMenu2010ClosedEventArgs

    #region BeforeRibbonCustomizationDialogDisplayedEventArgs

       /// <summary>
       /// Contains information for the 
       /// <see cref="UltraToolbarsManager.BeforeRibbonCustomizationDialogDisplayed"/> event.
       /// </summary>
       /// <seealso cref="UltraToolbarsManager.BeforeRibbonCustomizationDialogDisplayed"/>
       /// <seealso cref="UltraToolbarsManager.AfterRibbonCustomizationDialogClosed"/>
       public class BeforeRibbonCustomizationDialogDisplayedEventArgs : System.ComponentModel.CancelEventArgs
       {
           /// <summary>
           /// Tells the handler which customization dialog is about to open; cancelling stops it
           /// from showing.
           /// </summary>
           private RibbonCustomizationType ribbonCustomizationType;

           /// <summary>
           /// Initializes a new <see cref="BeforeRibbonCustomizationDialogDisplayedEventArgs"/> instance.
           /// </summary>
           /// <param name="ribbonCustomizationType"></param>
           public BeforeRibbonCustomizationDialogDisplayedEventArgs(RibbonCustomizationType ribbonCustomizationType)
           {
               // Fixed at construction; handlers cannot change which dialog is chosen.
               this.ribbonCustomizationType = ribbonCustomizationType;
           }

           /// <summary>
           /// Returns a value that indicates the dialog that will be displayed.
           /// </summary>
           /// <seealso cref="RibbonCustomizationType"/>
           public RibbonCustomizationType RibbonCustomizationType
           {
               get { return this.ribbonCustomizationType; }
           }
       }
    #endregion BeforeRibbonCustomizationDialogDisplayedEventArgs
    
    #region AfterRibbonCustomizationDialogClosedEventArgs

    /// <summary>
    /// Contains information for the 
    /// <see cref="UltraToolbarsManager.AfterRibbonCustomizationDialogClosed"/> event.
    /// </summary>
    /// <seealso cref="UltraToolbarsManager.AfterRibbonCustomizationDialogClosed"/>
    /// <seealso cref="UltraToolbarsManager.BeforeRibbonCustomizationDialogDisplayed"/>
    public class AfterRibbonCustomizationDialogClosedEventArgs : System.EventArgs
    {
        /// <summary>
        /// Carries the result of the dialog that has already closed, so there is nothing to cancel.
        /// </summary>
        private System.Windows.Forms.DialogResult dialogResult;

        /// <summary>
        /// Initializes a new <see cref="AfterRibbonCustomizationDialogClosedEventArgs"/> instance.
        /// </summary>
        /// <param name="dialogResult"></param>
        public AfterRibbonCustomizationDialogClosedEventArgs(System.Windows.Forms.DialogResult dialogResult)
        {
            // Stored as given for handlers to read.
            this.dialogResult = dialogResult;
        }

        /// <summary>
        /// Returns the <see cref="System.Windows.Forms.DialogResult"/> indicating the "return" value of the dialog that was previously closed.
        /// </summary>
        public System.Windows.Forms.DialogResult DialogResult
        {
            get { return this.dialogResult; }
        }
    }
    #endregion AfterRibbonCustomizationDialogClosedEventArgs

	#endregion Ribbon Menu and Dialog Box Events
}
