// Stand-in for the absent part of the controls library: the order in which style and control settings are used.
namespace Infragistics.Win.AppStyling
{
	/// <summary>The order in which the application style and the control's own settings are used.</summary>
	public enum ResolutionOrder
	{
		/// <summary>Neither is used.</summary>
		None,
		/// <summary>Only the control's settings are used.</summary>
		ControlOnly,
	}
}
