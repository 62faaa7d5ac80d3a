using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using dummyReader;
using MySql.Data.MySqlClient;
using ReaderUtils;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The hosts of the tests: the flowtest database that .ci/run creates, and stubs/serve.py
	/// serving a Flow instance folder and the update service folder that the tests write.
	/// </summary>
	public class Hosts : IDisposable
	{
		public const string FlowURL = "http://127.0.0.1:8091";
		const string Database = "server=127.0.0.1;port=3306;user id=flow;password=flowpass;database=flowtest";
		public static readonly string FlowDir = NewDir();
		public static readonly string UpdatesDir = NewDir();
		/// <summary>
		/// The path of the update service's record of this program.
		/// </summary>
		public static readonly string Record = Path.Combine(UpdatesDir, "Community Elections Sync.xml");

		readonly Process[] m_servers;

		public Hosts()
		{
			m_servers = new Process[] { Serve(FlowDir, new Uri(FlowURL).Port), Serve(UpdatesDir, new Uri(Setting("UpdateServiceURL")).Port) };
		}

		public void Dispose()
		{
			foreach (Process server in m_servers)
			{
				server.Kill();
			}
		}

		public static string NewDir()
		{
			return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ces-" + Guid.NewGuid().ToString("N"))).FullName;
		}

		public static string Setting(string name)
		{
			return ConfigurationManager.OpenExeConfiguration(typeof(FormMain).Assembly.Location).AppSettings.Settings[name].Value;
		}

		/// <summary>
		/// Writes a file under a stand-in's folder, making its folders.
		/// </summary>
		public static void Write(string dir, string path, string text)
		{
			Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, path)));
			File.WriteAllText(Path.Combine(dir, path), text);
		}

		/// <summary>
		/// Empties the flowtest tables, then runs the given statements.
		/// </summary>
		public static void Reset(string sql)
		{
			Sql("DELETE FROM flow_instance; DELETE FROM flow_map; DELETE FROM sr_users_hub; DELETE FROM elc_event; DELETE FROM elc_area; DELETE FROM elc_contest; DELETE FROM elc_candidate; DELETE FROM elc_choice; DELETE FROM media; " + sql);
		}

		public static void Sql(string sql)
		{
			using (MySqlConnection conn = new MySqlConnection(Database))
			{
				conn.Open();
				new MySqlCommand(sql, conn).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// The rows of a query, each as its columns joined by '|', NULL as "null".
		/// </summary>
		public static string[] Rows(string sql)
		{
			using (MySqlConnection conn = new MySqlConnection(Database))
			{
				conn.Open();
				using (MySqlDataReader reader = new MySqlCommand(sql, conn).ExecuteReader())
				{
					List<string> rows = new List<string>();
					while (reader.Read())
					{
						rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(i => reader.IsDBNull(i) ? "null" : Convert.ToString(reader.GetValue(i)))));
					}
					return rows.ToArray();
				}
			}
		}

		static Process Serve(string dir, int port)
		{
			string script = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Hosts).Assembly.Location), "../../../../stubs/serve.py"));
			Process server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + dir + "\" " + port) { UseShellExecute = false, RedirectStandardError = true });
			server.ErrorDataReceived += (sender, e) => { };
			server.BeginErrorReadLine();
			App.WaitFor(() =>
			{
				try
				{
					new TcpClient("127.0.0.1", port).Close();
					return true;
				}
				catch (SocketException)
				{
					return false;
				}
			});
			return server;
		}
	}

	[CollectionDefinition("Hosts")]
	public class HostsCollection : ICollectionFixture<Hosts>
	{
	}

	/// <summary>
	/// Starts the program as the runtime does, on a thread of its own, in the tests' application
	/// domain (whose entry assembly it becomes), waits until it has loaded, then drives its window
	/// and reads and closes its message boxes.
	/// </summary>
	public class App : IDisposable
	{
		public readonly FormMain Form;
		readonly ManualResetEvent m_exited = new ManualResetEvent(false);
		readonly ManualResetEvent m_handled = new ManualResetEvent(false);
		static FormMain s_last;

		/// <summary>
		/// The program runs one start after another on one thread, as Mono's Windows Forms posts
		/// the background worker's completion to the thread that first ran it.
		/// </summary>
		static readonly BlockingCollection<Action> s_runs = new BlockingCollection<Action>();

		static App()
		{
			Thread ui = new Thread(() =>
			{
				foreach (Action run in s_runs.GetConsumingEnumerable())
				{
					try
					{
						run();
					}
					catch (Exception e)
					{
						Console.Error.WriteLine(e);
					}
				}
			});
			ui.SetApartmentState(ApartmentState.STA);
			ui.IsBackground = true;
			ui.Start();
		}

		/// <summary>
		/// Saves preferences for the flowtest database in a fresh dataDir, for the next start.
		/// </summary>
		public static void Prefs(string password = "flowpass", string port = "3306", string database = "flowtest")
		{
			Globals.dataDir = Hosts.NewDir();
			Globals.MySQLServer = "127.0.0.1";
			Globals.DatabaseName = database;
			Globals.MySQLUserid = "flow";
			Globals.MySQLPassword = password;
			Globals.MySQLPort = port;
			Globals.flowURL = Hosts.FlowURL;
			Globals.WritePreferences();
		}

		public App()
		{
			s_runs.Add(() =>
			{
				try
				{
					AppDomain.CurrentDomain.ExecuteAssembly(typeof(FormMain).Assembly.Location);
				}
				finally
				{
					m_exited.Set();
				}
			});
			Form = WaitFor(() => Application.OpenForms.OfType<FormMain>().FirstOrDefault(f => f != s_last));
			s_last = Form;
			WaitFor(() => Form.IsHandleCreated && Ui(() => !Get<Panel>("panelLoading").Visible));
		}

		public static T WaitFor<T>(Func<T> found)
		{
			for (int i = 0; i < 400; i++)
			{
				try
				{
					T value = found();
					if (!Equals(value, default(T)))
					{
						return value;
					}
				}
				catch (InvalidOperationException)
				{
					// The forms were being listed while one opened or closed.
				}
				Thread.Sleep(50);
			}
			throw new TimeoutException();
		}

		public T Ui<T>(Func<T> f)
		{
			return (T)Form.Invoke(f);
		}

		public T Get<T>(string name)
		{
			return (T)typeof(FormMain).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Form);
		}

		public string Text(string name)
		{
			return Ui(() => Get<Control>(name).Text);
		}

		public void Type(string name, string text)
		{
			Ui(() => Get<Control>(name).Text = text);
		}

		/// <summary>
		/// Clicks a button or menu item without waiting, as the click may end in a message box. A
		/// button's tab is selected first, as a button on a hidden tab can't be clicked.
		/// </summary>
		public void Click(string name)
		{
			object item = Get<object>(name);
			m_handled.Reset();
			Form.BeginInvoke((Action)(() =>
			{
				for (Control parent = item as Control; parent != null; parent = parent.Parent)
				{
					if (parent is TabPage)
					{
						Get<TabControl>("tabControl").SelectedTab = (TabPage)parent;
					}
				}
				item.GetType().GetMethod("PerformClick").Invoke(item, null);
				m_handled.Set();
			}));
		}

		/// <summary>
		/// Clicks and waits until the click is handled.
		/// </summary>
		public void ClickAndWait(string name)
		{
			Click(name);
			m_handled.WaitOne(10000);
		}

		/// <summary>
		/// Waits for the click's message box, closes it, waits until the click is handled and
		/// gives the box's text.
		/// </summary>
		public string Message()
		{
			Form box = WaitFor(() => Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")));
			string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box);
			Ui(() =>
			{
				box.Close();
				return true;
			});
			m_handled.WaitOne(10000);
			return text;
		}

		public string[] Events()
		{
			return Ui(() => Get<ComboBox>("comboBoxElectionEvents").Items.Cast<string>().ToArray());
		}

		/// <summary>
		/// The colour of the status light: "green" or "red".
		/// </summary>
		public string Light()
		{
			return Ui(() =>
			{
				System.Drawing.Color pixel = ((System.Drawing.Bitmap)Get<PictureBox>("pictureBoxDBStatus").Image).GetPixel(8, 8);
				return pixel.G > pixel.R ? "green" : "red";
			});
		}

		/// <summary>
		/// Today's log, as the program wrote it.
		/// </summary>
		public static string Log()
		{
			string path = Path.Combine(Globals.dataDir, "logs", DateTime.Now.ToString("yyyy-MM-dd") + ".log");
			return File.Exists(path) ? File.ReadAllText(path) : string.Empty;
		}

		public bool Exited()
		{
			return m_exited.WaitOne(10000);
		}

		public void Dispose()
		{
			// A message box left open by a failed test is closed with the window. Mono may drop
			// a close that arrives while a message box is closing, so it is asked again.
			for (int i = 0; i < 20 && !m_exited.WaitOne(0); i++)
			{
				try
				{
					Form.BeginInvoke((Action)(() =>
					{
						foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
						{
							open.Close();
						}
					}));
				}
				catch (InvalidOperationException)
				{
					// The window closed meanwhile.
				}
				m_exited.WaitOne(500);
			}
		}
	}
}
