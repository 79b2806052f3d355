/*
 * Models process states for display. ProcState pairs a name with a description, takes its colors
 * from ProcStateColors based on the name, and lets custom colors override them.
 * ProcStateColors.GetBy sorts a name by leading letter or suffix into shared ColorDefinition
 * values. A ColorDefinition without an explicit foreground picks white or black from how dark its
 * background is. ProcStates is a list of ProcState with two lazily built shared lists, Basic and
 * Common, and IncludingCommon merges this list into a copy of Common by case-insensitive name.
 * ProcStateCol is a separate immutable name and description pair with the same name-only equality.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using VALSALOR.Tools;
using VALSALOR.Tools.OrderedPropertyGrid;
using Microsoft.VisualBasic.CompilerServices;

namespace VALSALOR.PlmJobManager.JobServer.ProcessState
{
	/// <summary>
	/// Equality looks only at the name and ignores case, using Operators.CompareString with text
	/// comparison; description and colors don't count. So ProcState("d") equals ProcState("D",
	/// "Done").
	/// </summary>
	[TypeConverter(typeof(VALSALOR.Tools.OrderedPropertyGrid.PropertySorter))]
	public class ProcState : IEquatable<ProcState>
	{
		private string Name_lp = "";
		private string description_lp = "";
		/// <summary>
		/// Color.Empty means no override; GetBy applies a custom color only when it differs from
		/// Empty.
		/// </summary>
		private System.Drawing.Color CustomBackgroundColor_lp = System.Drawing.Color.Empty;
		private System.Drawing.Color CustomForegroundColor_lp = System.Drawing.Color.Empty;

		public ProcState() : this("")
		{
		}

		public ProcState(string name) : this(name, "")
		{
		}

		public ProcState(string name, string description)
		{
			this.Name = name;
			this.Description = description;
		}

		/// <summary>
		/// The dash name starts with none of the recognized letters, so a separator is colored as
		/// Unknown. Each call makes a new instance, yet all separators compare equal by name.
		/// </summary>
		public static ProcState Separator()
		{
			ProcState ps = new ProcState("- - - - - - - - - - - - - - - - - - - -");
			return ps;
		}


		[Category("Basic"), Description("The Name of the Process State"), PropertyOrder(10)]
		public string Name
		{
			get
			{
				return Name_lp;
			}
			set
			{
				Name_lp = value;
			}
		}

		[Category("Basic")]
		[Description("The Description of the Process State")]
		[PropertyOrder(20)]
		public string Description
		{
			get
			{
				return description_lp;
			}
			set
			{
				description_lp = value;
			}
		}

		/// <summary>
		/// Recomputed on every read, so a renamed state or a changed custom color shows up at once.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore()]
		public ProcStateColors.ColorDefinition Colors
		{
			get
			{
				return ProcStateColors.GetBy(this);
			}
		}

		[Category("Colors")]
		[PropertyOrder(30)]
		[XmlIgnore()]
		[Description("overrides the computed background color based on the Process State Name")]
		public Color CustomBackgroundColor
		{
			get
			{
				return CustomBackgroundColor_lp;
			}
			set
			{
				CustomBackgroundColor_lp = value;
			}
		}

		/// <summary>
		/// The Color properties are XmlIgnore'd. This string pair is not, and is hidden from the
		/// grid, so the custom color goes through XML serialization as an HTML color string via
		/// ColorTranslator. The foreground pair below works the same way.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string CustomBackgroundColorHtml
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(this.CustomBackgroundColor);
			}
			set
			{
				this.CustomBackgroundColor = System.Drawing.ColorTranslator.FromHtml(value);
			}
		}

		[Category("Colors")]
		[PropertyOrder(40)]
		[XmlIgnore()]
		[Description("The computed background color based on the Process State Name")]
		public Color BackgroundColor
		{
			get
			{
				ProcStateColors.ColorDefinition BackgroundColorIntern = this.Colors;
				return BackgroundColorIntern.Background;
			}
		}

		[Category("Colors")]
		[PropertyOrder(50)]
		[XmlIgnore()]
		[Description("overrides the computed foreground color based on the Process State Name")]
		public Color CustomForegroundColor
		{
			get
			{
				return CustomForegroundColor_lp;
			}
			set
			{
				CustomForegroundColor_lp = value;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public string CustomForegroundColorHtml
		{
			get
			{
				return System.Drawing.ColorTranslator.ToHtml(this.CustomForegroundColor);
			}
			set
			{
				this.CustomForegroundColor = System.Drawing.ColorTranslator.FromHtml(value);
			}
		}

		[Category("Colors")]
		[PropertyOrder(60)]
		[XmlIgnore()]
		[Description("The computed foreground color based on the Process State Name")]
		public Color ForegroundColor
		{
			get
			{
				ProcStateColors.ColorDefinition BackgroundColorIntern = this.Colors;
				return BackgroundColorIntern.Foreground;
			}
		}

		public override string ToString()
		{
			return this.DisplayText;
		}

		/// <summary>
		/// Example: Name "N" with Description "not.Proc." gives "N (not.Proc.)"; an empty
		/// description gives the name alone.
		/// </summary>
		[XmlIgnore()]
		public string DisplayText
		{
			get
			{
				if (!string.IsNullOrEmpty(this.Description))
				{
					return string.Format("{0} ({1})", this.Name, this.Description);
				}
				else
				{
					return this.Name;
				}
			}
		}

		public override bool Equals(object other)
		{
			if (other == null || !(other is ProcState))
			{
				return false;
			}
			ProcState otherPc = (ProcState)other;

			return Operators.CompareString(this.Name, otherPc.Name, true) == 0;
		}

		/// <summary>
		/// Backs the IEquatable implementation with the same rule as Equals(object); null gives
		/// false.
		/// </summary>
		public virtual bool EquatableEquals(ProcState other)
		{
			if (other == null)
			{
				return false;
			}

			return Operators.CompareString(this.Name, other.Name, true) == 0;
		}

		bool IEquatable<ProcState>.Equals(ProcState other)
		{
			return this.EquatableEquals(other);
		}

	}

	/// <summary>
	/// This is a read-only name and description pair. The name-only comparison here and in
	/// EqualityComparer ignores case, and so does GetHashCode there.
	/// </summary>
	public class ProcStateCol : IEquatable<ProcStateCol>
	{
		/// <summary>
		/// Example: "d.ok" and "D.OK" count as equal here and also hash alike.
		/// </summary>
		internal class EqualityComparer : System.Collections.Generic.IEqualityComparer<ProcStateCol>
		{
			public bool Equals(ProcStateCol x, ProcStateCol y)
			{
				return Operators.CompareString(x.Name, y.Name, true) == 0;
			}

			public int GetHashCode(ProcStateCol obj)
			{
				return StringComparer.CurrentCultureIgnoreCase.GetHashCode(obj.Name);
			}
		}

		public readonly string Name;

		public readonly string Description;

		public ProcStateCol() : this("", "")
		{
		}

		/// <summary>
		/// With one argument the name doubles as the description, so ToString, which returns
		/// Description, shows the name.
		/// </summary>
		public ProcStateCol(string name) : this(name, name)
		{
		}

		public ProcStateCol(string name, string description)
		{
			this.Name = name;
			this.Description = description;
		}

		public override string ToString()
		{
			return this.Description;
		}

		public override bool Equals(object other)
		{
			if (other == null || !(other is ProcStateCol))
			{
				return false;
			}
			ProcStateCol otherPc = (ProcStateCol)other;

			return Operators.CompareString(this.Name, otherPc.Name, true) == 0;
		}

		public virtual bool Equals1(ProcStateCol other)
		{
			if (other == null)
			{
				return false;
			}

			return Operators.CompareString(this.Name, other.Name, true) == 0;
		}

		bool IEquatable<ProcStateCol>.Equals(ProcStateCol other)
		{
			return this.Equals1(other);
		}

	}

	public class ProcStateColors
	{

		/// <summary>
		/// A struct, so each value read from the static properties is a copy. GetBy can set
		/// Background or Foreground on its copy without altering the shared definitions.
		/// </summary>
		public struct ColorDefinition
		{
			private Color background_lp;
			private Color foreground_lp;

			internal ColorDefinition(Color background) : this(background, Color.Empty)
			{
			}

			internal ColorDefinition(Color background, Color foreground)
			{
				this.background_lp = background;
				this.foreground_lp = foreground;
			}

			public Color Background
			{
				get
				{
					return this.background_lp;
				}
				set
				{
					this.background_lp = value;
				}
			}

			public Color Foreground
			{
				get
				{
					// An explicit foreground wins; otherwise the text color is derived from the
					// background.
					if (!(this.foreground_lp == Color.Empty))
					{
						return foreground_lp;
					}

					// Counts channels below 100. Two or more dark channels, or an R+G+B total
					// under 400, give white text; otherwise black. Unknown (237,135,37) has one
					// dark channel and a sum of 409, so black. D_Done (0,143,0) has two, so white.
					// A_Automatic (194,194,240) has none and sums to 628, so black.
					int colorScore = 0;
					if (this.Background.R < 100)
					{
						colorScore += 1;
					}
					if (this.Background.G < 100)
					{
						colorScore += 1;
					}
					if (this.Background.B < 100)
					{
						colorScore += 1;
					}

					int colorSum = 0;
					colorSum += this.Background.R;
					colorSum += this.Background.G;
					colorSum += this.Background.B;

					if (colorScore >= 2 || colorSum < 400)
					{
						return Color.White;
					}
					else
					{
						return Color.Black;
					}

				}
				set
				{
					this.foreground_lp = value;
				}
			}

		}




		/// <summary>
		/// Only backgrounds are set, so every foreground here comes from the darkness rule.
		/// M_Manual and X_Excluded share one color.
		/// </summary>
		private static ColorDefinition Unknown_ColorDef = new ColorDefinition(Color.FromArgb(237, 135, 37));
		private static ColorDefinition D_Done_ColorDef = new ColorDefinition(Color.FromArgb(0, 143, 0));
		private static ColorDefinition Ok_ColorDef = new ColorDefinition(Color.FromArgb(0, 155, 0));
		private static ColorDefinition Wrn_Warning_ColorDef = new ColorDefinition(Color.FromArgb(255, 208, 62));
		private static ColorDefinition Err_Error_ColorDef = new ColorDefinition(Color.FromArgb(236, 0, 11));
		private static ColorDefinition P_InProcess_ColorDef = new ColorDefinition(Color.FromArgb(255, 200, 0));
		private static ColorDefinition M_Manual_ColorDef = new ColorDefinition(Color.FromArgb(255, 97, 0));
		private static ColorDefinition M_Manual_ColorDef_withWildcard = new ColorDefinition(Color.FromArgb(158, 117, 68));
		private static ColorDefinition X_Excluded_ColorDef = new ColorDefinition(Color.FromArgb(255, 97, 0));
		private static ColorDefinition N_None_ColorDef = new ColorDefinition(Color.FromArgb(192, 255, 208));
		private static ColorDefinition A_Automatic_ColorDef = new ColorDefinition(Color.FromArgb(194, 194, 240));


		/// <summary>
		/// Starts from the name-based definition and overlays each non-Empty custom color. A custom
		/// background alone also changes the text color, since the shared definitions carry no
		/// foreground and it is recomputed from the new background.
		/// </summary>
		public static ColorDefinition GetBy(ProcState procState)
		{
			ColorDefinition ProcDef = GetBy(procState.Name);

			if (!(procState.CustomBackgroundColor == System.Drawing.Color.Empty)) ProcDef.Background = procState.CustomBackgroundColor;
			if (!(procState.CustomForegroundColor == System.Drawing.Color.Empty)) ProcDef.Foreground = procState.CustomForegroundColor;

			return ProcDef;
		}

		/// <summary>
		/// Order settles overlaps: a leading A, N, X, M or P wins over any suffix, so "P.ERR"
		/// counts as in process while "D.ERR" is an error. Prefix and suffix tests are
		/// case-sensitive; only the exact match to "D" ignores case. "D*" and other uncovered names
		/// fall to Unknown.
		/// </summary>
		private static ColorDefinition GetBy(string procStateName)
		{

			// An "M" followed by anything, such as "M*", gets the wildcard shade; a bare "M" gets
			// the plain manual one.
			if (procStateName.StartsWith("A")) { return A_Automatic; }


			else if (procStateName.StartsWith("N")) { return N_None; }


			else if (procStateName.StartsWith("X")) { return X_Excluded; }


			else if (procStateName.StartsWith("M")) { return M_Manual(procStateName.Length > 1); }


			else if (procStateName.StartsWith("P")) { return P_InProcess; }


			else if (procStateName.EndsWith(".ERR")) { return Err_Error; }


			else if (procStateName.EndsWith(".W") | procStateName.EndsWith(".WRN")) { return Wrn_Warning; }


			else if (procStateName.EndsWith(".OK")) { return Ok; }


			else if (Operators.CompareString(procStateName, "D", true) == 0) { return D_Done; }


			else { return Unknown; }

		}

		public static ColorDefinition Unknown
		{
			get
			{
				return Unknown_ColorDef;
			}
		}

		public static ColorDefinition D_Done
		{
			get
			{
				return D_Done_ColorDef;
			}
		}

		public static ColorDefinition Ok
		{
			get
			{
				return Ok_ColorDef;
			}
		}

		public static ColorDefinition Wrn_Warning
		{
			get
			{
				return Wrn_Warning_ColorDef;
			}
		}

		public static ColorDefinition Err_Error
		{
			get
			{
				return Err_Error_ColorDef;
			}
		}

		public static ColorDefinition P_InProcess
		{
			get
			{
				return P_InProcess_ColorDef;
			}
		}

		public static ColorDefinition M_Manual(bool withWildcard = false)
		{
			if (withWildcard)
			{
				return M_Manual_ColorDef_withWildcard;
			}
			else
			{
				return M_Manual_ColorDef;
			}
		}

		public static ColorDefinition X_Excluded
		{
			get
			{
				return X_Excluded_ColorDef;
			}
		}

		public static ColorDefinition N_None
		{
			get
			{
				return N_None_ColorDef;
			}
		}

		public static ColorDefinition A_Automatic
		{
			get
			{
				return A_Automatic_ColorDef;
			}
		}

	}

	/// <summary>
	/// List.Add and AddRange keep duplicate names; only the private AddProcState merges by name.
	/// </summary>
	public class ProcStates : System.Collections.Generic.List<ProcState>, IProcStates
	{

		public ProcStates()
		{
		}

		public ProcStates(System.Collections.Generic.IEnumerable<ProcState> initialProcStates)
		{
			this.AddRange(initialProcStates);
		}

		/// <summary>
		/// Basic and Common return shared static lists. They are built on first use, and every
		/// later call returns that same instance, whichever ProcStates they are read from.
		/// </summary>
		public IProcStates Basic
		{
			get
			{
				return CommonEditProcStatesGet();
			}
		}

		/// <summary>
		/// Lazy cache for Basic; null until the first read.
		/// </summary>
		private static ProcStates CommonEditProcStatesGet_local;
		private static IProcStates CommonEditProcStatesGet()
		{
			if (CommonEditProcStatesGet_local == null)
			{
				CommonEditProcStatesGet_local = new ProcStates();
				CommonEditProcStatesGet_local.Add(new ProcState("N", "not.Proc."));
				CommonEditProcStatesGet_local.Add(new ProcState("X", "eXcluded"));

				CommonEditProcStatesGet_local.Add(new ProcState("D", "Done"));
				CommonEditProcStatesGet_local.Add(new ProcState("M", "Manual"));
			}

			return CommonEditProcStatesGet_local;
		}


		public IProcStates Common
		{
			get
			{
				return CommonFilterProcStatesGet();
			}
		}

		/// <summary>
		/// Builds a new list on each read: the Common entries, a separator, then this list's
		/// states. A state whose name matches an earlier entry, ignoring case, replaces it in
		/// place. For example, holding ("M", "Custom") leaves a single "M" entry, now ("M",
		/// "Custom"), at the position Common gave it.
		/// </summary>
		public IProcStates IncludingCommon
		{
			get
			{
				ProcStates includingCommon_local = new ProcStates();
				includingCommon_local.AddRange((System.Collections.Generic.IEnumerable<ProcState>)this.Common);
				includingCommon_local.Add(ProcState.Separator());
				includingCommon_local.AddProcStates(this);
				return includingCommon_local;
			}
		}

		private static ProcStates CommonFilterProcStatesGet_local;
		private static IProcStates CommonFilterProcStatesGet()
		{
			if (CommonFilterProcStatesGet_local == null)
			{

				CommonFilterProcStatesGet_local = new ProcStates();
				CommonFilterProcStatesGet_local.Add(new ProcState("N", "not.Proc."));

				// The names with * are Like-style filter patterns, not real states. For coloring,
				// "P*" still counts as in process, while "D*" falls to Unknown.
				CommonFilterProcStatesGet_local.Add(new ProcState("P*", "in.Proc.All"));
				CommonFilterProcStatesGet_local.Add(new ProcState("D*", "Done.All"));

				CommonFilterProcStatesGet_local.Add(ProcState.Separator());
				CommonFilterProcStatesGet_local.Add(new ProcState("D.OK", "Done"));
				CommonFilterProcStatesGet_local.Add(new ProcState("D.ERR", "Done"));
				CommonFilterProcStatesGet_local.Add(new ProcState("D.WRN", "Done"));

				CommonFilterProcStatesGet_local.Add(ProcState.Separator());
				CommonFilterProcStatesGet_local.Add(new ProcState("M", "Manual"));
				CommonFilterProcStatesGet_local.Add(new ProcState("X", "eXcluded"));
				CommonFilterProcStatesGet_local.Add(new ProcState("A", "Automatic JobPlaner"));
			}

			return CommonFilterProcStatesGet_local;
		}

		/// <summary>
		/// Linear, case-insensitive search where the first match wins; on a miss, procState keeps
		/// the value passed in.
		/// </summary>
		public bool TryGet(string byProcStateName, ref ProcState procState)
		{
			foreach (ProcState procState_local in this)
			{
				if (Operators.CompareString(procState_local.Name, byProcStateName, true) == 0)
				{
					procState = procState_local;
					return true;
				}
			}

			return false;
		}

		private void AddProcState(ProcState procState)
		{
			// Replacing instead of appending keeps one entry per name at the position of its first
			// occurrence. When duplicates are added, the last one wins.
			int foundIndex = this.FindIndex((ProcState ps) => Operators.CompareString(ps.Name, procState.Name, true) == 0);
			if (foundIndex < 0)
			{
				this.Add(procState);
			}
			else
			{
				this[foundIndex] = procState;
			}
		}

		private void AddProcStates(System.Collections.Generic.IEnumerable<ProcState> procStates)
		{
			foreach (ProcState pc in procStates)
			{
				this.AddProcState(pc);
			}
		}
	}
}
