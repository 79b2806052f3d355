// Stand-in for the absent part of the controls library: a control that can show a glass area.
namespace Infragistics.Win
{
	/// <summary>A control that can show part of its area as glass.</summary>
	public interface ISupportGlass
	{
		/// <summary>Whether the control has a transparent (glass) region.</summary>
		bool HasTransparentRegion { get; }
	}
}
