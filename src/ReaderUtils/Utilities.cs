/*
 * Reads named settings from the hosting assembly's .exe.config and serves the Help menu's actions.
 * Support and contact open the addresses in the SupportURL and ContactURL settings through
 * Process.Start, and About shows the product name and version.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace ReaderUtils
{
	public static class Utilities
	{
		/// <summary>
		/// Reads a setting from the program's own .exe.config, whichever program hosts this code.
		/// </summary>
		internal static string GetSetting(string name)
		{
			// A key missing from appSettings gives an empty string rather than null.
			KeyValueConfigurationElement setting = ConfigurationManager.OpenExeConfiguration(typeof(Utilities).Assembly.Location).AppSettings.Settings[name];
			return setting == null ? string.Empty : setting.Value;
		}

		public static void StartProcessSupport()
		{
			StartProcess(GetSetting("SupportURL"));
		}

		public static void StartProcessContactUs()
		{
			StartProcess(GetSetting("ContactURL"));
		}

		public static void ShowAbout()
		{
			MessageBox.Show(Application.ProductName + " version " + Application.ProductVersion, "About " + Application.ProductName);
		}

		static void StartProcess(string url)
		{
			try
			{
				// If starting the address fails, the exception is caught and the failure is shown
				// in a message box that names the address.
				Process.Start(url);
			}
			catch (Exception e)
			{
				MessageBox.Show("Could not open " + url + ": " + e.Message);
			}
		}
	}
}
