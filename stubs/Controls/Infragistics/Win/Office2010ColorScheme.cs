// Stand-in for the absent part of the controls library: the colour schemes of the Office 2010 view style.
namespace Infragistics.Win
{
	public enum Office2010ColorScheme
	{
		Blue,
		Black,
	}
}
