// Stand-in for the absent part of the controls library: the base of the appearance objects.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// The colours, images, alignments and cursor that an element is drawn with. Every change is
	/// told through <see cref="SubObjectBase.SubObjectPropChanged"/> with an <see cref="AppearancePropIds"/> id.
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

		public abstract Color BackColor2 { get; set; }

		public abstract Color BackColorDisabled { get; set; }

		public abstract Color BackColorDisabled2 { get; set; }

		public abstract Color ForeColor { get; set; }

		public abstract Color ForeColorDisabled { get; set; }

		public abstract Color BorderColor { get; set; }

		public abstract Color BorderColor2 { get; set; }

		public abstract Color BorderColor3DBase { get; set; }

		public abstract GradientStyle BackGradientStyle { get; set; }

		public abstract GradientAlignment BackGradientAlignment { get; set; }

		public abstract BackHatchStyle BackHatchStyle { get; set; }

		public abstract Alpha BackColorAlpha { get; set; }

		public abstract Alpha BorderAlpha { get; set; }

		public abstract Alpha ThemedElementAlpha { get; set; }

		public abstract Alpha ImageAlpha { get; set; }

		public abstract object Image { get; set; }

		public abstract HAlign ImageHAlign { get; set; }

		public abstract VAlign ImageVAlign { get; set; }

		public abstract Image ImageBackground { get; set; }

		public abstract ImageBackgroundStyle ImageBackgroundStyle { get; set; }

		public abstract ImageBackgroundOrigin ImageBackgroundOrigin { get; set; }

		public abstract ImageBackgroundStretchMargins ImageBackgroundStretchMargins { get; set; }

		public abstract HAlign TextHAlign { get; set; }

		public abstract VAlign TextVAlign { get; set; }

		public abstract Cursor Cursor { get; set; }

		/// <summary>The vertical text alignment by its name (as designers write it).</summary>
		public string TextVAlignAsString
		{
			get { return this.TextVAlign.ToString(); }
			set { this.TextVAlign = (VAlign)Enum.Parse(typeof(VAlign), value, true); }
		}

		/// <summary>The horizontal text alignment by its name (as designers write it).</summary>
		public string TextHAlignAsString
		{
			get { return this.TextHAlign.ToString(); }
			set { this.TextHAlign = (HAlign)Enum.Parse(typeof(HAlign), value, true); }
		}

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
