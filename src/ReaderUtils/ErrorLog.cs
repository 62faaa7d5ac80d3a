using System;
using System.IO;
using System.Windows.Forms;

namespace ReaderUtils
{
	public enum ErrorLogType
	{
		Info,
		Warning,
		Error
	}

	/// <summary>
	/// Keeps one log file a day, named by its date, in the logs folder of Globals.dataDir.
	/// </summary>
	public static class ErrorLog
	{
		static readonly object locker = new object();

		static string LogsDir
		{
			get { return Path.Combine(Globals.dataDir, "logs"); }
		}

		static string CurrentLogPath
		{
			get { return Path.Combine(LogsDir, DateTime.Now.ToString("yyyy-MM-dd") + ".log"); }
		}

		public static void Log(string message)
		{
			Log(ErrorLogType.Info, message);
		}

		public static void Log(ErrorLogType type, string message)
		{
			// The loading worker logs from its own thread.
			lock (locker)
			{
				Directory.CreateDirectory(LogsDir);
				File.AppendAllText(CurrentLogPath, DateTime.Now.ToString("HH:mm:ss") + " " + type + ": " + message + Environment.NewLine);
			}
		}

		/// <summary>
		/// Deletes the logs last written before the cutoff.
		/// </summary>
		public static void FlushOldLogs(DateTime cutoff)
		{
			if (!Directory.Exists(LogsDir))
			{
				return;
			}
			foreach (string path in Directory.GetFiles(LogsDir, "*.log"))
			{
				if (File.GetLastWriteTime(path) < cutoff)
				{
					File.Delete(path);
				}
			}
		}

		public static void ShowCurrentLog()
		{
			string text = File.Exists(CurrentLogPath) ? File.ReadAllText(CurrentLogPath) : string.Empty;
			MessageBox.Show(text, "Today's Log");
		}

		public static void ClearCurrentLog()
		{
			lock (locker)
			{
				if (File.Exists(CurrentLogPath))
				{
					File.WriteAllText(CurrentLogPath, string.Empty);
				}
			}
		}
	}
}
