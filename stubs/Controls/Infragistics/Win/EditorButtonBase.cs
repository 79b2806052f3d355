// Stand-in for the absent part of the controls library: a button that an editor shows beside its value.
namespace Infragistics.Win
{
	/// <summary>A button that an editor shows beside its value.</summary>
	public abstract class EditorButtonBase
	{
	}
}
