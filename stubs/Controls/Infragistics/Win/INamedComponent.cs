// Stand-in for the absent part of the controls library: a component that has a name of its own (at design time).
namespace Infragistics.Win
{
	/// <summary>A component that has a name of its own, by which saved settings refer to it.</summary>
	public interface INamedComponent
	{
		string Name { get; }
	}
}
