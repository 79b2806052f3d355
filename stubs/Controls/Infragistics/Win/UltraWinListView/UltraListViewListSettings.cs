// Stand-in for the absent part of the controls library: the settings of the list view's List view.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinListView
{
	/// <summary>The settings of the List view: whether the items flow into several columns.</summary>
	[Serializable]
	public class UltraListViewListSettings : UltraListViewListSettingsBase, ISerializable
	{
		private bool multiColumn = true;

		internal UltraListViewListSettings(UltraListView control) : base(control)
		{
		}

		protected UltraListViewListSettings(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "MultiColumn")
					this.multiColumn = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.multiColumn);
			}
		}

		/// <summary>Whether the items flow into several columns.</summary>
		public bool MultiColumn
		{
			get { return this.multiColumn; }
			set
			{
				if (value == this.multiColumn)
					return;
				this.multiColumn = value;
				this.NotifyPropChange(PropertyIds.MultiColumn);
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
			if (!this.multiColumn)
				Utils.SerializeProperty(info, "MultiColumn", this.multiColumn);
		}
	}
}
