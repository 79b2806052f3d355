// Stand-in for the absent part of the controls library: a component that has a name.
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>A component that has a name (used to name an editor component that is not a control).</summary>
	public interface INamedComponent
	{
		string Name { get; }
	}
}
