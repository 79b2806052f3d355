// Stand-in for the absent part of the controls library: a scroll button that repeats while it is held down.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>A scroll button (drawing is plain); its click scrolls in the direction of <see cref="ScrollButton"/>.</summary>
	public class ScrollButtonUIElement : ButtonUIElementBase
	{
		private ScrollButton scrollButton;
		private int repeatDelay;
		private int initialDelay;

		public ScrollButtonUIElement(UIElement parent, ScrollButton scrollButton, int repeatDelay, int initialDelay) : base(parent)
		{
			this.scrollButton = scrollButton;
			this.repeatDelay = repeatDelay;
			this.initialDelay = initialDelay;
		}

		/// <summary>Sets the direction and the delays again (when the element is reused).</summary>
		public void Initialize(ScrollButton scrollButton, int repeatDelay, int initialDelay)
		{
			this.scrollButton = scrollButton;
			this.repeatDelay = repeatDelay;
			this.initialDelay = initialDelay;
		}

		/// <summary>The direction the button scrolls.</summary>
		public ScrollButton ScrollButton
		{
			get { return this.scrollButton; }
		}
	}
}
