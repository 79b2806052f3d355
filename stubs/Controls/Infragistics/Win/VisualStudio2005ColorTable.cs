// Stand-in for the absent part of the controls library: the colours of the Visual Studio 2005 view style.
namespace Infragistics.Win
{
	/// <summary>The colours of the Visual Studio 2005 view style; the stand-in gives the plain colours of <see cref="MicrosoftColorTable"/>.</summary>
	public class VisualStudio2005ColorTable : MicrosoftColorTable
	{
		private static readonly VisualStudio2005ColorTable colors = new VisualStudio2005ColorTable();

		/// <summary>The table that the view style draws with.</summary>
		public static VisualStudio2005ColorTable Colors
		{
			get { return colors; }
		}
	}
}
