// Stand-in for the absent part of the controls library: an object whose settings can be customized in part.
namespace Infragistics.Shared
{
	/// <summary>An object whose settings can be customized in part (no caller asks it for more).</summary>
	public interface ISupportPartialCustomization
	{
	}
}
