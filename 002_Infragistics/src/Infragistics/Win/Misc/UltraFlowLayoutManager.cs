using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


using Infragistics.Shared;
using Infragistics.Shared.Design.TypeConverters;
using Infragistics.Win;
using Infragistics.Win.Layout;
using Infragistics.Win.Misc.Design;


namespace Infragistics.Win.Misc
{
    /// <summary>
    /// Provides flow layout (and wrapped flow layout) functionality to a container control (using the FlowLayoutManager).
    /// An extender provider component for exposing simple layout functionality 
    /// via Infragistics UltraLayoutManager.
    /// 
    /// <para class="body">
    /// Adds the 'FlowLayoutControlContainerConstraint' property to classes that implement the IExtenderProvider interface. The
    /// 'FlowLayoutControlContainerConstraint' property provides extended properties of the object into which it's dropped (it is always a ContainerControl).</para>
    /// <para class="body">
    /// The object defines the layout constraints for a control in a container component that implements ControlLayoutManagerBase.
    /// </para>
    /// </summary>
    [ToolboxBitmap(typeof(Infragistics.Win.ControlBase), "ToolboxBitmaps.CLR2.UltraFlowLayoutManager.png")]
    [System.ComponentModel.LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
    [Infragistics.Shared.LocalizedDescription("LD_UltraFlowLayoutManager")]
    [Infragistics.Shared.UltraToolboxTool("UltraFlowLayoutManager")]
    public class UltraFlowLayoutManager : ControlLayoutManagerBase, IUltraLicensedComponent
    {
        #region Private constants

        /// <summary>
        /// These defaults must match what FlowLayoutManager starts with. The DefaultValue
        /// attributes use them to decide whether the designer serializes a property.
        /// </summary>
        private const int HorizontalGapDefault = 5;
        private const int VerticalGapDefault = 5;
        /// <summary>
        /// This is only the default of the Alignment property, which is hidden from the designer.
        /// </summary>
        private const FlowLayoutAlignment AlignmentDefault = FlowLayoutAlignment.Center;
        /// <summary>
        /// Items wrap by default, so a new manager places items on several lines when they
        /// overflow.
        /// </summary>
        private const bool WrapItemsDefault = true;

        #endregion //Private constants

        #region Private Members

        /// <summary>
        /// This stays null when validation throws FileNotFoundException, and the component still
        /// works. IUltraLicensedComponent.License then returns null.
        /// </summary>
        private Infragistics.Shared.UltraLicense license;

        #endregion //Private Members

        #region Constructors

        /// <summary>
        /// Creates a new UltraFlowLayoutManager instance.
        /// </summary>
        public UltraFlowLayoutManager()
            : this(null)
        {
        }

        /// <summary>
        /// Creates a new UltraFlowLayoutManager instance.
        /// </summary>
        public UltraFlowLayoutManager(System.ComponentModel.IContainer container)
            : base(container)
        {
			// Only FileNotFoundException is caught here. Any other failure from
			// LicenseManager.Validate propagates out of the constructor.
			try
			{
				this.license = System.ComponentModel.LicenseManager.Validate(typeof(UltraFlowLayoutManager), this) as UltraLicense; 
			}
			catch (System.IO.FileNotFoundException)
			{
			}
        }

        #endregion //Constructors

        #region Properties

        #region Public Properties


        #region FlowLayoutManager
        /// <summary>
        /// This holds the instance returned by CreateLayoutManager, so the cast always succeeds for
        /// this class. Every property below reads and writes through it.
        /// </summary>
        private FlowLayoutManager FlowLayoutManager
        {
            get { return this.LayoutManager as FlowLayoutManager; }
        }

        #endregion //FlowLayoutManager

        #region Orientation
        /// <summary>
        /// Returns or sets a value that indicates whether items flow horizontally or vertically.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// Items in a vertical flow layout are wrapped in the same manner as those in a horizontal flow layout, all rules apply, but Left&gt;Right becomes 
        /// Top&gt;Bottom and the Top&gt;Bottom becomes Left&gt;Right and the rules are followed transposed 90 degrees.
        /// </para>
        /// </remarks>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.HorizontalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="Preferences.FlowSpacingHorizontal"/>
        /// <seealso cref="Preferences.FlowSpacingVertical"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_Orientation")]
        [DefaultValue(System.Windows.Forms.Orientation.Horizontal)]
        public System.Windows.Forms.Orientation Orientation
        {
            get
            {
                // The inner manager stores the orientation as a bool. Any orientation other than
                // Vertical maps to horizontal.
                return this.FlowLayoutManager.Vertical ? Orientation.Vertical : Orientation.Horizontal;
            }

            set
            {
                // Any value other than Vertical is treated as horizontal, including values that
                // are not defined in the enum.
                if ( value == Orientation.Vertical )
					this.FlowLayoutManager.Vertical = true;
                else
                    this.FlowLayoutManager.Vertical = false;

                // The layout is rebuilt before the change notification is raised, so listeners see
                // the new arrangement.
                this.PerformLayout( true );
                // This notification lets the designer and other listeners know the property
                // changed.
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.Orientation );
            }
        }
        #endregion Orientation

        #region HorizontalGap
        /// <summary>
        /// Gets or sets additional gap between items along horizontal axis.
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.HorizontalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalGap")]
        [DefaultValue(HorizontalGapDefault)]
        public int HorizontalGap
        {
            get
            {
                // This is read straight from the inner manager, so the value and its default come
                // from FlowLayoutManager.
                return this.FlowLayoutManager.HorizontalGap;
            }
            set
            {
                // The value is passed to FlowLayoutManager unchanged. No range check is made here.
                this.FlowLayoutManager.HorizontalGap = value;

                // Every setter follows the same order: store the value, lay out again, then
                // notify.
                this.PerformLayout( true );
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.HorizontalGap );
            }
        }
        #endregion HorizontalGap

        #region VerticalGap
        /// <summary>
        /// Gets or sets additional gap between items along vertical axis.
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.HorizontalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalGap")]
        [DefaultValue(VerticalGapDefault)]
        public int VerticalGap
        {
            get
            {
                return this.FlowLayoutManager.VerticalGap;
            }
            set
            {
                // The value is passed through unchecked, like HorizontalGap.
                this.FlowLayoutManager.VerticalGap = value;

                this.PerformLayout( true );
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.VerticalGap );
            }
        }
        #endregion VerticalGap

        #region Alignment

        /// <summary>
        /// Alignment of items.
        /// </summary>
        /// <remarks>
        /// <para class="body">
        /// This property is made obsolete with v2007 vol 1. Use the <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// and <seealso cref="UltraFlowLayoutManager.HorizontalAlignment"/> properties instead.
        /// </para>
        /// </remarks>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.HorizontalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        /// <seealso cref="Preferences.FlowAlignment"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_Alignment")]
        [DefaultValue(AlignmentDefault)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Obsolete( "This property has been deprecated. Use the 'VerticalAlignment' and 'HorizontalAlignment' properties.", false)]
        public FlowLayoutAlignment Alignment
        {
            get
            {
                // This property is hidden and obsolete, but it still reads the live value from the
                // inner manager.
                return this.FlowLayoutManager.Alignment;
            }
            set
            {
                // The setter still works for code that uses it. Both the layout and the
                // notification are triggered, as with the newer alignment properties.
                this.FlowLayoutManager.Alignment = value;
                this.PerformLayout( true );
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.Alignment );
            }
        }
        #endregion Alignment

        #region WrapItems
        /// <summary>
        /// Gets or sets whether items are placed on multiple lines of flow axis.
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.HorizontalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_WrapItems")]
        [DefaultValue(WrapItemsDefault)]
        public bool WrapItems
        {
            get
            {
                // When this is false, items stay on a single line of the flow axis.
                return this.FlowLayoutManager.WrapItems;
            }
            set
            {
                // Changing wrapping can move every item, so a full layout follows.
                this.FlowLayoutManager.WrapItems = value;

                this.PerformLayout( true );
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.WrapItems );
            }
        }
        #endregion WrapItems

        #region HorizontalAlignment
        /// <summary>
        /// Gets or sets alignment of items on x axis (width).
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_HorizontalAlignment")]
        [DefaultValue(DefaultableFlowLayoutAlignment.Default)]
        public DefaultableFlowLayoutAlignment HorizontalAlignment
        {
            get
            {
                // This may return Default. Use HorizontalAlignmentResolved for the alignment that
                // is actually applied.
                return this.FlowLayoutManager.HorizontalAlignment;
            }
            set
            {
                // Default defers to the inner manager's own resolution, which
                // HorizontalAlignmentResolved reports.
                this.FlowLayoutManager.HorizontalAlignment = value;
                this.PerformLayout( true );
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.HorizontalAlignment );
            }
        }

        /// <summary>
        /// Returns the horizontal alignment of items. 
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignmentResolved"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DefaultableFlowLayoutAlignment HorizontalAlignmentResolved
        {
            // This is read-only and is not serialized, because it is derived from
            // HorizontalAlignment by FlowLayoutManager.
            get { return this.FlowLayoutManager.HorizontalAlignmentResolved; }
        }
        #endregion HorizontalAlignment

        #region VerticalAlignment
        /// <summary>
        /// Gets or sets alignment of items on y axis (height).
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.VerticalAlignment"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [LocalizedCategory("LC_Layout")]
        [LocalizedDescription("LD_UltraFlowLayoutManager_P_VerticalAlignment")]
        [DefaultValue(DefaultableFlowLayoutAlignment.Default)]
        public DefaultableFlowLayoutAlignment VerticalAlignment
        {
            get
            {
                // This may return Default. Use VerticalAlignmentResolved for the value that is
                // actually applied.
                return this.FlowLayoutManager.VerticalAlignment;
            }
            set
            {
                this.FlowLayoutManager.VerticalAlignment = value;
                this.PerformLayout( true );
                this.NotifyPropChange( ControlLayoutManagerPropertyIds.VerticalAlignment );
            }
        }

        /// <summary>
        /// Returns the vertical alignment of the items in the flow.
        /// </summary>
        /// <seealso cref="UltraFlowLayoutManager.HorizontalAlignmentResolved"/>
        /// <seealso cref="UltraFlowLayoutManager.WrapItems"/>
        /// <seealso cref="UltraFlowLayoutManager.Orientation"/>
        [Browsable(false)]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public DefaultableFlowLayoutAlignment VerticalAlignmentResolved
        {
            // This is derived by FlowLayoutManager and is therefore hidden from the designer and
            // from serialization.
            get { return this.FlowLayoutManager.VerticalAlignmentResolved; }
        }
        #endregion VerticalAlignment

        #endregion //Public Properties

        #endregion //Properties

        #region Methods

        #region Public Methods


        #region CalculatePreferredSize

        /// <summary>
        /// Calculates the preferred size of the flow given the specified 
        /// preferred item size and alignment/orientation.
        /// </summary>
        /// <param name="maximumExtent">Maximum x or y extent, based on the current orientation.</param>
        /// <returns>An estimated preferred size.</returns>
        public Size CalculatePreferredSize(int maximumExtent)
        {
            // The maximum extent limits width for a horizontal flow and height for a vertical
            // flow. This component and its ContainerControl are passed so the inner manager can
            // measure the items.
            return ((FlowLayoutManager)this.LayoutManager).CalculatePreferredSize(this, this.ContainerControl, maximumExtent);
        }

        #endregion CalculatePreferredSize

        #endregion //Public Methods

        #region Protected Methods


        #region CreateLayoutManager

        /// <summary>
        /// Creates a instance of a layout manager class.
        /// </summary>
        /// <returns>FlowLayoutManager</returns>
        protected override LayoutManagerBase CreateLayoutManager()
        {
            // The FlowLayoutManager property depends on this type. Returning another type would
            // make that property null and break every setter.
            return new FlowLayoutManager();
        }

        #endregion // CreateLayoutManager

        #region InitializeConstraint

        /// <summary>
        /// Initializes the constraint of a ControlLayoutItem.
        /// </summary>
        /// <param name="cli">The ControlLayoutItem whose constraint is being initialized.</param>
        protected override void InitializeConstraint(ControlLayoutItem cli)
        {
            // This layout manager does not used constraint for flow layouts.
            //
        }
        #endregion // InitializeConstraint

        #endregion //Protected Methods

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
            // This always returns null. It exists only so the property grid shows the About
            // editor.
            get { return null; }
        }
        #endregion About

        #region IUltraLicensedComponent.License
        /// <summary>
        /// This is implemented explicitly, so the license is reachable only through the interface.
        /// </summary>
        Shared.UltraLicense IUltraLicensedComponent.License
        {
            get { return this.license; }
        }
        #endregion IUltraLicensedComponent.License

        #endregion Hidden Members

        #endregion //Methods
    }
}
