// Stand-in for the absent part of the controls library: the notice that the Office 2007 colour scheme changed.
namespace Infragistics.Win
{
	/// <summary>Tells the controls that the Office 2007 colour scheme changed.</summary>
	public static class Office2007ColorSchemeChangedNotifier
	{
		/// <summary>Raised when the colour scheme changes (the stand-in has one fixed scheme, so it is not raised).</summary>
		public static event System.EventHandler ColorSchemeChanged;
	}
}
