// Stand-in for the absent part of the controls library: the ids of the common control properties in change notices.
namespace Infragistics.Win
{
	/// <summary>The ids of the properties common to the library's controls in property-change notices.</summary>
	public enum UltraControlPropIds
	{
		FlatMode,
		SupportThemes,
		UseOsThemes,
	}
}
