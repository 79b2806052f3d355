// Stand-in for the absent part of the controls library: the button that drops down a collapsed ribbon group.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The button that drops down a collapsed ribbon group; laid out plainly.</summary>
	public class RibbonGroupButtonUIElement : UIElement
	{
		internal RibbonGroupButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		private bool forceMouseOver;

		/// <summary>Whether the button draws as under the mouse while its key tip or focus is on it.</summary>
		internal bool ForceMouseOver
		{
			get { return this.forceMouseOver; }
			set
			{
				if (value == this.forceMouseOver)
					return;

				this.forceMouseOver = value;
				this.Invalidate();
			}
		}
	}
}
