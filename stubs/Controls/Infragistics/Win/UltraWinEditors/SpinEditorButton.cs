// Stand-in for the absent part of the controls library: an up/down button pair that an editor shows beside its value.
namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>An up/down button pair that an editor shows beside its value.</summary>
	public class SpinEditorButton : EditorButtonBase
	{
	}
}
