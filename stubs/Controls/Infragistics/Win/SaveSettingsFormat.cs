// Stand-in for the absent part of the controls library: the format in which a control saves and loads its settings.
namespace Infragistics.Win
{
	/// <summary>The format in which a control saves and loads its settings.</summary>
	public enum SaveSettingsFormat
	{
		Binary,
		Xml,
	}
}
