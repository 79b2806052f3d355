// Stand-in for the absent part of the controls library: the grip the user drags to resize a drop-down.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The resize grip of a drop-down (plain: it shows the sizing cursor; the drop-down does not resize).</summary>
	public abstract class DropDownResizeHandleUIElement : UIElement
	{
		protected DropDownResizeHandleUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Whether a press starts a resize.</summary>
		protected virtual bool CanStartAdjustment(MouseEventArgs e)
		{
			return e.Button == MouseButtons.Left;
		}

		/// <summary>The cursor over the grip.</summary>
		public virtual Cursor GetAdjustableCursor(Point point)
		{
			return Cursors.SizeNWSE;
		}

		/// <summary>The dark colour of the grip's dots.</summary>
		protected virtual Color GrabHandleDarkColor
		{
			get { return SystemColors.ControlDark; }
		}

		/// <summary>The light colour of the grip's dots.</summary>
		protected virtual Color GrabHandleLightColor
		{
			get { return SystemColors.ControlLightLight; }
		}
	}
}
