// Stand-in for the absent part of the controls library: the colours of the scenic ribbon view style.
namespace Infragistics.Win
{
	/// <summary>The colours of the scenic ribbon view style; the stand-in gives the plain colours of <see cref="MicrosoftColorTable"/>.</summary>
	public class ScenicRibbonColorTable : MicrosoftColorTable
	{
		private static readonly ScenicRibbonColorTable colors = new ScenicRibbonColorTable();

		/// <summary>The table that the view style draws with.</summary>
		public static ScenicRibbonColorTable Colors
		{
			get { return colors; }
		}
	}
}
