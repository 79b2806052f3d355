// Stand-in for the absent part of the controls library: the store of texts that replace the string-table texts.
using System.Collections.Generic;

namespace Infragistics.Shared
{
	/// <summary>Texts set by the application that replace the string-table text of a key.</summary>
	public class ResourceCustomizer
	{
		private readonly Dictionary<string, string> customizedStrings = new Dictionary<string, string>();

		/// <summary>The replacement text of the key, or null when none is set.</summary>
		public string GetCustomizedString(string name)
		{
			if (name == null)
				return null;
			lock (this.customizedStrings)
			{
				string text;
				return this.customizedStrings.TryGetValue(name, out text) ? text : null;
			}
		}
	}
}
