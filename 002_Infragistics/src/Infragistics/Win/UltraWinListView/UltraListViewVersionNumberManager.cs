namespace Infragistics.Win.UltraWinListView
{
    // internal class that contains ItemTextSizeVersion, GroupItemsCollectionVersion, and SubItemsCollection
    // version numbers to keep things in sync
    internal class UltraListViewVersionNumberManager
    {
		/// <summary>
		/// The value DirtyVersionNumber steps over, so no version number held here ever equals
		/// UltraListViewItemVersionNumbers.dirtyNumber.
		/// </summary>
		static readonly int notUsedNumber = UltraListViewItemVersionNumbers.dirtyNumber;
		
		#region Fields

		public int ItemTextSizeVersion;
        public int GroupItemsCollectionVersion;
        public int GroupItemsSortCollectionVersion;
        public int SubItemsCollectionVersion;
        public bool SuspendCollectionUpdates;

        #endregion // Fields

        #region Methods

        /// <summary>
        /// Dirties the version number by incrementing by 1. If the number that is being dirtied is the notUsedNumber, we need to 
        /// increment the number by an additional 1, so we dont accidentally clean it. If we reached in int.MaxValue, we need to go back to the min)
		/// </summary>
        public void DirtyVersionNumber( ref int versionNumber )
        {
			// Wraps explicitly from int.MaxValue to int.MinValue, so dirtying never throws even
			// under checked arithmetic. If the wrapped or incremented value lands on
			// notUsedNumber, it moves one further.
			if ( versionNumber == int.MaxValue )
				versionNumber = int.MinValue;
			else
				versionNumber++;

			if ( versionNumber == notUsedNumber )
				versionNumber++;
        }

        /// <summary>
        /// Every version moves on together, and each one skips notUsedNumber.
        /// </summary>
        public void DirtyAll()
        {
            this.DirtyVersionNumber( ref this.ItemTextSizeVersion );
            this.DirtyVersionNumber( ref this.GroupItemsCollectionVersion );
            this.DirtyVersionNumber( ref this.GroupItemsSortCollectionVersion );
            this.DirtyVersionNumber( ref this.SubItemsCollectionVersion );
        }

        #endregion // Methods
    }
}
