// Stand-in for the absent part of the controls library: a component with designer extensions (a file of the explorer bar aliases it; no caller uses a member).
namespace Infragistics.Shared.Serialization
{
	/// <summary>A component with designer extensions; no caller uses a member of it.</summary>
	public interface IComponentExt
	{
	}
}
