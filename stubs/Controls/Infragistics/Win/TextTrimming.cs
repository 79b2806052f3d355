// Stand-in for the absent part of the controls library: how text that does not fit is cut.
namespace Infragistics.Win
{
	public enum TextTrimming
	{
		Default = 0,
		None,
		Character,
		EllipsisCharacter
	}
}
