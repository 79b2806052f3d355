// Stand-in for the absent part of the controls library: a component that application styles apply to.
namespace Infragistics.Win.AppStyling
{
	/// <summary>A component that application styles apply to.</summary>
	public interface ISupportAppStyling
	{
		/// <summary>The style role of the component (null when none).</summary>
		ComponentRole ComponentRole { get; }
	}
}
