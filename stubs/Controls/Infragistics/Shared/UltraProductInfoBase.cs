// Stand-in for the absent part of the controls library: the description of a product that a component can be licensed with.
namespace Infragistics.Shared
{
	/// <summary>The description of a product that a component can be licensed with.</summary>
	public abstract class UltraProductInfoBase
	{
	}
}
