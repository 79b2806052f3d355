// Stand-in for the absent part of the controls library: the kind of setting an enum image is shown for.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>The kind of setting an enum image is shown for.</summary>
	internal enum EnumImageContext
	{
		Generic,
		Bold,
		Italic,
		Underline,
		Strikeout,
		Gradient,
		Hatch,
	}
}
