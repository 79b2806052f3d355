// Stand-in for the absent part of the controls library: an element that can be drawn over a glass area.
namespace Infragistics.Win
{
	/// <summary>An element that can be drawn over the glass area of a form.</summary>
	public interface IElementSupportsGlass
	{
		/// <summary>Whether the element's text is drawn with a glow.</summary>
		bool ShouldDrawTextWithGlow { get; }

		/// <summary>Whether the element lies over a glass area.</summary>
		bool SupportsGlass { get; }
	}
}
