// Stand-in for the absent part of the controls library: the grid's small helpers (enum checks, text casing, column ordering).
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	internal class Utilities
	{
		internal static void ValidateEnum(Type enumType, object value)
		{
			if (!Enum.IsDefined(enumType, value))
				throw new InvalidEnumArgumentException("value", Convert.ToInt32(value, CultureInfo.InvariantCulture), enumType);
		}

		internal static CharacterCasing CaseToCharacterCasing(Case value)
		{
			switch (value)
			{
				case Case.Upper:
					return CharacterCasing.Upper;
				case Case.Lower:
					return CharacterCasing.Lower;
				default:
					return CharacterCasing.Normal;
			}
		}

		internal static Case CharacterCasingToCase(CharacterCasing value)
		{
			switch (value)
			{
				case CharacterCasing.Upper:
					return Case.Upper;
				case CharacterCasing.Lower:
					return Case.Lower;
				default:
					return Case.Unchanged;
			}
		}

		// Orders objects by their text (a column by its column-chooser caption).
		internal class AlphabeticalComparer : IComparer
		{
			private readonly bool ignoreCase;

			internal AlphabeticalComparer(bool ignoreCase)
			{
				this.ignoreCase = ignoreCase;
			}

			public int Compare(object x, object y)
			{
				return string.Compare(GetText(x), GetText(y), this.ignoreCase, CultureInfo.CurrentCulture);
			}

			private static string GetText(object value)
			{
				UltraGridColumn column = value as UltraGridColumn;
				if (column != null)
					return column.ColumnChooserCaptionResolved;
				return value != null ? value.ToString() : string.Empty;
			}
		}
	}

	// The name the grid's files use for Utilities.
	internal class GridUtils : Utilities
	{
	}
}
