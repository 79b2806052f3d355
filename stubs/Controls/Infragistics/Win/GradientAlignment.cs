// Stand-in for the absent part of the controls library: the area a gradient spans.
namespace Infragistics.Win
{
	/// <summary>The area a gradient spans.</summary>
	public enum GradientAlignment
	{
		Default,
		Element,
		Client,
		Container,
		Form,
	}
}
