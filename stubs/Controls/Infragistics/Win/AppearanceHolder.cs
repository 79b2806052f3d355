// Stand-in for the absent part of the controls library: holds one appearance of a settings object.
using System;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Holds one appearance of a settings object: made on first use, or set (for example to one
	/// of the control's shared <see cref="Collection"/>). A change of the appearance is passed on.
	/// </summary>
	[Serializable]
	public class AppearanceHolder : SubObjectBase
	{
		private AppearanceBase appearance;
		[NonSerialized]
		private AppearancesCollection collection;

		/// <summary>The control's shared appearances (may be null).</summary>
		public AppearancesCollection Collection
		{
			get { return this.collection; }
			set { this.collection = value; }
		}

		/// <summary>The held appearance (made on first use).</summary>
		public AppearanceBase Appearance
		{
			get
			{
				if (this.appearance == null)
					this.Appearance = new Appearance();
				return this.appearance;
			}
			set
			{
				if (this.appearance == value)
					return;
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearance = value;
				if (this.appearance != null)
					this.appearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				this.NotifyPropChange(AppearancePropIds.Appearance);
			}
		}

		/// <summary>The held appearance, the source of the notices the holder passes on (null when none).</summary>
		public AppearanceBase RootAppearance
		{
			get { return this.appearance; }
		}

		/// <summary>Whether an appearance is held.</summary>
		public bool HasAppearance
		{
			get { return this.appearance != null; }
		}

		/// <summary>
		/// A new holder of the same collection with a copy of the held appearance; an appearance of
		/// the shared collection stays shared (the copy holds the same one).
		/// </summary>
		public AppearanceHolder Clone()
		{
			AppearanceHolder clone = new AppearanceHolder();
			clone.collection = this.collection;
			if (this.appearance != null)
			{
				bool shared = this.collection != null && this.collection.Contains(this.appearance);
				clone.Appearance = shared ? this.appearance : (AppearanceBase)this.appearance.Clone();
			}
			return clone;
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

		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			this.PassOnPropChange(propChange);
		}
	}
}
