// Stand-in for the absent part of the controls library: the element that expands or collapses an item when clicked.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>The element that expands or collapses an item when clicked (drawing is plain).</summary>
	public abstract class ExpansionIndicatorUIElement : UIElement
	{
		protected ExpansionIndicatorUIElement(UIElement parent) : base(parent)
		{
		}

		/// <summary>Whether the item is expanded.</summary>
		public abstract bool IsOpen { get; }

		/// <summary>Expands or collapses the item.</summary>
		protected abstract void Toggle();

		/// <summary>Toggles the item on a left click.</summary>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left)
				return false;
			this.Toggle();
			return true;
		}
	}
}
