// Stand-in for the absent part of the controls library: a control or component that owns a tree of UI elements.
namespace Infragistics.Win
{
	/// <summary>A control or component that owns a tree of UI elements.</summary>
	public interface IUltraControl
	{
	}
}
