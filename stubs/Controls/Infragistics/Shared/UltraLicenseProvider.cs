// Stand-in for the absent part of the controls library: the licence provider of the components.
using System;
using System.ComponentModel;
using System.IO;

namespace Infragistics.Shared
{
	/// <summary>
	/// The licence provider named by the components' <see cref="LicenseProviderAttribute"/>.
	/// It never grants a licence: with no licensing file beside the component's assembly it throws
	/// <see cref="FileNotFoundException"/> naming the file it looked for (the components let such a
	/// component work); with a licensing file present it throws <see cref="LicenseException"/>,
	/// because it cannot verify the file.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>The licensing file looked for: "&lt;full type name&gt;.lic" in the folder of the type's assembly.</summary>
		public static string GetLicensingFilePath(Type type)
		{
			if (type == null)
				throw new ArgumentNullException("type");
			string location = type.Assembly.Location;
			string folder = string.IsNullOrEmpty(location) ? AppDomain.CurrentDomain.BaseDirectory : Path.GetDirectoryName(location);
			return Path.Combine(folder, type.FullName + ".lic");
		}

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			string path = GetLicensingFilePath(type);
			if (!File.Exists(path))
				throw new FileNotFoundException("The licensing file was not found: " + path, path);
			throw new LicenseException(type, instance, "The licensing file '" + path + "' cannot be verified; no licence is granted.");
		}
	}
}
