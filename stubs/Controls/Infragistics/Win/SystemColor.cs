// Stand-in for the absent part of the controls library: the system colours that a theme can give.
namespace Infragistics.Win
{
	public enum SystemColor
	{
		ActiveCaptionText,
		InactiveCaptionText,
	}
}
