// Stand-in for the absent part of the controls library: a filter that converts an editor's values.
namespace Infragistics.Win
{
	/// <summary>Converts the values that an editor shows and stores.</summary>
	public interface IEditorDataFilter
	{
		/// <summary>The value converted for display (or back for storing, by the filter's own rule).</summary>
		object Convert(object value);
	}
}
