// Stand-in for the absent part of the controls library: a component that offers pen input to the library's controls.
namespace Infragistics.Win
{
	/// <summary>A component that offers pen input to the library's controls.</summary>
	public interface IInkProvider
	{
	}
}
