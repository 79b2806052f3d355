// Stand-in for the absent part of the controls library: the area a tiled background image starts from.
namespace Infragistics.Win
{
	/// <summary>The area a tiled background image starts from.</summary>
	public enum ImageBackgroundOrigin
	{
		Default,
		Relative,
		Client,
		Container,
		Form,
	}
}
