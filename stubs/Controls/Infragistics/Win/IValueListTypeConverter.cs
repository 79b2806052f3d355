// Stand-in for the absent part of the controls library: the designer's converter of a value list property.
using System.ComponentModel;

namespace Infragistics.Win
{
	/// <summary>The designer's converter of a value list property (standard conversions only).</summary>
	public class IValueListTypeConverter : TypeConverter
	{
	}
}
