// Stand-in for the absent part of the controls library: the style settings of one plain WinForms control.
namespace Infragistics.Win.AppStyling.Runtime
{
	/// <summary>Whether application styles apply to one plain WinForms control.</summary>
	public class InboxControlStyleSettings
	{
		public InboxControlStyleSettings(DefaultableBoolean applyAppStyling)
		{
		}
	}
}
