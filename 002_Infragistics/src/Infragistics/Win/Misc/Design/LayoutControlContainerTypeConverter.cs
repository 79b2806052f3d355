using System.ComponentModel;
using System.Windows.Forms;



namespace Infragistics.Win.Misc.Design
{
    /// <summary>
    /// A ReferenceConverter for LayoutControlContainer objects. This class is used for the
    /// 'ContainerControl' property of the three 'ControlLayoutManager' components.
    /// </summary>
    public class LayoutControlContainerTypeConverter : ReferenceConverter
    {
        /// <summary>
        /// Creates an instance of a LayoutControlContainerTypeConverter
        /// </summary>
        public LayoutControlContainerTypeConverter()
            : base(typeof(Control))
        {
        }

        /// <summary>
        /// Whether the Values List is Supported (Always false.)
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // Returning false means the property grid shows no drop-down list of standard values
            // for this property.
            return false;
        }

        /// <summary>
        /// Returns true if the object is a Valid Control Container.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
        {
			// Only a ControlLayoutManagerBase can judge a container, so the value is rejected when
			// this converter is used on any other component.
			ControlLayoutManagerBase clm = context.Instance as ControlLayoutManagerBase;
			if (clm == null)
				return false;

            // A null value is allowed so the designer can clear the container property.
            if (value == null)
                return true;
            // Any non-Control value is rejected before the manager is asked.
            Control control = value as Control;
            if (control == null)
                return false;

            // The false argument is passed through to the manager's own validity check, which
            // decides which controls the designer may offer.
            return clm.IsValidControlContainer(control, false);
        }
    }

}
