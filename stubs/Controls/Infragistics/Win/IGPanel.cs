// Stand-in for the absent part of the controls library: the panel that the library's container controls derive from.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The panel that the library's container controls derive from (a plain WinForms panel).</summary>
	public class IGPanel : Panel
	{
		/// <summary>Whether the panel's window may be subclassed to paint its parent behind it (not in the stand-in).</summary>
		protected bool CanSubclass
		{
			get { return false; }
		}

		/// <summary>Paints the parent's background behind the panel (plain: the parent's back colour).</summary>
		protected void PaintTransparentBackground(Graphics graphics, Rectangle clipRectangle)
		{
			Color color = this.Parent != null ? this.Parent.BackColor : this.BackColor;
			using (SolidBrush brush = new SolidBrush(color))
				graphics.FillRectangle(brush, clipRectangle);
		}
	}
}
