// Stand-in for the absent part of the controls library: the scrolling content control of a pager (plain: a panel).
using System.Windows.Forms;

namespace Infragistics.Win.Pager
{
	public class UltraPagerContentControl : Panel
	{
	}
}
