// Stand-in for the absent part of the controls library: lets a caller step in before a control builds its UI elements.
namespace Infragistics.Win
{
	public interface IUIElementCreationFilter
	{
		void BeforeCreateChildElements(UIElement parent);
	}
}
