// Stand-in for the absent part of the controls library: the embedded colour editor.
namespace Infragistics.Win
{
	/// <summary>The embedded colour editor (the stand-in shows and edits the colour's name as text).</summary>
	public class ColorPickerEditor : EditorWithText
	{
	}
}
