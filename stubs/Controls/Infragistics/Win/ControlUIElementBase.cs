// Stand-in for the absent part of the controls library: the main UI element of a control.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The main UI element of a control: the root of its element tree, covering its client area.</summary>
	public abstract class ControlUIElementBase : UIElement
	{
		private readonly Control control;
		private readonly IUltraControl ultraControl;

		protected ControlUIElementBase(Control control, IUltraControl ultraControl) : base(null)
		{
			this.control = control;
			this.ultraControl = ultraControl;
		}

		public override Control Control
		{
			get { return this.control; }
		}

		public override ControlUIElementBase ControlElement
		{
			get { return this; }
		}

		/// <summary>The control or component that owns the element tree.</summary>
		public IUltraControl UltraControl
		{
			get { return this.ultraControl; }
		}

		public override bool Enabled
		{
			get { return this.control == null || this.control.Enabled; }
		}
	}
}
