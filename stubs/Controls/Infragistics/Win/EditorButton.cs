// Stand-in for the absent part of the controls library: a push button that an editor shows beside its value.
namespace Infragistics.Win
{
	/// <summary>A push button that an editor shows beside its value.</summary>
	public class EditorButton : EditorButtonBase
	{
	}
}
