// Stand-in for the absent part of the controls library: the colours of the Windows Vista view style.
namespace Infragistics.Win
{
	/// <summary>The colours of the Windows Vista view style; the stand-in gives the plain colours of <see cref="MicrosoftColorTable"/>.</summary>
	public class WindowsVistaColorTable : MicrosoftColorTable
	{
		private static readonly WindowsVistaColorTable colors = new WindowsVistaColorTable();

		/// <summary>Raised when the colour scheme changes (the stand-in's colours never change, so it is not raised).</summary>
		public static event System.EventHandler ColorSchemeChanged;

		/// <summary>The table that the view style draws with.</summary>
		public static WindowsVistaColorTable Colors
		{
			get { return colors; }
		}
	}
}
