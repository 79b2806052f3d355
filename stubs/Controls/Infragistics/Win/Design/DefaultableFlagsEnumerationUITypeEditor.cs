// Stand-in for the absent part of the controls library: the designer's editor of a flags enumeration that can be left to its default.
using System.Drawing.Design;

namespace Infragistics.Win.Design
{
	/// <summary>The designer's editor of a flags enumeration that can be left to its default (plain property-grid editing).</summary>
	public class DefaultableFlagsEnumerationUITypeEditor : UITypeEditor
	{
	}
}
