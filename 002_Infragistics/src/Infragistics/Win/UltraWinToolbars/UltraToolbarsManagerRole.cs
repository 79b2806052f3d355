using System.ComponentModel;

using Infragistics.Win;
using Infragistics.Win.AppStyling;
using Infragistics.Win.AppStyling.Definitions;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// The UltraToolbarsManagerRole implements the <see cref="ComponentRole"/> member for the 
    /// <see cref="UltraToolbarsManager"/> ui element delegate.
    /// </summary>
    public class UltraToolbarsManagerRole : ComponentRole
    {
        #region Constants

        internal const string TOOLBARSMANAGER_ROLE_NAME = "UltraToolbarsManager";

        #endregion // Constants

        #region Member Variables

        private UltraToolbarsManager manager;
        private string[] cachedRoleNames;
        #endregion // Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UltraToolbarsManagerRole class.
        /// </summary>
        /// <param name="manager">The <see cref="UltraToolbarsManager"/> instance that this role represents.</param>
        public UltraToolbarsManagerRole(UltraToolbarsManager manager)
            : base(manager, TOOLBARSMANAGER_ROLE_NAME)
        {
            this.manager = manager;

            // The role gets a fair amount of property cache requests.
            //
            this.PropertiesCacheCount = 15;
        }

        #endregion //Constructors

        #region Base Overrides

        #region Manager

        /// <summary>
        /// Gets the <see cref="UltraToolbarsManager"/> instance that this role represents.
        /// </summary>
        public UltraToolbarsManager Manager
        {
            get { return this.manager; }
        }

        #endregion // Manager

        #region GetRoleNames

        /// <summary>
        /// Gets an array of the names of all other roles that the parent component responds to.
        /// </summary>
        /// <returns>Returns a list of roles.</returns>
        protected override string[] GetRoleNames()
        {
            // Cache the list of roles, they will not change but will get called
            // a ton of times.
            if (this.cachedRoleNames == null)
            {
                // The role names are fetched once per role instance and then reused for every
                // later call.
                this.cachedRoleNames = StyleUtils.GetSortedRoleNamesForCaching();
            }

            return this.cachedRoleNames;
        }
        #endregion // GetRoleNames

        #region OnStyleChanged

        /// <summary>
        /// Called when the style has been changed.
        /// </summary>
        protected override void OnStyleChanged()
        {
            // Ensure the Ribbon and ApplicationMenu are receive a style change notification
            if (this.manager.HasRibbon)
                this.manager.Ribbon.DirtyAllMetrics();

            // Dirty all the UIElements
            //
            this.manager.DirtyAllElements();
        }
        #endregion // OnStyleChanged

        #region OnStyleCachedCleared

        /// <summary>
        /// Called after the StyleCache is cleared.
        /// </summary>
        protected override void OnStyleCachedCleared()
        {
            this.manager.SynchronizeToolbarFormBorderStyle();
        }
        #endregion //OnStyleCachedCleared
        #region SynchronizingObject

        /// <summary>
        /// Returns the object that should be used for Invoking and BeginInvoking methods prior to any other appearance resolution.
        /// </summary>
        /// <returns><see langword="null"/> or an ISynchronizeInvoke object to be used for invoking and dirtying elements.</returns>
        protected override ISynchronizeInvoke SynchronizingObject
        {
            get
            {
                // Invoking is marshaled onto the container the manager docks in, and this may be
                // null.
                return this.manager.DockWithinContainer;
            }
        }

        #endregion //SynchronizingObject

        #endregion // Base Overrides

    }
}
