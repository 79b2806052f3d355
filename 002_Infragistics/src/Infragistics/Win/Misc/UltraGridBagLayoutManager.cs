using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Drawing;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.UIElementDrawing.UIElementBorderStyles;

using Infragistics.Win.Misc.Design;


namespace Infragistics.Win.Misc
{
	/// <summary>
	/// Provides grid bag layout functionality to a container control (using the GridBagLayoutManager).
	/// An extender provider component for exposing simple layout functionality 
	/// via Infragistics UltraLayoutManager.
	/// 
	/// <para class="body">
	/// Adds the 'GridBagConstraint' property to classes that implement the IExtenderProvider interface. The
	/// 'GridBagConstraint' property provides extended properties of the object into which it is dropped.</para>
	/// <para class="body">
	/// The object defines the layout constraints for a control in a container component that implements ControlLayoutManagerBase.
	/// </para>
	/// </summary>
	[ProvideProperty("GridBagConstraint", typeof(System.Windows.Forms.Control))]
    [System.ComponentModel.LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.LocalizedDescription("LD_UltraGridBagLayoutManager")]
    [Infragistics.Shared.UltraToolboxTool("UltraGridBagLayoutManager")]
    [ToolboxBitmap(typeof(Infragistics.Win.ControlBase), "ToolboxBitmaps.CLR2.UltraGridBagLayoutManager.png")]
	public class UltraGridBagLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
	{
	
		#region Instance Variables
		
		/// <summary>
		/// This stays null when license validation throws FileNotFoundException.
		/// </summary>
		private Infragistics.Shared.UltraLicense license;

		#endregion //Instance Members


		#region Constructor

	
		/// <summary>
		/// Creates a new UltraGridBagLayoutManager instance.
		/// </summary>
		public UltraGridBagLayoutManager() : this( null )
		{
		}
        
		/// <summary>
        /// Creates a new UltraGridBagLayoutManager instance.
		/// </summary>
        /// <param name="container">Owner container</param>
        public UltraGridBagLayoutManager(System.ComponentModel.IContainer container)
            : base(container)
		{
			// Only FileNotFoundException is ignored. Other validation failures propagate out of
			// the constructor.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraGridBagLayoutManager ), this) as UltraLicense;
			}
			catch( System.IO.FileNotFoundException )
			{
			}

		}

		#endregion Constructor
		#region Properties

		#region Public

        #region GridBagLayoutManager
        /// <summary>
        /// This is always non-null for this class, because CreateLayoutManager creates a
        /// GridBagLayoutManager.
        /// </summary>
        internal GridBagLayoutManager GridBagLayoutManager
        {
            get { return this.LayoutManager as GridBagLayoutManager; }
        }
        #endregion //GridBagLayoutManager
		
		#region ExpandToFitWidth

		/// <summary>
		/// Gets/Sets a value indicating whether the contents of the grid should be expanded to fit the width.
		/// </summary>
		/// <seealso cref="ExpandToFitHeight"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitWidth")]
        [DefaultValue(false)]
        public bool ExpandToFitWidth
		{
			get
            {
                return this.GridBagLayoutManager.ExpandToFitWidth;
            }
			set
			{
                // Expanding to fit changes cell sizes, so the layout is redone before listeners
                // are notified.
                this.GridBagLayoutManager.ExpandToFitWidth = value;

                this.PerformLayout( true );

                this.NotifyPropChange(ControlLayoutManagerPropertyIds.ExpandToFitWidth);
            }
		}

		#endregion //ExpandToFitWidth
		
		#region ExpandToFitHeight

		/// <summary>
		/// Gets/Sets a value indicating whether the contents of the grid should be expanded to fit the height.
		/// </summary>
		/// <seealso cref="ExpandToFitWidth"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_ExpandToFitHeight")]
        [DefaultValue(false)]
        public bool ExpandToFitHeight
		{
			get
            {
                return this.GridBagLayoutManager.ExpandToFitHeight;
            }
			set
			{
                // The same order applies here as for ExpandToFitWidth: store, lay out, notify.
                this.GridBagLayoutManager.ExpandToFitHeight = value;

                this.PerformLayout( true );
                
                this.NotifyPropChange(ControlLayoutManagerPropertyIds.ExpandToFitHeight);
            }
		}

		#endregion //ExpandToFitHeight

		#endregion Public

		#endregion Properties
		#region Methods

		#region Public

		#region GridBagConstraint

        /// <summary>
        /// This unhooks the change handler from the item's current constraint. Without it, a
        /// replaced or removed constraint would keep triggering layouts on this manager.
        /// </summary>
        private void RemoveCachedConstraint(ControlLayoutItem layoutItem)
        {
            // This tolerates a null item, a null constraint and constraints of other types.
            if (layoutItem != null && layoutItem.Constraint != null)
            {
                GridBagConstraint c = layoutItem.Constraint as GridBagConstraint;
                if (c != null)
                    c.SubObjectPropChanged -= SubObjectPropChangeHandler;
            }
        }

        /// <summary>
        /// Always use this method to assign a constraint. It keeps exactly one SubObjectPropChanged
        /// subscription per item and avoids double subscription when the same constraint is set
        /// again.
        /// </summary>
        private void CacheConstraint(ControlLayoutItem cli, GridBagConstraint constraint)
        {
            // The old constraint must be unhooked before it is replaced.
            this.RemoveCachedConstraint(cli);

            cli.Constraint = constraint;

            // A null constraint is stored without a subscription.
            if (constraint != null)
                constraint.SubObjectPropChanged += SubObjectPropChangeHandler;
        }

		/// <summary>
		/// Returns the GridBagConstraint object for the specified control. If none is assigned
		/// one will be created.
		/// </summary>
        /// <param name="control">The control whose grid bag constraint is being queried.</param>
		[LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraGridBagLayoutManager_P_GridBagConstraint")]
		public GridBagConstraint GetGridBagConstraint( System.Windows.Forms.Control control )
		{
			// This passes true, so querying creates a layout item, with a new grid bag constraint,
			// if the control has none.
			ControlLayoutItem cli = this.GetControlLayoutItem( control, true );

            // This returns null if the item's constraint is not a GridBagConstraint.
            if (cli != null)
                return cli.Constraint as GridBagConstraint;

			return null;
		}

		/// <summary>
		/// Creates a copy of the specified grid bag constraint and assigns it as the grid bag constraint for the
		/// specified control. To assign a grid bag constraint by reference use the GridBagConstraint.Item property.
		/// </summary>
		/// <seealso cref="GridBagConstraint"/>
		/// <seealso cref="GridBagConstraint.AddRef"/>
        [LocalizedCategory("LC_Layout")]
        public void SetGridBagConstraint( System.Windows.Forms.Control control, GridBagConstraint constraint )
		{
            // This passes true, so setting a constraint creates the layout item if needed.
            ControlLayoutItem cli = this.GetControlLayoutItem(control, true);

            this.CacheConstraint(cli, constraint);

            // The layout manager is updated only for items already in its collection. For other
            // items, the constraint is simply stored on the item.
            if (this.LayoutManager.LayoutItems.Contains(cli))
            {
                // When a fill constraint is applied outside initialization, the control's current
                // size becomes the preferred size. For example, a 100x20 control keeps 100x20 as
                // its preferred size. This is skipped if a preferred size has already been set
                // explicitly.
                if (!this.IsInitializing && cli != null && constraint != null && constraint.Fill != GridBagFill.None && !cli.ShouldSerializePreferredSize())
                {
                    cli.PreferredSize = control.Size;
                }

                // This passes cli.Constraint, which CacheConstraint has just set to the given
                // constraint.
                this.LayoutManager.LayoutItems.SetConstraint(cli, cli.Constraint);
            }
		}

		/// <summary>
		/// Returns True if the control currently has a grid bag constraint
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeGridBagConstraint( System.Windows.Forms.Control control )
		{
            GridBagConstraint gbc = this.GetGridBagConstraint(control);

            // A control with no constraint is never serialized. Otherwise the constraint decides
            // for itself.
            return gbc == null ? false : gbc.ShouldSerialize();
		}

		/// <summary>
		/// Resets grig bag constraint to its default state.
		/// </summary>
		public void ResetGridBagConstraint( System.Windows.Forms.Control control )
		{
            GridBagConstraint gbc = this.GetGridBagConstraint(control);

            // This does nothing when the control has no constraint. The constraint object is reset
            // in place rather than replaced.
            if (gbc != null)
                gbc.Reset();
		}

		#endregion GridBagConstraint

		#endregion Public

		#region Protected

		#region CreateLayoutManager

		/// <summary>
		/// Creates the appropriate type of layout manager.
		/// </summary>
		/// <returns></returns>
		protected override LayoutManagerBase CreateLayoutManager()
		{
			return new GridBagLayoutManager();
		}

		#endregion // CreateLayoutManager

		#region InitializeConstraint

		/// <summary>
		/// Initializes the constraint for a ControlLayoutItem.
		/// </summary>
		/// <param name="cli">The ControlLayoutItem whose constraint is being initialized.</param>
		protected override void InitializeConstraint(ControlLayoutItem cli)
		{
            // An existing grid bag constraint is kept. Any other or missing constraint is
            // replaced.
            if (cli.Constraint is GridBagConstraint)
                return;

            // This goes through CacheConstraint so the new constraint is hooked for change
            // notifications.
            this.CacheConstraint(cli, new GridBagConstraint());
		}

		#endregion //InitializeConstraint

		#region OnSubObjectPropChanged

		protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// Changes from a grid bag constraint are handled here. All other sources go to the
			// base class.
			if ( propChangeInfo.Source is GridBagConstraint )
			{
				// Constraint changes are ignored while initializing, so loading a form does not
				// trigger a layout for each property.
				if (!this.IsInitializing && propChangeInfo.PropId is LayoutPropertyIds)
				{
					LayoutPropertyIds propId = (LayoutPropertyIds) propChangeInfo.PropId;

                    GridBagConstraint gbc = propChangeInfo.Source as GridBagConstraint;

                    // When Fill changes, every item sharing this constraint records its current
                    // control size as its preferred size, unless one was set explicitly. This is
                    // the same rule SetGridBagConstraint applies.
                    if (propId == LayoutPropertyIds.Fill && gbc != null)
                    {
                        foreach (ILayoutItem item in this.LayoutManager.LayoutItems)
                        {
                            ControlLayoutItem cli = item as ControlLayoutItem;

                            // The comparison is by reference, so one constraint can be shared by
                            // several items, and all of them are updated.
                            if (cli != null && cli.Constraint == gbc && !cli.ShouldSerializePreferredSize())
                                cli.PreferredSize = cli.Control.Size;
                        }
                    }

					// A layout follows any constraint property change, not only Fill.
					this.PerformLayout( true, true );
				}
			}
			else
				base.OnSubObjectPropChanged(propChangeInfo);
		}

		#endregion // OnSubObjectPropChanged

        #region OnControlLayoutItemRemoved
        /// <summary>
        /// Invoked after a control layout item is being removed from the collection.
        /// </summary>
        /// <param name="layoutItem">Layout item being removed.</param>
        protected override void OnControlLayoutItemRemoved(ControlLayoutItem layoutItem)
        {
            // The handler is unhooked first so the removed item's constraint no longer triggers
            // layouts.
            this.RemoveCachedConstraint(layoutItem);


            base.OnControlLayoutItemRemoved(layoutItem);
        }
        #endregion OnControlLayoutItemRemoved

        #endregion //Protected

        #region Hidden Members

        #region About
        // used to return the about.htm url from the property grid
        [LocalizedCategory("LC_Design")]
        [LocalizedDescription("LD_UltraPopupControlContainer_P_About")]
        [Editor(typeof(Infragistics.Shared.AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        [ParenthesizePropertyName( true )]
        [DesignOnly( true )]
        [MergableProperty( false )]
        [EditorBrowsable( EditorBrowsableState.Never )]
        public object About
        {
            get { return null; }
        }
        #endregion About

        #region IUltraLicensedComponent.License
        Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }
        #endregion IUltraLicensedComponent.License

        #endregion Hidden Members

        #endregion Methods
    }
}
