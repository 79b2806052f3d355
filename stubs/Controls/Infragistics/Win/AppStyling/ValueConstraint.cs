// Stand-in for the absent part of the controls library: a limit on the values of a custom style property.
namespace Infragistics.Win.AppStyling
{
	/// <summary>A limit on the values of a custom style property.</summary>
	public class ValueConstraint
	{
	}
}
