// Stand-in for the absent part of the controls library: how far application styles apply to plain WinForms controls.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>How far application styles apply to the plain WinForms controls of a form.</summary>
	public enum ApplyAppStyling
	{
		Never,
		Off,
		Full,
	}
}
