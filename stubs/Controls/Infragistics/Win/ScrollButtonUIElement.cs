// Stand-in for the absent part of the controls library: a scroll button that repeats while it is held down.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A scroll button (drawing is plain); nothing reads its direction or delays, so it keeps none.</summary>
	public class ScrollButtonUIElement : ButtonUIElementBase
	{
		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButton, int repeatDelay, int initialDelay) : base(parent)
		{
		}

		/// <summary>Sets the direction and the delays again (when the element is reused); nothing is kept.</summary>
		public void Initialize(ScrollButton scrollButton, int repeatDelay, int initialDelay)
		{
		}
	}
}
