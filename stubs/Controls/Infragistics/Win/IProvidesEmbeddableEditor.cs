// Stand-in for the absent part of the controls library: a control that offers its editor to other controls.
namespace Infragistics.Win
{
	/// <summary>A control that offers its editor for use inside other controls (such as grid cells).</summary>
	public interface IProvidesEmbeddableEditor
	{
		EmbeddableEditorBase Editor { get; }
	}
}
