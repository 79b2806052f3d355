// Stand-in for the absent part of the controls library: marks an object that groups layout items (a grid band).
namespace Infragistics.Win.Layout
{
	public interface ILayoutGroup
	{
	}
}
