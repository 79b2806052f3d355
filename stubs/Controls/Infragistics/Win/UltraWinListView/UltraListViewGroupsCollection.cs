// Stand-in for the absent part of the controls library: the groups of a list view, as read back from saved control settings.
using System;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The groups of a list view, read back from saved control settings.</summary>
	[Serializable]
	public class UltraListViewGroupsCollection : KeyedSubObjectsCollectionBase
	{
	}
}
