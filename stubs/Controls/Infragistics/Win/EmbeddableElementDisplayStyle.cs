// Stand-in for the absent part of the controls library: the look an editor element is drawn with.
namespace Infragistics.Win
{
	/// <summary>The look an editor element is drawn with (the stand-in draws plainly in every style).</summary>
	public enum EmbeddableElementDisplayStyle
	{
		Default,
		Standard,
		OfficeXP,
		Office2000,
		Office2003,
		Office2007,
		VisualStudio2005,
		WindowsVista,
	}
}
