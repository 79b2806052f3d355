// Stand-in for the absent part of the controls library: its string-table helper `SR` (looks texts up by key).
using System.Globalization;

namespace Infragistics.Win.Misc
{
	/// <summary>Looks a text up by key in the assembly's embedded string tables ("" when none holds it).</summary>
	internal static class SR
	{
		public static string GetString(string name, params object[] args)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetString(null, name, args);
		}

		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetString(culture, name);
		}
	}
}
