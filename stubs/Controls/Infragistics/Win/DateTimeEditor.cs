// Stand-in for the absent part of the controls library: the embedded date editor.
namespace Infragistics.Win
{
	/// <summary>The embedded date editor (the stand-in shows and edits the date as text).</summary>
	public class DateTimeEditor : EditorWithText
	{
	}
}
