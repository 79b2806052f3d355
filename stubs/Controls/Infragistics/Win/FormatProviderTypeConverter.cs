// Stand-in for the absent part of the controls library: the designer's converter of a format provider property.
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>The designer's converter of a format provider property (standard conversions only).</summary>
	public class FormatProviderTypeConverter : TypeConverter
	{
	}
}
