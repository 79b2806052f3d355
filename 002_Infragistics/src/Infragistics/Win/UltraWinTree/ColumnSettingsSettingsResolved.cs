/*
 * Resolves the tab navigation of an UltraTreeColumnSettings object and caches it: a Default
 * setting becomes Cell, and any explicit setting is kept.
 */
using Infragistics.Win.Layout;

namespace Infragistics.Win.UltraWinTree
{
	#region ColumnSettingsSettingsResolved
	
	internal partial class ColumnSettingsSettingsResolved
	{
        #region Private Members

        private UltraTreeColumnSettings settings;


        private TabNavigation tabNavigation;

		#endregion Private Members

		#region Constructor
		
        internal ColumnSettingsSettingsResolved(UltraTreeColumnSettings settings)
		{
            this.settings = settings;			
		}
		#endregion Constructor

        #region TabNavigation

        internal TabNavigation TabNavigation
        {
            get
            {
                // Default marks the cache as unfilled. Once resolved, later reads return the
                // stored value without checking settings again. For example, settings of Default
                // yield Cell on every later read.
                if (this.tabNavigation == TabNavigation.Default)
                    this.tabNavigation = settings.TabNavigation != TabNavigation.Default ? settings.TabNavigation : TabNavigation.Cell;

                return this.tabNavigation;
            }
        } 
        #endregion TabNavigation
	}
	#endregion ColumnSettingsSettingsResolved 
}
