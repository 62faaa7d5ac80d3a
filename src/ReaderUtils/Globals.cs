using System;
using System.IO;

namespace ReaderUtils
{
	/// <summary>
	/// The program's preferences. They are kept as name=value lines in one plain file in dataDir.
	/// </summary>
	public static class Globals
	{
		public static string MySQLServer = string.Empty;
		public static string DatabaseName = string.Empty;
		public static string MySQLUserid = string.Empty;
		public static string MySQLPassword = string.Empty;
		public static string MySQLPort = "3306";
		public static string flowURL = string.Empty;

		/// <summary>
		/// The program's per-user folder. It holds the preferences file and the logs folder.
		/// </summary>
		public static string dataDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CommunityElectionsSync");

		static string PreferencesPath
		{
			get { return Path.Combine(dataDir, "preferences.txt"); }
		}

		/// <summary>
		/// Loads the saved preferences. Those not in the file keep their current values.
		/// </summary>
		public static void ReadPreferences()
		{
			if (!File.Exists(PreferencesPath))
			{
				return;
			}
			foreach (string line in File.ReadAllLines(PreferencesPath))
			{
				int equals = line.IndexOf('=');
				if (equals < 0)
				{
					continue;
				}
				string value = line.Substring(equals + 1);
				switch (line.Substring(0, equals))
				{
					case "MySQLServer": MySQLServer = value; break;
					case "DatabaseName": DatabaseName = value; break;
					case "MySQLUserid": MySQLUserid = value; break;
					case "MySQLPassword": MySQLPassword = value; break;
					case "MySQLPort": MySQLPort = value; break;
					case "flowURL": flowURL = value; break;
				}
			}
		}

		public static void WritePreferences()
		{
			Directory.CreateDirectory(dataDir);
			File.WriteAllLines(PreferencesPath, new string[]
			{
				"MySQLServer=" + MySQLServer,
				"DatabaseName=" + DatabaseName,
				"MySQLUserid=" + MySQLUserid,
				"MySQLPassword=" + MySQLPassword,
				"MySQLPort=" + MySQLPort,
				"flowURL=" + flowURL
			});
		}
	}
}
