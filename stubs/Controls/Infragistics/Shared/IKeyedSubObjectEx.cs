// Stand-in for the absent part of the controls library: a keyed settings object that gives its key in lower case.
namespace Infragistics.Shared
{
	/// <summary>A keyed settings object that gives its key in lower case (interned, for fast comparison).</summary>
	public interface IKeyedSubObjectEx
	{
		string KeyLowercaseInterned { get; }
	}
}
