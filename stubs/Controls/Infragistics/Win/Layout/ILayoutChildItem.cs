// Stand-in for the absent part of the controls library: marks a layout item that sits inside a layout group.
namespace Infragistics.Win.Layout
{
	public interface ILayoutChildItem
	{
	}
}
