// Stand-in for the absent part of the controls library: the colours of the Office 2007 view style.
namespace Infragistics.Win
{
	/// <summary>The colours of the Office 2007 view style; the stand-in gives the plain colours of <see cref="MicrosoftColorTable"/>.</summary>
	public class Office2007ColorTable : MicrosoftColorTable
	{
		private static readonly Office2007ColorTable colors = new Office2007ColorTable();

		/// <summary>The table that the view style draws with.</summary>
		public static Office2007ColorTable Colors
		{
			get { return colors; }
		}

		/// <summary>The colour scheme in use (the stand-in has one: Blue).</summary>
		public static Office2007ColorScheme ColorSchemeResolved
		{
			get { return Office2007ColorScheme.Blue; }
		}
	}
}
