namespace Infragistics.Win.UltraWinToolbars
{
	#region TearawayToolbarCreatedEventArgs
	/// <summary>
	/// Contains information passed to a <see cref="UltraToolbarsManager.TearawayToolbarCreated"/> event handler.
	/// </summary>
	public class TearawayToolbarCreatedEventArgs : ToolbarEventArgs
	{
		
		#region Private Members 

		/// <summary>
		/// Writable so a handler can override whether the torn-away toolbar is removed when it
		/// closes; the value left here is what the raiser reads back.
		/// </summary>
		private	bool	destroyOnClose;

		#endregion // Private Members	

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="TearawayToolbarCreatedEventArgs"/> instance.
		/// </summary>
		/// <param name="toolbar">The <see cref="UltraToolbar"/> that was created.</param>
		/// <param name="destroyOnClose">True to automatically remove the toolbar object when it is closed.</param>
		public TearawayToolbarCreatedEventArgs( UltraToolbar toolbar, bool destroyOnClose ): base(toolbar)
		{
			// The initial value comes from the raiser; handlers may flip it through
			// DestroyOnClose.
			this.destroyOnClose = destroyOnClose;
		}

		#endregion // Constructor	

		#region DestroyOnClose
		/// <summary>
		/// Returns or sets a value which indicates whether or not the tool bar will be automatically removed when closed. 
		/// </summary>
		public bool DestroyOnClose
		{
			get
			{
				return destroyOnClose;
			}
			set
			{
				destroyOnClose	=	value;
			}
		}
		#endregion DestroyOnClose
	}
	#endregion TearawayToolbarCreatedEventArgs
}
