// Stand-in for the absent part of the controls library: the base of the appearance objects.
using System;
using System.Drawing;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours, image and alignments that an element is drawn with. Every change is told
	/// through <see cref="SubObjectBase.SubObjectPropChanged"/> with an <see cref="AppearancePropIds"/> id.
	/// </summary>
	[Serializable]
	public abstract class AppearanceBase : KeyedSubObjectBase, ICloneable
	{
		protected AppearanceBase()
		{
		}

		protected AppearanceBase(string key) : base(key)
		{
		}

		public abstract Color BackColor { get; set; }

		public abstract Color ForeColor { get; set; }

		public abstract Color BorderColor { get; set; }

		public abstract object Image { get; set; }

		public abstract HAlign ImageHAlign { get; set; }

		public abstract VAlign ImageVAlign { get; set; }

		public abstract HAlign TextHAlign { get; set; }

		public abstract VAlign TextVAlign { get; set; }

		/// <summary>Whether every property in <paramref name="props"/> is set.</summary>
		public abstract bool HasPropertyBeenSet(AppearancePropFlags props);

		/// <summary>
		/// Copies the set properties that are still asked for into <paramref name="appearance"/>
		/// and takes them off <paramref name="requestedProps"/>.
		/// </summary>
		public abstract void MergeData(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);

		public abstract object Clone();
	}
}
