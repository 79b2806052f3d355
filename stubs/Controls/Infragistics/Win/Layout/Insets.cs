// Stand-in for the absent part of the controls library: the space kept free around an item in its cell.
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Design.TypeConverters;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.Layout
{
	/// <summary>The space kept free around an item in its cell; a change is told as <see cref="LayoutPropertyIds.Insets"/>.</summary>
	[Serializable]
	[TypeConverter(typeof(SubObjectConverter))]
	public class Insets : SubObjectBase, ISerializable
	{
		private int left;
		private int top;
		private int right;
		private int bottom;

		public Insets()
		{
		}

		public Insets(int left, int top, int right, int bottom)
		{
			this.left = left;
			this.top = top;
			this.right = right;
			this.bottom = bottom;
		}

		protected Insets(SerializationInfo info, StreamingContext context)
		{
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Left": this.left = (int)Utils.DeserializeProperty(entry, typeof(int), 0); break;
					case "Top": this.top = (int)Utils.DeserializeProperty(entry, typeof(int), 0); break;
					case "Right": this.right = (int)Utils.DeserializeProperty(entry, typeof(int), 0); break;
					case "Bottom": this.bottom = (int)Utils.DeserializeProperty(entry, typeof(int), 0); break;
				}
			}
		}

		public int Left
		{
			get { return this.left; }
			set { this.Set(ref this.left, value); }
		}

		public int Top
		{
			get { return this.top; }
			set { this.Set(ref this.top, value); }
		}

		public int Right
		{
			get { return this.right; }
			set { this.Set(ref this.right, value); }
		}

		public int Bottom
		{
			get { return this.bottom; }
			set { this.Set(ref this.bottom, value); }
		}

		public override bool ShouldSerialize()
		{
			return this.left != 0 || this.top != 0 || this.right != 0 || this.bottom != 0;
		}

		public override void Reset()
		{
			this.left = this.top = this.right = this.bottom = 0;
			this.NotifyPropChange(LayoutPropertyIds.Insets);
		}

		public override string ToString()
		{
			return this.left + ", " + this.top + ", " + this.right + ", " + this.bottom;
		}

		private void Set(ref int field, int value)
		{
			if (field == value)
				return;
			field = value;
			this.NotifyPropChange(LayoutPropertyIds.Insets);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			Utils.SerializeProperty(info, "Left", this.left);
			Utils.SerializeProperty(info, "Top", this.top);
			Utils.SerializeProperty(info, "Right", this.right);
			Utils.SerializeProperty(info, "Bottom", this.bottom);
		}
	}
}
