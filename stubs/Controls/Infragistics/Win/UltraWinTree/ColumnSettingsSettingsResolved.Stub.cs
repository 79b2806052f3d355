// Stand-in for the absent part of the controls library: the missing half of the tree's resolved column settings.
namespace Infragistics.Win.UltraWinTree
{
	internal partial class ColumnSettingsSettingsResolved
	{
		/// <summary>Whether the columns are sized to fill the tree's width.</summary>
		internal bool AutoFitColumns
		{
			get
			{
				AutoFitColumns autoFit = this.settings.AutoFitColumns;
				return autoFit != Infragistics.Win.UltraWinTree.AutoFitColumns.Default && autoFit != Infragistics.Win.UltraWinTree.AutoFitColumns.None;
			}
		}

		/// <summary>Whether the Outlook Express view shows the column labels in a header area of their own.</summary>
		internal bool HasSeparateHeaderAreaInOutlookExpressViewStyle
		{
			get
			{
				UltraTreeColumnSet columnSet = this.settings.RootColumnSet;
				return columnSet != null && columnSet.HasColumns && columnSet.SettingsResolved.HeadersInSeparateArea;
			}
		}
	}
}
