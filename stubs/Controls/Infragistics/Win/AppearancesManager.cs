// Stand-in for the absent part of the controls library: the appearances of a settings object, by index.
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// The appearances of a settings object by index, each made on first use. A change of an
	/// appearance is told with the property id given for its index. The set appearances
	/// round-trip through serialization.
	/// </summary>
	[Serializable]
	public class AppearancesManager : SubObjectBase, ISerializable
	{
		private readonly Enum[] propIds;
		private readonly AppearanceBase[] appearances;
		[NonSerialized]
		private AppearancesCollection appearancesCollection;

		public AppearancesManager(Enum[] propIds)
		{
			if (propIds == null)
				throw new ArgumentNullException("propIds");
			this.propIds = propIds;
			this.appearances = new AppearanceBase[propIds.Length];
		}

		protected AppearancesManager(SerializationInfo info, StreamingContext context)
		{
			this.propIds = Array.ConvertAll((object[])info.GetValue("PropIds", typeof(object[])), id => (Enum)id);
			this.appearances = new AppearanceBase[this.propIds.Length];
			foreach (SerializationEntry entry in info)
			{
				int index;
				if (entry.Name.StartsWith("Appearance", StringComparison.Ordinal)
					&& int.TryParse(entry.Name.Substring("Appearance".Length), out index) && index >= 0 && index < this.appearances.Length)
				{
					this.SetAppearance(index, (AppearanceBase)Utils.DeserializeProperty(entry, typeof(AppearanceBase), null));
				}
			}
		}

		/// <summary>The control's shared appearances (may be null).</summary>
		public AppearancesCollection Appearances
		{
			get { return this.appearancesCollection; }
			set { this.appearancesCollection = value; }
		}

		/// <summary>
		/// Hands the manager the control's shared appearances and its property ids again (after it
		/// was read from a stream); ids of another count are ignored.
		/// </summary>
		public void Initialize(AppearancesCollection appearances, Enum[] propIds)
		{
			this.appearancesCollection = appearances;
			if (propIds != null && propIds.Length == this.propIds.Length)
				Array.Copy(propIds, this.propIds, propIds.Length);
		}

		/// <summary>The appearance with the index (made on first use).</summary>
		public AppearanceBase GetAppearance(int index)
		{
			if (this.appearances[index] == null)
				this.SetAppearance(index, new Appearance());
			return this.appearances[index];
		}

		public void SetAppearance(int index, AppearanceBase appearance)
		{
			AppearanceBase old = this.appearances[index];
			if (old == appearance)
				return;
			if (old != null)
				old.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearances[index] = appearance;
			if (appearance != null)
				appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.NotifyPropChange(this.propIds[index]);
		}

		/// <summary>Whether the appearance with the index has been made.</summary>
		public bool HasAppearance(int index)
		{
			return this.appearances[index] != null;
		}

		public bool ShouldSerializeAppearance(int index)
		{
			return this.appearances[index] != null && this.appearances[index].ShouldSerialize();
		}

		public void ResetAppearance(int index)
		{
			if (this.appearances[index] != null)
				this.appearances[index].Reset();
		}

		public override bool ShouldSerialize()
		{
			for (int i = 0; i < this.appearances.Length; i++)
			{
				if (this.ShouldSerializeAppearance(i))
					return true;
			}
			return false;
		}

		public override void Reset()
		{
			for (int i = 0; i < this.appearances.Length; i++)
				this.ResetAppearance(i);
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			int index = Array.IndexOf(this.appearances, propChange.Source);
			if (index >= 0)
				this.NotifyPropChange(this.propIds[index], propChange);
		}

		protected override void OnDispose()
		{
			for (int i = 0; i < this.appearances.Length; i++)
			{
				if (this.appearances[i] != null)
					this.appearances[i].SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			}
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The ids go as boxed values: an Enum[] (an array of an abstract type) does not load under mono.
			info.AddValue("PropIds", Array.ConvertAll(this.propIds, id => (object)id), typeof(object[]));
			for (int i = 0; i < this.appearances.Length; i++)
			{
				if (this.ShouldSerializeAppearance(i))
					Utils.SerializeProperty(info, "Appearance" + i, this.appearances[i]);
			}
		}
	}
}
