// Stand-in for the absent part of the controls library: the last defaults of the list view's column headers.
namespace Infragistics.Win.UltraWinListView
{
	internal static class ColumnUltimateDefaults
	{
		internal static readonly UIElementBorderStyle ColumnHeaderBorderStyle = UIElementBorderStyle.RaisedSoft;
		internal static readonly HeaderStyle ColumnHeaderStyle = HeaderStyle.Standard;
	}
}
