// Stand-in for the absent part of the controls library: the base of its non-visual components.
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>The base of the library's non-visual components.</summary>
	public abstract class UltraComponentBase : Component
	{
	}
}
