// Stand-in for the absent part of the controls library: its string-table helper `ResourceStrings` (looks texts up by key).
using System.Globalization;

namespace Infragistics.Shared
{
	/// <summary>Looks a text up by key in the assembly's embedded string tables ("" when none holds it).</summary>
	internal static class ResourceStrings
	{
		public static string GetString(string name, params object[] args)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetString(null, name, args);
		}

		/// <summary>The resource of that name in the embedded tables (null when none holds it).</summary>
		public static object GetObject(string name)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetObject(null, name);
		}

		public static string GetUncustomizedString(CultureInfo culture, string name)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetString(culture, name);
		}
	}
}
