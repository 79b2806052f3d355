// Stand-in for the absent part of the controls library: the part of an embedded editor an appearance is asked for.
namespace Infragistics.Win
{
	/// <summary>The part of an embedded editor whose appearance is asked for.</summary>
	public enum EmbeddableEditorArea
	{
		Default,
		Button,
		Text,
		Fill,
	}
}
