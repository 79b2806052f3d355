// Stand-in for the absent part of the controls library: what gives an image-and-text element its text.
namespace Infragistics.Win
{
	/// <summary>Gives an <see cref="ImageAndTextUIElement"/> its text.</summary>
	public interface IUIElementImageAndTextProvider
	{
		string Text { get; }
	}
}
