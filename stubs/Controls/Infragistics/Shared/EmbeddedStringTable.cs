// Stand-in for the absent part of the controls library: the lookup behind its string-table helpers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// Looks a text up by key in the string tables embedded in this assembly (every embedded
	/// ".resources" table is searched). A key that no table holds gives "".
	/// </summary>
	internal static class EmbeddedStringTable
	{
		private static readonly object SyncRoot = new object();
		private static List<ResourceManager> managers;

		public static string GetString(CultureInfo culture, string name)
		{
			if (string.IsNullOrEmpty(name))
				return string.Empty;
			foreach (ResourceManager manager in GetManagers())
			{
				string text = null;
				try
				{
					text = manager.GetString(name, culture);
				}
				catch (MissingManifestResourceException)
				{
				}
				catch (InvalidOperationException)
				{
					// The key names a resource that is not a string (such as an image).
				}
				if (text != null)
					return text;
			}
			return string.Empty;
		}

		/// <summary>The text for the key, formatted with the arguments when there are any.</summary>
		public static string GetString(CultureInfo culture, string name, object[] args)
		{
			string text = GetString(culture, name);
			if (args == null || args.Length == 0 || text.Length == 0)
				return text;
			try
			{
				return string.Format(culture, text, args);
			}
			catch (FormatException)
			{
				return text;
			}
		}

		/// <summary>The resource of that name in the embedded tables (null when none holds it).</summary>
		public static object GetObject(CultureInfo culture, string name)
		{
			if (string.IsNullOrEmpty(name))
				return null;
			foreach (ResourceManager manager in GetManagers())
			{
				object value = null;
				try
				{
					value = manager.GetObject(name, culture);
				}
				catch (MissingManifestResourceException)
				{
				}
				if (value != null)
					return value;
			}
			return null;
		}

		private static List<ResourceManager> GetManagers()
		{
			lock (SyncRoot)
			{
				if (managers == null)
				{
					managers = new List<ResourceManager>();
					Assembly assembly = typeof(EmbeddedStringTable).Assembly;
					const string suffix = ".resources";
					foreach (string resourceName in assembly.GetManifestResourceNames())
					{
						if (resourceName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase))
							managers.Add(new ResourceManager(resourceName.Substring(0, resourceName.Length - suffix.Length), assembly));
					}
				}
				return managers;
			}
		}
	}
}
