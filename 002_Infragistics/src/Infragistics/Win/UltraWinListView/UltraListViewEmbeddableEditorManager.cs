/*
 * Manages in-place editing of list view items. It keeps editors that are created on first use,
 * picks one for each column's data type, and turns an editor's enter and exit events into the list
 * view's cancelable item events. OnBeforeEnterEditMode stores the active item in editModeItem and
 * sets the phase. OnBeforeExitEditMode converts the edited value and either writes it back or
 * raises EditError, then clears that state, and OnAfterExitEditMode unhooks the editor. A
 * single-click edit waits on a timer for the system double-click time, and a double-click cancels
 * it. OnDispose detaches from the control and disposes the timer and each editor that was created.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

using Microsoft.Win32;

using Infragistics.Win;
using Infragistics.Win.UltraMessageBox;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinDataSource;

using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	#region UltraListViewEmbeddableEditorManager Class

	/// <summary>
	/// Manages the embeddable editors used to edit list view items.
	/// </summary>
	internal class UltraListViewEmbeddableEditorManager
	{
		#region Member Variables

        /// <summary>
        /// The owning control. The constructor subscribes to its DoubleClick event and OnDispose
        /// unsubscribes, so OnDispose has to run to release that handler.
        /// </summary>
        private UltraListView listView;

		// Miscellaneous...
		//
		private UltraListViewItem		editModeItem;
		/// <summary>
		/// Goes from NotInEditMode to EnteringEditMode to InEditMode in OnBeforeEnterEditMode. It
		/// returns to NotInEditMode when entering is cancelled or an exit is allowed to finish, and
		/// a cancelled exit leaves it at InEditMode.
		/// </summary>
		private EditModePhase			editModePhase;
		/// <summary>
		/// Written through EnterEditModeByMousePending; the timer tick reads it and clears it
		/// before calling BeginEdit.
		/// </summary>
		private bool					enterEditModeByMousePending;

		// Editors...
		//
		private EditorWithText			editorWithText;
		/// <summary>
		/// Each editor field is created on first use by its property and disposed in OnDispose, and
		/// GetEditor hands the same instance to every column that maps to that editor.
		/// </summary>
		private EditorWithCombo			editorWithCombo;
		private DateTimeEditor			dateTimeEditor;
		private CheckEditor				checkEditor;
		private ColorPickerEditor		colorPickerEditor;
		private EmbeddableImageRenderer imageRenderer;
        /// <summary>
        /// Non-null only while a deferred mouse edit is waiting; DestroyEditModeTimer unhooks it,
        /// disposes it and nulls the field.
        /// </summary>
        private System.Windows.Forms.Timer editModeTimer;

		/// <summary>
		/// Reset to false on each mouse down and on a double-click; in this class, only the
		/// property setter can set it to true.
		/// </summary>
		private bool					canEnterEditModeOnNextMouseUp;

		#endregion // Member Variables			
        
		#region Constructor

        /// <summary>
        /// The DoubleClick handler lets a double-click cancel a pending single-click edit, and it
        /// keeps this manager referenced from the control until OnDispose removes it.
        /// </summary>
        internal UltraListViewEmbeddableEditorManager(UltraListView listView)
		{
            this.listView = listView;
            this.listView.DoubleClick += new EventHandler(this.OnListViewDoubleClick);
        }

        #endregion // Constructor

        #region Internal Properties


        internal UltraListView Control
        {
            get { return this.listView; }
        }


        internal UltraListViewItem EditModeItem
        {
            get { return this.editModeItem; }
        }

        /// <summary>
        /// Depends on editModeItem, not editModePhase: the item is stored only after
        /// ItemEnteringEditMode has fired without being cancelled, and it is cleared when an exit
        /// is allowed to finish.
        /// </summary>
        internal bool IsInEditMode
        {
            get { return null != this.editModeItem; }
        }

        internal EditModePhase EditModePhase
        {
            get { return this.editModePhase; }
        }

        internal bool CanEnterEditModeOnNextMouseUp
        {
            get { return canEnterEditModeOnNextMouseUp; }
            set { canEnterEditModeOnNextMouseUp = value; }
        }

        // When dbl-clicking a cell, the first mouse down gets eaten up but the first mouse
        // up does not get eaten until within the system double click time you don't press
        // the button once more. At which point the edit mode get started and then there's
        // no second mouse up message to end the edit mode because it was processed during
        // the edit mode. To workaround that, set up a timer for the system double click 
        // time and only start edit mode then.
        //
        internal bool EnterEditModeByMousePending
        {
            get { return this.enterEditModeByMousePending; }

            set
            {
                this.enterEditModeByMousePending = value;

                // Each true assignment restarts the countdown by destroying any existing timer and
                // creating a new one, so setting true twice delays BeginEdit until a full interval
                // after the second set.
                if ( this.enterEditModeByMousePending )
                {
                    this.DestroyEditModeTimer( );

					this.editModeTimer		  = Utilities.CreateTimer( );

                    // If the system double-click time is 500 ms, the tick and BeginEdit come no
                    // earlier than 500 ms after the click, which is long enough for a second click
                    // to arrive as a double-click first.
                    this.editModeTimer.Interval = SystemInformation.DoubleClickTime;
                    this.editModeTimer.Tick += new EventHandler( this.OnEditModeTimerTick );
                    this.editModeTimer.Enabled = true;
                }
                else
                    this.DestroyEditModeTimer( );
            }
        }

		#region EditorWithText

		private EditorWithText EditorWithText
		{
			get
			{
				if ( null == this.editorWithText )
					this.editorWithText = new EditorWithText( );

				return this.editorWithText;
			}
		}

		#endregion //EditorWithText

		#region EditorWithCombo

		private EditorWithCombo EditorWithCombo
		{
			get
			{
				if ( null == this.editorWithCombo )
					this.editorWithCombo = new EditorWithCombo( );

				return this.editorWithCombo;
			}
		}

		#endregion //EditorWithCombo

		#region DateTimeEditor

		private DateTimeEditor DateTimeEditor
		{
			get
			{
				if ( null == this.dateTimeEditor )
					this.dateTimeEditor = new DateTimeEditor( );

				return this.dateTimeEditor;
			}
		}

		#endregion // DateTimeEditor

		#region CheckEditor

		private CheckEditor CheckEditor
		{
			get
			{
				if ( null == this.checkEditor )
					this.checkEditor = new CheckEditor( );

				return this.checkEditor;
			}
		}

		#endregion // CheckEditor

		#region ColorPickerEditor

		private ColorPickerEditor ColorPickerEditor
		{
			get
			{
				if ( null == this.colorPickerEditor )
					this.colorPickerEditor = new ColorPickerEditor( );

				return this.colorPickerEditor;
			}
		}

		#endregion // ColorPickerEditor

		#region ImageRenderer

		private EmbeddableImageRenderer ImageRenderer
		{
			get
			{
				if ( null == this.imageRenderer )
					this.imageRenderer = new EmbeddableImageRenderer( );

				return this.imageRenderer;
			}
		} 

		#endregion // ImageRenderer

        #endregion Internal Properties	
	
        #region Internal Methods

		/// <summary>
		/// Adds or removes the same eight handlers. Removing with a new delegate works because
		/// delegates for the same method and target compare equal. The manager unhooks on its own
		/// in OnAfterExitEditMode and when entering is cancelled, so an editor should be hooked
		/// once before each edit, since hooking twice registers each handler twice.
		/// </summary>
		internal void HookEditorEvents( EmbeddableEditorBase editor, bool hook )
		{
			if ( null == editor )
				return;

			if ( hook )
			{
				editor.BeforeEnterEditMode	+= new CancelEventHandler( this.OnBeforeEnterEditMode );
				editor.AfterEnterEditMode		+= new EventHandler( this.OnAfterEnterEditMode );

				editor.BeforeExitEditMode += new BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );
                editor.AfterExitEditMode  += new EventHandler(this.OnAfterExitEditMode);

                editor.KeyDown        += new KeyEventHandler(this.OnKeyDown);
				editor.KeyPress  += new KeyPressEventHandler( this.OnKeyPress );
                editor.KeyUp          += new KeyEventHandler(this.OnKeyUp);

                editor.ValueChanged   += new EventHandler(this.OnValueChanged);
			}
			else
			{
				editor.BeforeEnterEditMode -= new CancelEventHandler( this.OnBeforeEnterEditMode );
				editor.AfterEnterEditMode -= new EventHandler( this.OnAfterEnterEditMode );

				editor.BeforeExitEditMode -= new BeforeExitEditModeEventHandler( this.OnBeforeExitEditMode );
				editor.AfterExitEditMode  -= new EventHandler( this.OnAfterExitEditMode );

                editor.KeyDown        -= new KeyEventHandler(this.OnKeyDown);
				editor.KeyPress -= new KeyPressEventHandler( this.OnKeyPress );
                editor.KeyUp      -= new KeyEventHandler(this.OnKeyUp);

				editor.ValueChanged -= new EventHandler( this.OnValueChanged );
			}
		}

        /// <summary>
        /// A mouse down anywhere other than the edited item ends the edit through EndEdit(false),
        /// including on empty space where ItemFromPoint returns null; a click on the edited item
        /// itself leaves editing alone.
        /// </summary>
        internal void OnListViewMouseDown(MouseEventArgs e)
        {
            this.canEnterEditModeOnNextMouseUp = false;

            UltraListViewItem item = listView.ItemFromPoint(new Point(e.X, e.Y));

            if ( null == item || item != this.EditModeItem )
            {
                if (null != this.EditModeItem)
                    this.EditModeItem.EndEdit(false);
            }
        }

        private void OnListViewDoubleClick(object sender, EventArgs e)
        {
            // If there is DBL-CLICK, cancel out any pending enter edit mode by mouse click
            //
            this.EnterEditModeByMousePending = false;

            this.CanEnterEditModeOnNextMouseUp = false;
        }

        /// <summary>
        /// Keystrokes raised by the editor go unchanged to the control's InternalOnKeyDown;
        /// OnKeyPress and OnKeyUp do the same for their own events.
        /// </summary>
        internal void OnKeyDown( object sender, KeyEventArgs e )
		{
			UltraListView ultraListView = this.Control;
            
            ultraListView.InternalOnKeyDown(e);
		}
        
        internal void OnKeyPress( object sender, KeyPressEventArgs e )
		{
			UltraListView ultraListView = this.Control;
            ultraListView.InternalOnKeyPress(e);
		}

        internal void OnKeyUp( object sender, KeyEventArgs e )
		{
			UltraListView ultraListView = this.Control;
            
            ultraListView.InternalOnKeyUp(e);
		}

		private void OnValueChanged( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView ultraListView = this.Control;

			if ( null != editor )
			{
			}
		}

		/// <summary>
		/// Turns the editor's BeforeEnterEditMode into a cancelable ItemEnteringEditMode for the
		/// active item and copies the handler's Cancel back into the editor's arguments.
		/// </summary>
		internal void OnBeforeEnterEditMode( object sender, CancelEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView ultraListView = this.Control;

			if ( null != editor && null != ultraListView )
			{
				bool setEditMode = false;
				UltraListViewItem item = null;

				try
				{
					// Set before the event fires, so the EditModePhase property reports
					// EnteringEditMode while ItemEnteringEditMode handlers run.
					this.editModePhase = EditModePhase.EnteringEditMode;

					item = ultraListView.ActiveItem;
				
					// Fire the event to allow the app to cancel.
					//
					ItemEnteringEditModeEventArgs itemEnteringEditModeArgs = new ItemEnteringEditModeEventArgs( item );
					ultraListView.EventManager.FireEvent( UltraListViewEventIds.ItemEnteringEditMode, itemEnteringEditModeArgs );
					e.Cancel = itemEnteringEditModeArgs.Cancel;

					setEditMode = ! e.Cancel;
				}
				finally
				{
					// In a finally block, so if a handler throws, setEditMode is still false and
					// the editor is unhooked and the state reset before the exception propagates.
					if ( setEditMode )
					{
						this.editModeItem  = item;

						this.editModePhase = EditModePhase.InEditMode;
					}
					else
					{
						// Remove the sink from the editor
						//
						this.HookEditorEvents( editor, false );

						this.editModeItem  = null;
						this.editModePhase = EditModePhase.NotInEditMode;
					}
				}
			}
		}

		/// <summary>
		/// Uses ActiveItem, which matches editModeItem as long as the active item has not changed
		/// since OnBeforeEnterEditMode stored it.
		/// </summary>
		internal void OnAfterEnterEditMode( object sender, EventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView ultraListView = this.Control;

			if ( null != editor && null != ultraListView )
			{
				UltraListViewItem item  = ultraListView.ActiveItem;
				
				// Fire the event.
				//
				ItemEnteredEditModeEventArgs enteredEditModeArgs = new ItemEnteredEditModeEventArgs( item );
                ultraListView.EventManager.FireEvent(UltraListViewEventIds.ItemEnteredEditMode, enteredEditModeArgs);

                // The control is told about the InEditMode state change only after the
                // ItemEnteredEditMode handlers have run.
                ultraListView.OnItemStateChange(item, ItemStates.InEditMode);
			}
		}

		internal void OnBeforeExitEditMode( object sender, BeforeExitEditModeEventArgs e )
		{
			EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
			UltraListView ultraListView = this.Control;

			if ( null != editor && null != ultraListView )
			{
				bool cancelExit = false;
				
				UltraListViewItem item = ultraListView.ActiveItem;

				// Fire the event to allow the app to cancel.
				//
				ItemExitingEditModeEventArgs itemExitingEditModeArgs = new ItemExitingEditModeEventArgs( item );

				try
				{
					// Starts from the editor's ApplyChanges so a handler can see, and override,
					// whether the edit will be committed.
					itemExitingEditModeArgs.ApplyChanges = e.ApplyChanges;
					ultraListView.EventManager.FireEvent( UltraListViewEventIds.ItemExitingEditMode, itemExitingEditModeArgs );
					e.Cancel = itemExitingEditModeArgs.Cancel;

					if ( e.Cancel )
					{
						cancelExit = true;
						
						// Reselect the text.
						//
						if ( editor.CanFocus )
							editor.Focus( );

						if ( editor.SupportsSelectableText )
						{
							// For edit text "abc" this selects from 0 with length 3, the whole
							// text, so the user can retype right away after the cancelled exit.
							editor.SelectionStart  = 0;
							editor.SelectionLength = editor.CurrentEditText.Length;
						}
					}
				}
				finally
				{
					if ( cancelExit )
					{
						// With the exit cancelled, editModeItem and editModePhase are left as they
						// are and only the child elements are dirtied.
						ultraListView.UIElement.DirtyChildElements( true );
					}
					else
					{
                        bool exitEditMode = true;

                        if ( itemExitingEditModeArgs.ApplyChanges )
						{
							UltraListViewColumnBase column = ultraListView.MainColumn;

                            // An editor whose IsValid is false passes null for conversion instead
                            // of its current Value.
                            object coercedValue = editor.IsValid ? editor.Value : null;
                            
                            // Per the description of the ValueToDataValue method, the data value is null
                            // if the cell value cannot be converted to a data value.
                            //
                            object dataValue = editor.ValueToDataValue(coercedValue, (EmbeddableEditorOwnerBase)ultraListView.ItemSettings.EditorOwner, this.editModeItem);

                            // Any null result takes the error path, so this branch never stores
                            // null into the item's Value.
                            if(dataValue == null)
							{
                                // We should open the UE dialog if an error occurred converting the value to a data value.
                                //
                                UltraListViewItem errorItem = this.editModeItem;
                                // The message is a resource string formatted with the editor's
                                // current text; handlers may replace it or clear it, and may
                                // change the three behavior flags before they are read below.
                                EditErrorEventArgs eeArgs = new EditErrorEventArgs(errorItem, ResourceStrings.GetString("EditErrorEventMessageBoxText", editor.CurrentEditText), editor);

                                ultraListView.EventManager.FireEvent(UltraListViewEventIds.EditError, eeArgs);
                                
                                // The box appears only when DisplayMessageBox is still true and
                                // ErrorText is non-empty, so a handler can suppress it by clearing
                                // either one.
                                if (eeArgs.DisplayMessageBoxResolved)
		                            UltraMessageBoxManager.Show(eeArgs.ErrorText, ResourceStrings.GetString("EditErrorEventMessageBoxTitle"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                                // Restores the editor to the item's stored value before the
                                // stay-in-edit-mode check, so it applies whether or not editing
                                // goes on.
                                if (eeArgs.RestoreOriginalValue)
                                    editor.Value = this.editModeItem.Value;
                    
                                // StayInEditMode defaults to true, so unless a handler clears it
                                // the exit is cancelled and the text reselected; if it is cleared,
                                // the edit ends without writing any value.
                                if (eeArgs.StayInEditMode)
                                {
                                    if (editor.SupportsSelectableText)
                                    {
                                        editor.SelectionStart = 0;
                                        editor.SelectionLength = editor.CurrentEditText.Length;
                                    }

		                            exitEditMode = false;

		                            // Cancel on the editor's arguments keeps the editor open, and
		                            // exitEditMode false keeps editModeItem and editModePhase
		                            // unchanged to match.
		                            e.Cancel = true;
		                            
		                            if (editor.CanFocus)
		                                editor.Focus();

                                    // Just telling the element to dirty the entire control will
                                    // force the appropriate elements to be regenerated anyways.
                                    //
                                    ultraListView.UIElement.DirtyChildElements(false);
                                    // Dirty, verify, then refresh, in that order, so the element
                                    // tree is rebuilt before the control repaints with the editor
                                    // still active.
                                    ultraListView.UIElement.VerifyChildElements();

                                    ultraListView.Refresh();
                                }
							}
							else
							{
								// The converted value goes to editModeItem, the item stored when
								// editing began, not to the current ActiveItem.
								this.editModeItem.Value = dataValue;
							}
						}

						// Reached when changes are not applied, when a value was written, and when
						// a handler let the edit end after an error.
						if ( exitEditMode )
						{
							this.editModeItem  = null;
							this.editModePhase = EditModePhase.NotInEditMode;
						}
					}
				}
			}
        }

        
        /// <summary>
        /// Unhooks first so no more editor events reach this manager, then marks the item's cached
        /// text sizes as stale so its layout is measured again with the new text.
        /// </summary>
        internal void OnAfterExitEditMode(object sender, EventArgs e)
        {
            EmbeddableEditorBase editor = sender as EmbeddableEditorBase;
            UltraListView ultraListView = this.Control;

            if (null != editor && null != ultraListView)
            {
                // Remove the sink from the editor
                //
                this.HookEditorEvents(editor, false);

                // The active item is dereferenced right below, so the control must still have one
                // when the editor exits.
                UltraListViewItem item = ultraListView.ActiveItem;

                // Dirty the metrics on the item so the new sizes are recalculated after
                // exiting the edit mode.
                //
                item.versionNumbers.DirtyVersionNumber(ref item.versionNumbers.TextSizeVersion);
                item.versionNumbers.DirtyVersionNumber(ref item.versionNumbers.TextSizeListVersion);

                // Fire the event.
                //
                ItemExitedEditModeEventArgs exitedEditModeArgs = new ItemExitedEditModeEventArgs(item);
                ultraListView.EventManager.FireEvent(UltraListViewEventIds.ItemExitedEditMode, exitedEditModeArgs);

                // As on entry, the state change is reported after the ItemExitedEditMode handlers
                // have run.
                ultraListView.OnItemStateChange(item, ItemStates.InEditMode);

                ultraListView.UIElement.DirtyChildElements(true);
            }
        }

        #endregion // Internal Methods	
        
        #region BeginEdit

        /// <summary>
        /// Begin edit mode on the active item.
        /// </summary>
        public void BeginEdit()
        {
            // Does nothing when there is no active item; the timer tick also arrives here for
            // deferred mouse edits.
            UltraListViewItem item = this.listView.ActiveItem;
            if (item != null)
                item.BeginEditHelper(true);
        }

        #endregion // BeginEdit

        #region Internal Methods

        /// <summary>
        /// Each editor is disposed only if its getter ever created it, and the field is nulled so a
        /// later getter call would build a new instance.
        /// </summary>
        internal void OnDispose()
		{
            listView.DoubleClick -= new EventHandler(this.OnListViewDoubleClick);

			// When dbl-clicking a cell, the first mouse down gets eaten up but the first
			// mouse up does not get eaten until within the system double click time you
			// don't press the button once more. At which point the edit mode get started
			// and then there's no second mouse up message to end the edit mode because it
			// was processed during the edit mode. To workaround that, a timer is set up for
			// the system double click time and only starts edit mode then.
			//
            this.DestroyEditModeTimer( );

			if ( null != this.editorWithText )
			{
				this.editorWithText.Dispose( );
				this.editorWithText = null;
			}

			if ( null != this.editorWithCombo )
			{
				this.editorWithCombo.Dispose( );
				this.editorWithCombo = null;
			}

			if ( null != this.dateTimeEditor )
			{
				this.dateTimeEditor.Dispose( );
				this.dateTimeEditor = null;
			}

			if ( null != this.checkEditor )
			{
				this.checkEditor.Dispose( );
				this.checkEditor = null;
			}

			if ( null != this.colorPickerEditor )
			{
				this.colorPickerEditor.Dispose( );
				this.colorPickerEditor = null;
			}

			if ( null != this.imageRenderer )
			{
				this.imageRenderer.Dispose( );
				this.imageRenderer = null;
			}
		}

        #endregion // OnDispose	
    
        #region GetEditor

        /// <summary>
        /// Type checks run in a fixed order and the first match wins. Only Image uses
        /// IsAssignableFrom, so a Bitmap column gets the image renderer, while the other checks
        /// need an exact type match.
        /// </summary>
        public EmbeddableEditorBase GetEditor( UltraListViewColumnBase column )
        {
            if ( null == column )
                throw new ArgumentNullException( "column" );

            EmbeddableEditorBase editor = null;

            System.Type dataType = column.DataType;

            if ( typeof( System.DateTime ) == dataType )
                editor = this.DateTimeEditor;
            else if ( typeof( System.Drawing.Color ) == dataType )
				editor = this.ColorPickerEditor;
			else if ( typeof( bool ) == dataType || typeof( System.Windows.Forms.CheckState ) == dataType )
				editor = this.CheckEditor;
			else if ( typeof( System.Drawing.Image ).IsAssignableFrom( dataType ) )
				editor = this.ImageRenderer;

			// If no editor matches the column's data type, use a combo editor when the
			// column has a value list, otherwise a text editor.
			//
			if ( null == editor )
			{
				// The value list matters only after every type check has failed: a DateTime column
				// with a ValueList still gets the date editor, and a string column gets the combo
				// editor with a ValueList and the text editor without one.
				if ( null != column.ValueList )
					editor = this.EditorWithCombo;
				else
					editor = this.EditorWithText;
			}
            
			return editor;
		}
        
        #endregion GetEditor

		#region EditModeTimer

		/// <summary>
		/// Runs once, because every tick destroys the timer whether or not an edit was still
		/// pending. The field is cleared directly rather than through the property, so the setter
		/// does not also destroy the timer.
		/// </summary>
		private void OnEditModeTimerTick( object sender, EventArgs e )
		{
			if ( this.EnterEditModeByMousePending )
			{
				this.enterEditModeByMousePending = false;
				this.BeginEdit( );
			}

			this.DestroyEditModeTimer( );
		}

		private void DestroyEditModeTimer( )
		{
			// With no timer this does nothing, so it can be called more than once, as the setter,
			// the tick and OnDispose all do.
			if ( null != this.editModeTimer )
			{
				this.editModeTimer.Tick -= new EventHandler( this.OnEditModeTimerTick );
				this.editModeTimer.Dispose( );
				this.editModeTimer = null;
			}
		}

		#endregion // EditModeTimer


		#endregion // UltraListViewEmbeddableEditorManager Class
	}
}
