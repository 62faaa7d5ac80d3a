using System;
using System.Xml.Linq;

namespace ReaderUtils
{
	/// <summary>
	/// Asks the update service for a product's record, an XML document at
	/// {UpdateServiceURL}/{product}.xml with Version, InstallerURL and ReleaseNotesURL elements.
	/// UpdateServiceURL is a setting in the program's .exe.config.
	/// </summary>
	public static class CheckForUpdates
	{
		/// <summary>
		/// True only when the product's record names a version that is not newer than the given
		/// one. A product with no record is not up-to-date.
		/// </summary>
		public static bool IsUpToDate(string product, string version)
		{
			Version current;
			return Version.TryParse(GetCurrentVersion(product), out current) && current <= new Version(version);
		}

		/// <summary>
		/// Empty when the product has no record or the service can't be reached.
		/// </summary>
		public static string GetCurrentVersion(string product)
		{
			return GetValue(product, "Version");
		}

		public static string GetInstallerURL(string product)
		{
			return GetValue(product, "InstallerURL");
		}

		public static string GetReleaseNotesURL(string product)
		{
			return GetValue(product, "ReleaseNotesURL");
		}

		static string GetValue(string product, string name)
		{
			try
			{
				XElement record = XElement.Load(Utilities.GetSetting("UpdateServiceURL").TrimEnd('/') + "/" + Uri.EscapeDataString(product) + ".xml");
				return (string)record.Element(name) ?? string.Empty;
			}
			catch (Exception e)
			{
				ErrorLog.Log(ErrorLogType.Warning, "Check For Updates: " + e.Message);
				return string.Empty;
			}
		}
	}
}
