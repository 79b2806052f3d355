// Stand-in for the absent part of the controls library: its string-table helper `ResourceManager` (the toolbars look texts up by key with it).
using System.Reflection;

namespace Infragistics.Shared
{
	/// <summary>
	/// Looks a text up by key in the assembly's embedded string tables ("" when none holds it),
	/// through the static <see cref="GetString(string)"/>. It derives from
	/// <see cref="System.Resources.ResourceManager"/> because the Shared folder's string loader,
	/// compiled into this namespace, names <c>ResourceManager</c> for the resource managers it
	/// makes; for those it behaves as the base class.
	/// </summary>
	internal class ResourceManager : System.Resources.ResourceManager
	{
		public ResourceManager(string baseName, Assembly assembly) : base(baseName, assembly)
		{
		}

		public static new string GetString(string name)
		{
			return EmbeddedStringTable.GetString(null, name);
		}

		/// <summary>The text for the key with the text <paramref name="arg"/> put in its place holder.</summary>
		public static string GetString(string name, string arg)
		{
			return EmbeddedStringTable.GetString(null, name, new object[] { arg });
		}
	}
}
