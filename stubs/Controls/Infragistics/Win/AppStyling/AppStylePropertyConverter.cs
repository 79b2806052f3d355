// Stand-in for the absent part of the controls library: converts a custom style property's value to and from text.
using System.ComponentModel;

namespace Infragistics.Win.AppStyling
{
	/// <summary>Converts a custom style property's value to and from its text in a style.</summary>
	public class AppStylePropertyConverter : TypeConverter
	{
	}
}
