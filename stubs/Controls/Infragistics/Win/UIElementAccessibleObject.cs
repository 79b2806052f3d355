// Stand-in for the absent part of the controls library: the accessible object of a UI element.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>Tells accessibility clients an element's role and bounds.</summary>
	public class UIElementAccessibleObject : AccessibleObjectWrapper
	{
		private readonly UIElement element;
		private readonly AccessibleRole role;

		public UIElementAccessibleObject(UIElement element, AccessibleRole role)
		{
			this.element = element;
			this.role = role;
		}

		public override AccessibleRole Role
		{
			get { return this.role; }
		}

		/// <summary>The element's rectangle on the screen (empty when it is not shown).</summary>
		public override Rectangle Bounds
		{
			get
			{
				Control control = this.element != null ? this.element.Control : null;
				return control != null && control.IsHandleCreated ? control.RectangleToScreen(this.element.Rect) : Rectangle.Empty;
			}
		}
	}
}
