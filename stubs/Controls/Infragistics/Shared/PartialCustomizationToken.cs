// Stand-in for the absent part of the controls library: the token of a partial customization.
namespace Infragistics.Shared
{
	/// <summary>Marks a partial customization in progress (no caller asks it for more).</summary>
	public sealed class PartialCustomizationToken
	{
	}
}
