// Stand-in for the absent part of the controls library: the ribbon's tab-shaped file menu button.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The ribbon's tab-shaped file menu button; laid out plainly.</summary>
	public class ScenicApplicationMenuButtonUIElement : ApplicationMenuButtonUIElementBase
	{
		internal ScenicApplicationMenuButtonUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>The image of the file menu button: the ribbon's application menu button image.</summary>
		internal System.Drawing.Image GetImageForFileMenuButton()
		{
			Ribbon ribbon = this.GetContext(typeof(Ribbon), true) as Ribbon;
			return ribbon == null ? null : ribbon.ApplicationMenuButtonImage;
		}
	}
}
