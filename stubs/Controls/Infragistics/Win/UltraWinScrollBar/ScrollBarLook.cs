// Stand-in for the absent part of the controls library: the look of a control's scroll bars (its appearances live in the control's collection).
using System;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// The look of a control's scroll bars: its appearance, kept and serialized; a change of the
	/// appearance is passed on to the listeners of <see cref="SubObjectBase.SubObjectPropChanged"/>.
	/// </summary>
	[Serializable]
	public class ScrollBarLook : SubObjectBase, ISerializable
	{
		[NonSerialized]
		private AppearancesCollection appearances;
		private AppearanceBase appearance;

		public ScrollBarLook()
		{
		}

		public ScrollBarLook(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		protected ScrollBarLook(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				if (entry.Name == "Appearance")
					this.SetAppearance((AppearanceBase)Utils.DeserializeProperty(entry, typeof(AppearanceBase), null));
			}
		}

		/// <summary>Sets the control's appearances collection that the look belongs with.</summary>
		public void InitializeAppearances(AppearancesCollection appearances)
		{
			this.appearances = appearances;
		}

		/// <summary>The appearance of the scroll bars (made on first use).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.SetAppearance(new Appearance());
				return this.appearance;
			}
			set
			{
				if (object.ReferenceEquals(this.appearance, value))
					return;
				this.SetAppearance(value);
				this.NotifyPropChange("Appearance");
			}
		}

		private void SetAppearance(AppearanceBase value)
		{
			if (this.appearance != null)
				this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			this.appearance = value;
			if (this.appearance != null)
				this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}

		public override bool ShouldSerialize()
		{
			return this.appearance != null && this.appearance.ShouldSerialize();
		}

		public override void Reset()
		{
			if (this.appearance != null)
				this.appearance.Reset();
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (this.appearance != null && this.appearance.ShouldSerialize())
				Utils.SerializeProperty(info, "Appearance", this.appearance);
		}
	}
}
