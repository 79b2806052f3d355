// Stand-in for the absent part of the controls library: lets a caller step in when a control draws its UI elements (the plain stand-in draws no grid elements).
namespace Infragistics.Win
{
	public interface IUIElementDrawFilter
	{
	}
}
