// Stand-in for the absent part of the controls library: the separator line in a backstage content area.
namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>The separator line in a backstage content area; laid out plainly.</summary>
	public class ContentAreaSeparatorUIElement : UIElement
	{
		internal ContentAreaSeparatorUIElement(UIElement parent)
			: base(parent)
		{
		}

		internal void SetParentInternal(UIElement parent)
		{
			this.SetParent(parent);
		}
	}
}
