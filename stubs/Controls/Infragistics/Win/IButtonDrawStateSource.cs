// Stand-in for the absent part of the controls library: an element that tells its glyph elements how to draw.
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>An element that tells its check or option glyph elements the state to draw.</summary>
	public interface IButtonDrawStateSource
	{
		ButtonState ButtonDrawState { get; }
		CheckState CheckState { get; }
		UIElementButtonState ElementButtonState { get; }
	}
}
