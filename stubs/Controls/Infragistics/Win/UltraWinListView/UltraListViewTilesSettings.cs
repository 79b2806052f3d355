// Stand-in for the absent part of the controls library: the settings of the list view's Tiles view (kept only as saved data; the plain view shows the details view).
using System;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The settings of the Tiles view, read back from saved control settings.</summary>
	[Serializable]
	public class UltraListViewTilesSettings : UltraListViewSettingsBase, ISerializable
	{
		protected UltraListViewTilesSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}
	}
}
