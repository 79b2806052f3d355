// Stand-in for the absent part of the controls library: the type converter that shows a settings object expanded in a property grid.
using System.ComponentModel;

namespace Infragistics.Shared.Design.TypeConverters
{
	/// <summary>Shows a settings object (such as a layout constraint or insets) expanded in a property grid.</summary>
	public class SubObjectConverter : ExpandableObjectConverter
	{
	}
}
