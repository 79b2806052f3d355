// Stand-in for the absent part of the controls library: the colours of the Office 2010 view style.
namespace Infragistics.Win
{
	/// <summary>The colours of the Office 2010 view style; the stand-in gives the plain colours of <see cref="MicrosoftColorTable"/>.</summary>
	public class Office2010ColorTable : MicrosoftColorTable
	{
		private static readonly Office2010ColorTable colors = new Office2010ColorTable();

		/// <summary>The table that the view style draws with.</summary>
		public static Office2010ColorTable Colors
		{
			get { return colors; }
		}

		/// <summary>The colour scheme in use (the stand-in has one: Blue).</summary>
		public static Office2010ColorScheme ColorSchemeResolved
		{
			get { return Office2010ColorScheme.Blue; }
		}
	}
}
