// Stand-in for the absent part of the controls library: its string-table helper `cw` (looks texts up by key).
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>Looks a text up by key in the assembly's embedded string tables ("" when none holds it).</summary>
	internal static class cw
	{
		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetString(culture, name);
		}
	}
}
