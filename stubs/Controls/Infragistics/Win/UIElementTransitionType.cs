// Stand-in for the absent part of the controls library: how an element changes from one look to the next.
namespace Infragistics.Win
{
	public enum UIElementTransitionType
	{
		None,
		Fade,
	}
}
