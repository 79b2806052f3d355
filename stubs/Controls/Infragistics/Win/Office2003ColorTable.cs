// Stand-in for the absent part of the controls library: the colours of the Office 2003 view style.
namespace Infragistics.Win
{
	/// <summary>The colours of the Office 2003 view style; the stand-in gives the plain colours of <see cref="MicrosoftColorTable"/>.</summary>
	public class Office2003ColorTable : MicrosoftColorTable
	{
		private static readonly Office2003ColorTable colors = new Office2003ColorTable();

		/// <summary>The table that the view style draws with.</summary>
		public static Office2003ColorTable Colors
		{
			get { return colors; }
		}
	}
}
