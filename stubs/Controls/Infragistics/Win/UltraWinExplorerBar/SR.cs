// Stand-in for the absent part of the controls library: the explorer bar's string-table helper `SR` (looks texts up by key).
namespace Infragistics.Win.UltraWinExplorerBar
{
	/// <summary>Looks a text up by key in the assembly's embedded string tables ("" when none holds it).</summary>
	internal static class SR
	{
		public static string GetString(string name, params object[] args)
		{
			return Infragistics.Shared.EmbeddedStringTable.GetString(null, name, args);
		}
	}
}
