// Stand-in for the absent part of the controls library: the page of one tab.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The page of one tab: the controls shown while the tab is selected.</summary>
	public class UltraTabPageControl : Panel
	{
		/// <summary>The tab whose page this is (null when none).</summary>
		public UltraTab Tab { get; internal set; }
	}
}
