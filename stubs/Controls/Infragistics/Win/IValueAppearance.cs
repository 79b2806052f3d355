// Stand-in for the absent part of the controls library: an appearance chosen by a cell's value.
namespace Infragistics.Win
{
	public interface IValueAppearance
	{
	}
}
