// Stand-in for the absent part of the controls library: the ids that the change notices of a font's settings carry.
namespace Infragistics.Win
{
	/// <summary>The settings of a <see cref="FontData"/>.</summary>
	public enum FontDataPropIds
	{
		Bold,
		Italic,
		Name,
		SizeInPoints,
		Strikeout,
		Underline,
	}
}
