using System;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolEditErrorEventArgs
	/// <summary>
	/// Contains information for the <see cref="UltraToolbarsManager.ToolEditError"/> event.
	/// </summary>
	public class ToolEditErrorEventArgs : ToolEventArgs
	{
		/// <summary>
		/// ForceExit, Exception and CancelingEditMode are read-only; the other flags and ErrorText
		/// are outputs a handler may change.
		/// </summary>
		private	bool		forceExit;
		private	bool		stayInEditMode;
		private	bool		restoreOriginalValue;
		private	string		errorMessage;
		private	Exception	exception;
		private	bool		cancelingEditMode;
		/// <summary>
		/// Defaults to true so the message shows unless a handler turns it off.
		/// </summary>
		private	bool		showErrorMessage					= true;

		/// <summary>
		/// Initializes a new <see cref="ToolEditErrorEventArgs"/> instance.
		/// </summary>
		/// <param name="tool"><see cref="ToolEventArgs.Tool"></see></param>
		/// <param name="forceExit"><see cref="ForceExit"/></param>
		/// <param name="exception"><see cref="Exception"/></param>
		/// <param name="errorMessage"><see cref="ErrorText"/></param>
		/// <param name="cancelingEditMode"><see cref="CancelingEditMode"/></param>
		public ToolEditErrorEventArgs( ToolBase tool, bool forceExit, Exception exception, string errorMessage, bool cancelingEditMode ) : base( tool )
		{
			// Copies the raiser's inputs; the three writable flags start at their defaults until a
			// handler sets them.
			this.forceExit			=	forceExit;
			this.exception			=	exception;
			this.errorMessage		=	errorMessage;
			this.cancelingEditMode	=	cancelingEditMode;
		}

        /// <summary>
        /// If true, edit mode is being canceled.
        /// </summary>
        public bool CancelingEditMode
        {
            get { return this.cancelingEditMode; }
        }

        /// <summary>
		/// Returns the exception that is being passed.
		/// </summary>
		public Exception Exception
		{
			get
			{
				return this.exception;
			}
		}

		/// <summary>
		/// Gets or sets the error text.
		/// </summary>
		public string ErrorText
		{
			get { return this.errorMessage; }
			// A handler may replace the text shown when ShowErrorMessage stays true.
			set { this.errorMessage = value; }
		}

		/// <summary>
		/// Returns a boolean value that determines whether a user can remain in edit mode after an exception.
		/// </summary>
		public bool ForceExit
		{
			get
			{
				// When true, the raiser has said edit mode must end, whatever StayInEditMode is
				// set to.
				return this.forceExit;
			}
		}

		/// <summary>
		/// Gets or sets a value that indicates whether or not to restore the original data value.
		/// </summary>
		public bool RestoreOriginalValue
		{
			get { return this.restoreOriginalValue; }
			set { this.restoreOriginalValue = value; }
		}

        /// <summary>
        /// Gets or sets a value that indicates whether or not the error message is shown. The default value is true.
        /// </summary>
        public bool ShowErrorMessage
        {
            get { return this.showErrorMessage; }
            set { this.showErrorMessage = value; }
        }

        /// <summary>
		/// True to remain in edit mode after an exception.
		/// </summary>
		public bool StayInEditMode
		{
			get { return this.stayInEditMode; }
			set { this.stayInEditMode = value; }
		}
	}
	#endregion ToolEditErrorEventArgs
}
