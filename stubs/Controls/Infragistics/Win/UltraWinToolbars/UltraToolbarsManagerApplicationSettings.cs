// Stand-in for the absent part of the controls library: the manager's layout kept in the user's application settings.
using System.Configuration;

namespace Infragistics.Win.UltraWinToolbars
{
	internal class UltraToolbarsManagerApplicationSettings : ApplicationSettingsBase
	{
		internal UltraToolbarsManagerApplicationSettings(string settingsKey)
			: base(settingsKey ?? string.Empty)
		{
		}

		[UserScopedSetting]
		public byte[] BinaryData
		{
			get { return (byte[])this["BinaryData"]; }
			set { this["BinaryData"] = value; }
		}

		[UserScopedSetting]
		public string XmlData
		{
			get { return (string)this["XmlData"]; }
			set { this["XmlData"] = value; }
		}
	}
}
