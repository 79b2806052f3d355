namespace Infragistics.Win.UltraWinListView
{
	using System;
	using System.Windows.Forms;
	using System.ComponentModel;
	using Infragistics.Shared;

	#region ColumnEventArgs Class

	/// <summary>
	/// A base class for ColumnEventArgs.  
	/// </summary>
	public abstract class ColumnEventArgs : System.EventArgs
	{
        private UltraListViewColumnBase column;

        public ColumnEventArgs(UltraListViewColumnBase column)
        {
            this.column = column;
        }

        /// <summary>
        /// Gets the column in the <see cref="UltraListView"/> on which this event occurred.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is read-only.</p>
        /// </remarks>
        public UltraListViewColumnBase Column
        {
            get { return this.column; }
        }
    }

	#endregion // ColumnEventArgs Class

	#region CancelableColumnEventArgs Class

    public abstract class CancelableColumnEventArgs : System.ComponentModel.CancelEventArgs
    {
        private UltraListViewColumnBase column;

        public CancelableColumnEventArgs(UltraListViewColumnBase column)
        {
            this.column = column;
        }

        /// <summary>
        /// Gets the column in the <see cref="UltraListView"/> on which this event occurred.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property is read-only.</p>
        /// </remarks>
        public UltraListViewColumnBase Column
        {
            get { return this.column; }
        }
	}

	#endregion // CancelableColumnEventArgs Class		

	#region ColumnMovingEventArgs Class

	/// <summary>
	/// Provides data for the ColumnMoving event.  
	/// </summary>
	/// <seealso cref="UltraListView.ColumnMoving"/>
    public class ColumnMovingEventArgs : CancelableColumnEventArgs
    {
        public ColumnMovingEventArgs(UltraListViewColumnBase column)
            : base(column)
        {
        }
	}

	#endregion // ColumnMovingEventArgs Class

	#region ColumnMovedEventArgs Class

	/// <summary>
	/// Provides data for the ColumnMoved event. 
	/// </summary>
	/// <seealso cref="UltraListView.ColumnMoved"/>
    public class ColumnMovedEventArgs : CancelableColumnEventArgs
    {
        public ColumnMovedEventArgs(UltraListViewColumnBase column)
            : base(column)
        {
        }
    }

	#endregion // ColumnMovedEventArgs Class

	#region ColumnResizingEventArgs Class

	/// <summary>
	/// Provides data for the ColumnResizing event.  
	/// </summary>
	/// <seealso cref="UltraListView.ColumnResizing"/>
    public class ColumnResizingEventArgs : CancelableColumnEventArgs
    {
        private ColumnResizingUIAction uiAction;

        /// <summary>
        /// UIAction defaults to None when the resize does not come from a UI action.
        /// </summary>
        public ColumnResizingEventArgs(UltraListViewColumnBase column)
            : this(column, ColumnResizingUIAction.None)
        {
        }

        public ColumnResizingEventArgs(UltraListViewColumnBase column, ColumnResizingUIAction uiAction)
            : base(column)
        {
            this.uiAction = uiAction;
        }

        public ColumnResizingUIAction UIAction
        {
            get { return this.uiAction; }
        }
    }

	#endregion // ColumnResizingEventArgs Class

	#region ColumnResizedEventArgs Class

	/// <summary>
	/// Provides data for the ColumnResized event.  
	/// </summary>
	/// <seealso cref="UltraListView.ColumnResized"/>
	public class ColumnResizedEventArgs : CancelableColumnEventArgs
	{
        private ColumnResizingUIAction uiAction;

		/// <summary>
		/// UIAction stays at the enum's default value with this overload.
		/// </summary>
		public ColumnResizedEventArgs( UltraListViewColumnBase column ) : base( column ) 
		{
		}

		public ColumnResizedEventArgs( UltraListViewColumnBase column, ColumnResizingUIAction uiAction ) : base( column ) 
		{
			this.uiAction = uiAction;
		}

		[Browsable( false )]
		[EditorBrowsable( EditorBrowsableState.Never )]
		public ColumnResizingUIAction UIAction
		{
			get { return this.uiAction; }
		}
	}

	#endregion // ColumnResizedEventArgs Class

	#region EditErrorEventArgs Class

	/// <summary>
	/// Provides data for the EditError event.  
	/// </summary>
	/// <seealso cref="UltraListView.EditError"/>
    public class EditErrorEventArgs : CancelableItemEventArgs
    {
        /// <summary>
        /// Defaults to false; when set, the item's stored value is written back into the editor.
        /// </summary>
        private bool restoreOriginalValue;
        private string errorText;
        private EmbeddableEditorBase editor;

        /// <summary>
        /// Both default to true: unless the handler changes them, a failed edit shows a message box
        /// and keeps the editor open.
        /// </summary>
        private bool stayInEditMode = true;
        private bool displayMessageBox = true;

        public EditErrorEventArgs(UltraListViewItem item, string errorText, EmbeddableEditorBase editor)
            : base(item)
        {
            this.errorText = errorText;
            this.editor = editor;
        }

        public bool RestoreOriginalValue
        {
            get { return this.restoreOriginalValue; }
            set { this.restoreOriginalValue = value; }
        }

        public bool StayInEditMode
        {
            get { return this.stayInEditMode; }
            set { this.stayInEditMode = value; }
        }


        /// <summary>
        /// Returns or sets the text that is to be displayed.
        /// </summary>
        public string ErrorText
        {
            get
            {
                if (this.errorText == null)
                {
                    return string.Empty;
                }
                return this.errorText;
            }
            set { this.errorText = value; }
        }

        /// <summary>
        /// Returns or sets a value a value that determines whether or not the <see cref="UltraListView"/> automatically displays a message box using the <see cref="ErrorText"/>. The default is <b>True</b>.
        /// </summary>
        /// <remarks>
        /// <p class="body">When <b>True</b> the <see cref="UltraListView"/> will display a <b>UltraMessageBox</b> using the <see cref="ErrorText"/> when the EditError event completes. When <b>False</b> the <see cref="UltraListView"/> will not display the <b>UltraMessageBox</b>.</p>
        /// </remarks>
        public bool DisplayMessageBox
        {
            get { return this.displayMessageBox; }
            set { this.displayMessageBox = value; }
        }

        internal bool DisplayMessageBoxResolved
        {
            get
            {
                // An empty or null ErrorText suppresses the message box even when
                // DisplayMessageBox is true.
                return this.displayMessageBox && this.ErrorText.Length > 0;
            }
        }

        public EmbeddableEditorBase Editor
        {
            get { return this.editor; }
        }
	}

	#endregion // EditErrorEventArgs Class		

	#region ColumnSortingEventArgs Class

	/// <summary>
	/// Provides data for the ColumnSorting event. 
	/// </summary>
	/// <seealso cref="UltraListView.ColumnSorting"/>
    public class ColumnSortingEventArgs : CancelableColumnEventArgs
    {
        private Sorting newValue;

        public ColumnSortingEventArgs(UltraListViewColumnBase column, Sorting newValue)
            : base(column)
        {
            this.newValue = newValue;
        }

        /// <summary>
        /// The handler may change NewValue; the caller can apply the changed sort order instead of
        /// the proposed one.
        /// </summary>
        public Sorting NewValue
        {
            get { return this.newValue; }
            set { this.newValue = value; }
        }
    }

	#endregion // ColumnSortingEventArgs Class

	#region ColumnSortedEventArgs Class

	/// <summary>
	/// Provides data for the ColumnSorted event. 
	/// </summary>
	/// <seealso cref="UltraListView.ColumnSorted"/>
    public class ColumnSortedEventArgs : ColumnEventArgs
    {
        public ColumnSortedEventArgs(UltraListViewColumnBase column)
            : base(column)
        {
        }
    }

	#endregion // ColumnSortedEventArgs Class
}
