// Stand-in for the absent part of the controls library: its string-table helper `LocalizedText` (looks texts up by key).
namespace Infragistics.Shared
{
	/// <summary>Looks a text up by key in the assembly's embedded string tables ("" when none holds it).</summary>
	internal static class LocalizedText
	{
		public static string GetString(string name, params object[] args)
		{
			return EmbeddedStringTable.GetString(null, name, args);
		}
	}
}
